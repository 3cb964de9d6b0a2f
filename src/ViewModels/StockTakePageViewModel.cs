/*
 * Runs a stock take filtered by gender, category and brand, and the three Selected…Text values
 * feed the request. PendingStockTakeListData loads stock on hand and keeps the first result as
 * StockTakeData. Scans and deletes change StockTakeData.ItemList, and StockTakeScanTotalCount
 * copies it into the bound ItemList and sums ScannedQTY. Submit marks the data completed and sends
 * it, then asks for the report file named in the reply to be mailed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using RenvoRia.Helper.Base;
using RenvoRia.Models;
using RenvoRia.Service;
using Xamarin.Forms;
using static RenvoRia.Models.StockTakeModel;

namespace RenvoRia.ViewModels
{
    public class StockTakePageViewModel : BaseViewModel
    {
        public string SelectedGenderText { get; set; }
        public string SelectedCategoryText { get; set; }
        public string SelectedBrandText { get; set; }

        /// <summary>
        /// Starts with an empty item list, so scans or deletes that come before a load still have a
        /// list to use.
        /// </summary>
        StockTakeListResult StockTakeData = new StockTakeListResult { ItemList = new List<StockTakeListModel>() };

        List<StockTakeListModel> _itemList = new List<StockTakeListModel>();
        public List<StockTakeListModel> ItemList { get => _itemList; set => SetProperty(ref _itemList, value); }

        public ICommand DeleteCommand { get; }
        public ICommand SubmitCommand { get; }

        public StockTakePageViewModel()
        {
            DeleteCommand = new Command<StockTakeListModel>(row =>
            {
                StockTakeData.ItemList.Remove(row);
                StockTakeScanTotalCount();
            });
            SubmitCommand = new Command(async () => await Submit());
        }

        public async void PendingStockTakeListData()
        {
            // The filters are sent in the order category, brand, gender, and any unset filter is
            // sent as null.
            var response = await new RestService().GetSOHPendingList(Settings.StoreId, SelectedCategoryText, SelectedBrandText, SelectedGenderText);
            // Only the first result is used, and a reply with no results counts as a failure.
            var result = response?.Results?.FirstOrDefault();
            if (result == null)
            {
                await Alert(response?.ERROR ?? "Unable to load the stock on hand");
                return;
            }
            result.ItemList = result.ItemList ?? new List<StockTakeListModel>();
            StockTakeData = result;
            ReadEPCs.Clear();
            StockTakeScanTotalCount();
        }

        public void StockTakeScanTotalCount()
        {
            // A fresh copy on each call gives the bound property a new reference; for example,
            // rows scanned 4 and 1 give a total of 5.
            ItemList = StockTakeData.ItemList.ToList();
            TotalScanCount = ItemList.Sum(x => x.ScannedQTY);
        }

        protected override void GTINScanned(string gtin)
        {
            RowOf(StockTakeData.ItemList, gtin, x => x.GlobalTradeItemNumber,
                g => new StockTakeListModel { GlobalTradeItemNumber = g, IsDelTag = true, InvalidGTINNumberCLR = System.Drawing.Color.Red }).ScannedQTY++;
            StockTakeScanTotalCount();
        }

        async Task Submit()
        {
            var service = new RestService();
            StockTakeData.StoreCode = Settings.StoreId;
            StockTakeData.IsCompleted = true;
            var response = await service.SubmitStockTakeList(Settings.UserId.ToString(), StockTakeData);
            // Success requires this exact SUCCESS text; any other text takes the error path.
            if (response?.SUCCESS != "Successfully Submitted")
            {
                await Alert(response?.ERROR ?? "Unable to submit the stock take");
                return;
            }
            var mail = await service.SubmitStockTakeFile(response.FileName);
            // By this point the stock take counts as submitted. A failed mail only changes the
            // message, which then reads the SUCCESS text followed by the mail error.
            await Alert(mail?.SUCCESS != null ? response.SUCCESS + ". " + mail.SUCCESS : response.SUCCESS + ", but the report was not mailed: " + (mail?.ERROR ?? "no reply"));
            await Navigation.PopAsync();
        }
    }
}
