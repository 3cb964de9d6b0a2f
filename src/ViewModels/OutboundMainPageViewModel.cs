/*
 * Builds the two-item outbound menu. Both items share one command, which pushes the single-store
 * transfer page for StockTransfer and the consolidated transfer page for any other value. Title is
 * only display text, and the choice rests on OutboundMenuNavType alone.
 */
using System.Collections.Generic;
using RenvoRia.Models;
using RenvoRia.Models.Enums;
using RenvoRia.Models.Static;
using RenvoRia.Views;
using Xamarin.Forms;

namespace RenvoRia.ViewModels
{
    public class OutboundMainPageViewModel : BaseViewModel
    {
        public List<OutboundMainPageMenuModel> MenuList { get; }

        public OutboundMainPageViewModel()
        {
            var tap = new Command<OutboundMainPageMenuModel>(async item => await Navigation.PushAsync(
                item.OutboundMenuNavType == OutboundMenuEnums.StockTransfer ? new OutboundPage() : new ConsolidatedStockTransferPage()));
            MenuList = new List<OutboundMainPageMenuModel>
            {
                new OutboundMainPageMenuModel { Title = "Stock Transfer", OutboundMenuNavType = OutboundMenuEnums.StockTransfer, ItemTapCommand = tap },
                new OutboundMainPageMenuModel { Title = "Consolidated Stock Transfer", OutboundMenuNavType = OutboundMenuEnums.ConsolidatedStockTransfer, ItemTapCommand = tap },
            };
        }
    }
}
