using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using RenvoRia.ViewModels;
using static RenvoRia.Models.OutBoundStockModel;
using RenvoRia.Service;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Color = System.Drawing.Color;

namespace RenvoRia.Views
{
    /// <summary>
    /// Outbound preview Page
    /// </summary>
    public partial class OutboundPreviewPage
    {
        /// <summary>
        /// ViewModel variable
        /// </summary>
        public OutboundPreviewPageViewModel viewmodel;

        /// <summary>
        /// Constructor
        /// </summary>
        public OutboundPreviewPage(ObservableCollection<OutBoundStockListModel> allOutboundItems, Root stockOnHand, string storeCode, int locationId)
        {
            
            InitializeComponent();

            viewmodel = ViewModel;

            // Clear the Preview Page list 
            viewmodel.AllSOHOutboundItems.Clear();

            // Initial data will be passed to the Preview Page 
            if (stockOnHand != null)
            {
                viewmodel.StoreCodeDisplay = storeCode;
                viewmodel.LocationID = locationId;
                viewmodel.PreviousAllOutboundItems = allOutboundItems;
                viewmodel.OutboundSOHListData = stockOnHand;
                // To retrive scanned quantity from Previous Page list
                viewmodel.AllSOHOutboundItems.ConvertAll(x =>
                {
                    // ConvertAll is run only for its side effect: each item takes the scanned
                    // quantity of the previous-page item with the same GTIN, and the returned list
                    // is discarded.
                    return x.ScannedQTY = viewmodel.PreviousAllOutboundItems.Where(y => y.GlobalTradeItemNumber == x.GlobalTradeItemNumber).FirstOrDefault().ScannedQTY;
                });
                // To assign the colour red to GTIN field while having mismatched scanned and requested quantity
                foreach (var item in viewmodel.AllSOHOutboundItems)
                {
                    // An item is flagged when more was scanned than delivered, or when the
                    // delivered quantity is negative. Other items keep whatever colour they
                    // already had, and the sort below relies on this red colour.
                    if (item.ScannedQTY > item.ActualQuantityDelivered || item.ActualQuantityDelivered < 0)
                    {
                        item.InvalidGTINNumberCLR = Color.Red;
                    }
                }
                
                // ASOS-634 : Sort list by  GTIN row with items in red to be displayed at the top 
                viewmodel.AllSOHOutboundItems = viewmodel.AllSOHOutboundItems.OrderByDescending(x => x.InvalidGTINNumberCLR == Color.Red).ThenBy(x => x.GlobalTradeItemNumber).ToList();
            }         
        }

        /// <summary>
        /// OnAppearing
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();

            NativeDependencyServices.Instance.HideKeyboard();

            if (viewmodel.AllSOHOutboundItems != null)
            {
                // The scan totals are recalculated every time the page appears, not just once
                // after construction.
                viewmodel.StockTransferScanTotalCount();
            }
        }

        /// <summary>
        /// OnDisappearing
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();          
        }
    }
}
