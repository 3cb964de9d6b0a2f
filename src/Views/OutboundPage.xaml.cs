/*
 * Holds a barcode entry focused for scanner input while the outbound page is shown, and sets the
 * RFID transmit power for this page. The constructor focuses the entry, calls UpdateBarcodeOut and
 * gives the view model an ActiveOnFocus callback that moves focus back to the entry. On appearing
 * it calls UpdateIn and StockTransferScanTotalCount, refocuses, hides the keyboard and applies the
 * power setting. On disappearing it calls UpdateOut.
 */
using RenvoRia.Helper.Base;
using RenvoRia.Models;
using RenvoRia.Service;
using RenvoRia.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RenvoRia.Views
{
    public partial class OutboundPage : OutboundPageXaml
    {
        public OutboundPageViewModel viewmodel;
        public OutboundPage()
        {
            InitializeComponent();
            viewmodel = ViewModel;

            bentry.Focus();

            viewmodel.UpdateBarcodeOut();

            // Lets the view model put focus back on the entry without a reference to the page.
            viewmodel.ActiveOnFocus = (obj) =>
            {
                bentry.Focus();
            };
        }
        void bentry_Focused(System.Object sender, Xamarin.Forms.FocusEventArgs e)
        {
            bentry.Focus();
            // Remove keyboard
            bentry.Keyboard = null;


        }

        void bentry_Unfocused(System.Object sender, Xamarin.Forms.FocusEventArgs e)
        {
            // Focus is taken back only while the barcode view is visible, so other inputs can keep
            // focus otherwise.
            if (viewmodel.IsBarcodeViewVisible)
            {
                bentry.Focus();
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            viewmodel.UpdateIn();

            viewmodel.StockTransferScanTotalCount();

            if (!bentry.IsFocused)
            {
                bentry.Focus();
            }
            NativeDependencyServices.Instance.HideKeyboard();

            #region POWER TAG
            // Reads antenna 1's RF config, changes only its power index and writes it back; any
            // failure is logged and the page still appears.
            try
            {
                var aConfig = BaseViewModel.rfidModel.rfidReader.Config.Antennas.GetAntennaRfConfig(1);
                aConfig.TransmitPowerIndex = Settings.OutboundRFIDPower;
                BaseViewModel.rfidModel.rfidReader.Config.Antennas.SetAntennaRfConfig(1, aConfig);
            }
            catch (Exception e)
            {
                Console.WriteLine(" Antenna configuration failed " + e.Message);
            }
            #endregion
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            viewmodel.UpdateOut();
        }
    }
}
