/*
 * Code-behind for the inbound delivery screen, where a barcode entry with no on-screen keyboard
 * stays focused while the view model receives scans. The constructor seeds the view model with the
 * chosen delivery and titles the page with its delivery number. OnAppearing turns input and
 * barcode handling on, refreshes the scan total and sets antenna 1's transmit power from the
 * inbound setting. OnDisappearing turns input and barcode handling off and hides the keyboard.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RenvoRia.ViewModels;
using RenvoRia.Service;
using RenvoRia.Models;
using System.Windows.Input;
using RenvoRia.Helper.Base;
using Xamarin.Essentials;
using Com.Zebra.Rfid.Api3;

namespace RenvoRia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InboundPage : InboundPageXaml
    {
        public InboundPageViewModel viewmodel;
        public InboundPage(InboundPendingListModel.InboundPendingListResult delivery)
        {
            InitializeComponent();

            viewmodel = ViewModel;
            // Barcode handling starts off here. OnAppearing switches it on and OnDisappearing
            // switches it off, so each appearance gets one on/off cycle.
            viewmodel.UpdateBarcodeOut();
            DependencyService.Get<IKeyboardHelper>().HideKeyboard();

            // A null delivery leaves the view model's existing PendingInboundData in place, and
            // the title line then reads from it.
            if (delivery != null)
            {
                viewmodel.PendingInboundData = delivery;
            }
            Title = viewmodel.PendingInboundData.DeliveryNumber;
            bentry.Focus();
            viewmodel.ActiveOnFocus = (obj) =>
            {
                bentry.Focus();
            };

            DependencyService.Get<IKeyboardHelper>().HideKeyboard();
            

        }
         private void bentry_Focused(object sender, FocusEventArgs e)
        {
            DependencyService.Get<IKeyboardHelper>().HideKeyboard();
            bentry.Focus();
            bentry.Keyboard = null;
            DependencyService.Get<IKeyboardHelper>().HideKeyboard();
        }

        /// <summary>
        /// While the barcode view is visible, the entry takes focus straight back so it stays the
        /// input target. The keyboard is hidden both before and after.
        /// </summary>
        private void bentry_Unfocused(object sender, FocusEventArgs e)
        {
            DependencyService.Get<IKeyboardHelper>().HideKeyboard();
            if (viewmodel.IsBarcodeViewVisible)
            {
                bentry.Focus();
            }
            DependencyService.Get<IKeyboardHelper>().HideKeyboard();
        }


        /// <summary>
        /// Only the reader power setup sits in a try, so a reader failure is logged and the page
        /// keeps the rest of its setup.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            viewmodel.UpdateIn();
            viewmodel.UpdateBarcodeIn();
            viewmodel.InboundScanTotalCount();
            DependencyService.Get<IKeyboardHelper>().HideKeyboard();
            if (!bentry.IsFocused)
                bentry.Focus();
            DependencyService.Get<IKeyboardHelper>().HideKeyboard();
            NativeDependencyServices.Instance.HideKeyboard();
            try
            {
                Antennas.AntennaRfConfig config = BaseViewModel.rfidModel.rfidReader.Config.Antennas.GetAntennaRfConfig(1);
                config.TransmitPowerIndex = Settings.InboundRFIDPower;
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
            DependencyService.Get<IKeyboardHelper>().HideKeyboard();
        }
    }
}
