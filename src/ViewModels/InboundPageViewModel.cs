/*
 * Holds one pending inbound delivery while its items are scanned, then submits it.
 * PendingInboundData owns the item rows: scans and deletes change its ItemList, and
 * InboundScanTotalCount then copies that list into the bound ItemList and sums ScannedQTY into
 * TotalScanCount. Submit sends the whole delivery with the user id and returns to the previous
 * page on success.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using RenvoRia.Helper.Base;
using RenvoRia.Models;
using RenvoRia.Service;
using Xamarin.Forms;
using static RenvoRia.Models.InboundPendingListModel;

namespace RenvoRia.ViewModels
{
    public class InboundPageViewModel : BaseViewModel
    {
        InboundPendingListResult _pendingInboundData;
        public InboundPendingListResult PendingInboundData
        {
            get => _pendingInboundData;
            set
            {
                _pendingInboundData = value;
                // A missing item list is replaced by an empty one, so later scans and deletes have
                // a list to work on.
                value.ItemList = value.ItemList ?? new List<InboundPendingModel>();
                ReadEPCs.Clear();
                InboundScanTotalCount();
            }
        }

        List<InboundPendingModel> _itemList = new List<InboundPendingModel>();
        public List<InboundPendingModel> ItemList { get => _itemList; set => SetProperty(ref _itemList, value); }

        public ICommand DeleteCommand { get; }
        public ICommand SubmitCommand { get; }

        public InboundPageViewModel()
        {
            DeleteCommand = new Command<InboundPendingModel>(row =>
            {
                PendingInboundData.ItemList.Remove(row);
                InboundScanTotalCount();
            });
            SubmitCommand = new Command(async () => await Submit());
        }

        public void InboundScanTotalCount()
        {
            // ToList makes a new list on each call, so the bound property gets a new reference
            // even when only a quantity changed; for example, rows with ScannedQTY 2 and 3 give a
            // TotalScanCount of 5.
            ItemList = PendingInboundData?.ItemList.ToList() ?? new List<InboundPendingModel>();
            TotalScanCount = ItemList.Sum(x => x.ScannedQTY);
        }

        protected override void GTINScanned(string gtin)
        {
            // RowOf gets the delivery's items, the GTIN, the key to match on and a factory for a
            // row marked deletable and red. Whichever row it returns has its ScannedQTY raised by
            // one.
            RowOf(PendingInboundData.ItemList, gtin, x => x.GlobalTradeItemNumber,
                g => new InboundPendingModel { GlobalTradeItemNumber = g, IsDelTag = true, InvalidGTINNumberCLR = Color.Red }).ScannedQTY++;
            InboundScanTotalCount();
        }

        async Task Submit()
        {
            var response = await new RestService().SubmitInboundList(Settings.UserId.ToString(), PendingInboundData);
            if (response?.SUCCESS == null)
            {
                await Alert(response?.ERROR ?? "Unable to submit the delivery");
                return;
            }
            await Alert(response.SUCCESS);
            await Navigation.PopAsync();
        }
    }
}
