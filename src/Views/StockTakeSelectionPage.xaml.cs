/*
 * Page code-behind that keeps its view model in a field and asks it for list data each time the
 * page appears.
 */
using RenvoRia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenvoRia.Views
{
    public partial class StockTakeSelectionPage : StockTakeSelectionPageXaml
    {
        public StockTakeSelectionPageViewModel viewmodel;
        public StockTakeSelectionPage()
        {
            InitializeComponent();
            // Read after InitializeComponent, so OnAppearing uses this field rather than the base
            // property.
            viewmodel = ViewModel;

        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, not just the first, so returning to the page calls
            // ListData again.
            viewmodel.ListData();
        }
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
    }
}
