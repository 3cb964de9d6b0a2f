/*
 * Code-behind for the consolidated stock transfer screen; it takes its view model from the base
 * page and switches the view model's barcode handling off each time the page appears.
 */
using RenvoRia.Helper.Base;
using RenvoRia.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenvoRia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConsolidatedStockTransferPage : ConsolidatedStockTransferPageXaml
    {
        ConsolidatedStockTransferPageViewModel viewmodel;
        public ConsolidatedStockTransferPage()
        {
            InitializeComponent();

            viewmodel = ViewModel;
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            viewmodel.UpdateBarcodeOut();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }
    }
}
