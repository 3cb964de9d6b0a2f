/*
 * View model for scanning one pending consolidated transfer. Tag and barcode GTINs raise the count
 * of their matching line, and an unknown GTIN gets a new red line at the top. Lines can be
 * deleted, and the lines with their counts are submitted, after which the page closes if the
 * server reports success.
 */
using System.Collections.Generic;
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
    public class ConsolidatedSTJobPageViewModel : BaseViewModel
    {
        PendingOutboundResult _pendingOutBoundData;
        public PendingOutboundResult PendingOutBoundData
        {
            get => _pendingOutBoundData;
            set
            {
                _pendingOutBoundData = value;
                // The value must not be null. ReadEPCs is emptied so tags counted against an
                // earlier transfer count again here.
                value.ItemList = value.ItemList ?? new List<OutBoundStockListModel>();
                ReadEPCs.Clear();
                ConsolidatedSTScanTotalCount();
            }
        }

        string _pageTitle;
        public string PageTitle { get => _pageTitle; set => SetProperty(ref _pageTitle, value); }

        List<OutBoundStockListModel> _itemList = new List<OutBoundStockListModel>();
        public List<OutBoundStockListModel> ItemList { get => _itemList; set => SetProperty(ref _itemList, value); }

        public ICommand DeleteCommand { get; }
        public ICommand SubmitCommand { get; }

        public ConsolidatedSTJobPageViewModel()
        {
            // Removes from PendingOutBoundData's list, the source of truth, then rebuilds the
            // bound copy and total.
            DeleteCommand = new Command<OutBoundStockListModel>(row =>
            {
                PendingOutBoundData.ItemList.Remove(row);
                ConsolidatedSTScanTotalCount();
            });
            SubmitCommand = new Command(async () => await Submit());
        }

        public void ConsolidatedSTScanTotalCount()
        {
            // A fresh copy each time makes the setter raise a change, so the bound list is redrawn
            // after every count or delete.
            ItemList = PendingOutBoundData?.ItemList.ToList() ?? new List<OutBoundStockListModel>();
            TotalScanCount = ItemList.Sum(x => x.ScannedQTY);
        }

        protected override void GTINScanned(string gtin)
        {
            // For example, barcode 1234567890128 matches a line stored as 01234567890128, and its
            // ScannedQTY goes from 2 to 3.
            RowOf(PendingOutBoundData.ItemList, gtin, x => x.GlobalTradeItemNumber,
                g => new OutBoundStockListModel { GlobalTradeItemNumber = g, IsDelTag = true, InvalidGTINNumberCLR = System.Drawing.Color.Red }).ScannedQTY++;
            ConsolidatedSTScanTotalCount();
        }

        async Task Submit()
        {
            var data = PendingOutBoundData;
            var response = await new RestService().SubmitOutboundList(Settings.StoreId, data.ToStoreCode, Settings.UserId.ToString(), data.TransferType, data.Id,
                new OutboundPendingListResult { ItemList = data.ItemList });
            // No reply, or a reply without SUCCESS, counts as failure; the server's ERROR is
            // shown, else a fixed message.
            if (response?.SUCCESS == null)
            {
                await Alert(response?.ERROR ?? "Unable to submit the transfer");
                return;
            }
            await Alert(response.SUCCESS);
            // Pops only after the success alert has been answered.
            await Navigation.PopAsync();
        }
    }
}
