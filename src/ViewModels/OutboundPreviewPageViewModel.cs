/*
 * Shows the stock-on-hand reply for the scanned outbound items and submits the transfer. Setting
 * OutboundSOHListData rebuilds AllSOHOutboundItems from that reply. The caller also sets the
 * destination store code and LocationID, and Submit sends these with the store id, the user id and
 * the rows. A successful submit pops two pages, leaving both the preview page and the scanning
 * page.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using RenvoRia.Helper.Base;
using RenvoRia.Models;
using RenvoRia.Service;
using Xamarin.Forms;
using static RenvoRia.Models.OutBoundStockModel;

namespace RenvoRia.ViewModels
{
    public class OutboundPreviewPageViewModel : BaseViewModel
    {
        List<OutBoundStockListModel> _allSOHOutboundItems = new List<OutBoundStockListModel>();
        public List<OutBoundStockListModel> AllSOHOutboundItems { get => _allSOHOutboundItems; set => SetProperty(ref _allSOHOutboundItems, value); }

        public ObservableCollection<OutBoundStockListModel> PreviousAllOutboundItems { get; set; }

        string _storeCodeDisplay;
        public string StoreCodeDisplay { get => _storeCodeDisplay; set => SetProperty(ref _storeCodeDisplay, value); }

        public int LocationID { get; set; }

        /// <summary>
        /// The SAP reply: its stock on hand is each row's ActualQuantityDelivered.
        /// </summary>
        public Root OutboundSOHListData
        {
            // The rows follow the reply's order and count rather than those of the scanned list,
            // and each GTIN is passed through GTIN14.
            set => AllSOHOutboundItems = value.D.Results.Select(x => new OutBoundStockListModel { GlobalTradeItemNumber = GTIN14(x.GTIN), ActualQuantityDelivered = x.SOH }).ToList();
        }

        public ICommand SubmitCommand { get; }

        public OutboundPreviewPageViewModel()
        {
            SubmitCommand = new Command(async () => await Submit());
        }

        public void StockTransferScanTotalCount() => TotalScanCount = AllSOHOutboundItems.Sum(x => x.ScannedQTY);

        async Task Submit()
        {
            // Success is judged only by a non-null SUCCESS, whose text is then shown to the user.
            var response = await new RestService().SubmitSOHOutboundPreviewList(Settings.StoreId, StoreCodeDisplay, Settings.UserId.ToString(), "ST", 0, LocationID,
                new OutboundPendingListResult { ItemList = AllSOHOutboundItems });
            if (response?.SUCCESS == null)
            {
                await Alert(response?.ERROR ?? "Unable to submit the transfer");
                return;
            }
            await Alert(response.SUCCESS);
            // The second pop returns to the page below the scanning page, which is the outbound
            // menu when the flow started there.
            await Navigation.PopAsync();
            await Navigation.PopAsync();
        }
    }
}
