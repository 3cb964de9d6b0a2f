/*
 * Collects items for a stock transfer to another store. The store list is fetched once, on the
 * first appearance that succeeds. Each scanned GTIN raises a row's ScannedQTY in AllOutboundItems
 * and each delete removes a row, with the total recounted after every change. Preview asks for the
 * stock on hand of exactly the scanned GTINs. It then opens the preview page with the rows, that
 * reply and the chosen store's code and location.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using RenvoRia.Helper.Base;
using RenvoRia.Models;
using RenvoRia.Service;
using RenvoRia.Views;
using Xamarin.Forms;
using static RenvoRia.Models.OutBoundStockModel;

namespace RenvoRia.ViewModels
{
    public class OutboundPageViewModel : BaseViewModel
    {
        List<OutboundStoreModel> _storeList;
        public List<OutboundStoreModel> StoreList { get => _storeList; set => SetProperty(ref _storeList, value); }

        OutboundStoreModel _selectedStore;
        public OutboundStoreModel SelectedStore { get => _selectedStore; set => SetProperty(ref _selectedStore, value); }

        ObservableCollection<OutBoundStockListModel> _allOutboundItems = new ObservableCollection<OutBoundStockListModel>();
        public ObservableCollection<OutBoundStockListModel> AllOutboundItems { get => _allOutboundItems; set => SetProperty(ref _allOutboundItems, value); }

        public ICommand DeleteCommand { get; }
        public ICommand PreviewCommand { get; }

        public OutboundPageViewModel()
        {
            DeleteCommand = new Command<OutBoundStockListModel>(row =>
            {
                AllOutboundItems.Remove(row);
                StockTransferScanTotalCount();
            });
            PreviewCommand = new Command(async () => await Preview());
        }

        public override async void OnAppearing()
        {
            // A loaded list is kept across appearances; after a failed load StoreList is still
            // null, so the next appearance tries again.
            if (StoreList != null) return;
            var response = await new RestService().GetOutboundList(Settings.StoreId);
            if (response?.Results == null)
                await Alert(response?.ERROR ?? "Unable to load the stores");
            else
                StoreList = response.Results;
        }

        public void StockTransferScanTotalCount()
        {
            // The rows are re-wrapped in a new collection, so AllOutboundItems gets a new
            // reference that holds the same row objects.
            AllOutboundItems = new ObservableCollection<OutBoundStockListModel>(AllOutboundItems);
            TotalScanCount = AllOutboundItems.Sum(x => x.ScannedQTY);
        }

        protected override void GTINScanned(string gtin)
        {
            RowOf(AllOutboundItems, gtin, x => x.GlobalTradeItemNumber,
                g => new OutBoundStockListModel { GlobalTradeItemNumber = g, IsDelTag = true }).ScannedQTY++;
            StockTransferScanTotalCount();
        }

        async Task Preview()
        {
            // A chosen store and at least one row are both required before any request is made.
            if (SelectedStore == null || AllOutboundItems.Count == 0)
            {
                await Alert("Please choose the store and scan the items");
                return;
            }
            // Builds one clause per row joined with or; for example, GTINs A and B give GTIN eq
            // 'A' or GTIN eq 'B'.
            var filter = string.Join(" or ", AllOutboundItems.Select(x => string.Format("GTIN eq '{0}'", x.GlobalTradeItemNumber)));
            var response = await new RestService().GetSOHstockTakePendingList(Settings.StoreId, filter);
            if (response?.D?.Results == null)
            {
                await Alert("Unable to load the stock on hand");
                return;
            }
            await Navigation.PushAsync(new OutboundPreviewPage(AllOutboundItems, response, SelectedStore.StoreCode, SelectedStore.LocationId));
        }
    }
}
