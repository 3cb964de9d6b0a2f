/*
 * Loads the store's pending consolidated outbound transfers each time the page appears and turns
 * every returned entry into a list row. If the reply or its Results is missing, the server's ERROR
 * text or a fixed message is shown and the previous list stays in place.
 */
using System.Collections.Generic;
using System.Linq;
using RenvoRia.Helper.Base;
using RenvoRia.Models;
using RenvoRia.Models.Static;
using RenvoRia.Service;
using RenvoRia.Views;
using Xamarin.Forms;

namespace RenvoRia.ViewModels
{
    public class ConsolidatedStockTransferPageViewModel : BaseViewModel
    {
        List<PendingOutBoundModel> _pendingOutboundList = new List<PendingOutBoundModel>();
        public List<PendingOutBoundModel> PendingOutboundList { get => _pendingOutboundList; set => SetProperty(ref _pendingOutboundList, value); }

        public override async void OnAppearing()
        {
            var response = await new RestService().GetPendingConsolidatedOutboundList(Settings.StoreId);
            if (response?.Results == null)
            {
                await Alert(response?.ERROR ?? "Unable to load the pending transfers");
                return;
            }
            // Each row's command captures its own raw entry x, so a tap opens
            // ConsolidatedSTJobPage with that entry rather than with the row model.
            PendingOutboundList = response.Results.Select(x => new PendingOutBoundModel
            {
                Id = x.Id,
                StoreName = x.ToStore,
                NavCommand = new Command(async () => await Navigation.PushAsync(new ConsolidatedSTJobPage(x)))
            }).ToList();
        }
    }
}
