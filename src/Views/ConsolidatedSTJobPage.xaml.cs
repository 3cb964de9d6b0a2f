/*
 * Code-behind for a consolidated stock transfer job screen. It keeps a barcode entry with no
 * on-screen keyboard focused while the view model handles the scans. The constructor seeds the
 * view model with the pending transfer and titles the page with its destination store. OnAppearing
 * turns the view model's input and barcode handling on, refreshes the scan count and sets antenna
 * 1's transmit power from the outbound setting. OnDisappearing turns input and barcode handling
 * off again.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RenvoRia.ViewModels;
using RenvoRia.Service;
using RenvoRia.Models;
using RenvoRia.Helper.Base;
using Com.Zebra.Rfid.Api3;

namespace RenvoRia.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConsolidatedSTJobPage : ConsolidatedSTJobPageXaml
    {
        ConsolidatedSTJobPageViewModel viewmodel;
        public ConsolidatedSTJobPage(Models.OutBoundStockModel.PendingOutboundResult transfer)
        {
            InitializeComponent();

            viewmodel = ViewModel;

            // With a null transfer the view model keeps whatever PendingOutBoundData it already
            // holds, and the next lines read ToStore from that.
            if (transfer != null)
            {
                viewmodel.PendingOutBoundData = transfer;
            }
            Title = viewmodel.PendingOutBoundData.ToStore;
            viewmodel.PageTitle = viewmodel.PendingOutBoundData.ToStore;

            viewmodel.UpdateBarcodeOut();

            bentry.Focus();
            // Gives the view model a callback that puts focus back on the barcode entry without
            // holding a reference to the view.
            viewmodel.ActiveOnFocus = (obj) =>
            {
                bentry.Focus();
            };
        }

        private void bentry_Focused(object sender, FocusEventArgs e)
        {
            bentry.Focus();
            bentry.Keyboard = null;
        }

        private void bentry_Unfocused(object sender, FocusEventArgs e)
        {
            if (viewmodel.IsBarcodeViewVisible)
            {
                bentry.Focus();
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            viewmodel.UpdateIn();
            viewmodel.UpdateBarcodeIn();
            viewmodel.ConsolidatedSTScanTotalCount();
            if (!bentry.IsFocused)
                bentry.Focus();
            NativeDependencyServices.Instance.HideKeyboard();

            try
            {
                Antennas.AntennaRfConfig config = BaseViewModel.rfidModel.rfidReader.Config.Antennas.GetAntennaRfConfig(1);
                config.TransmitPowerIndex = Settings.OutboundRFIDPower;
                BaseViewModel.rfidModel.rfidReader.Config.Antennas.SetAntennaRfConfig(1, config);
            }
            catch (Exception e)
            {
                Console.WriteLine(" Antenna configuration failed " + e.Message);
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            viewmodel.UpdateOut();
            viewmodel.UpdateBarcodeOut();
        }
    }
}
