/*
 * Code-behind for the stock take screen, which takes gender, category and brand selections and
 * keeps a barcode entry with no on-screen keyboard focused. OnAppearing loads the pending stock
 * take list, turns input and barcode handling on and sets antenna 1's transmit power from the
 * stock take setting. OnDisappearing turns input and barcode handling off.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RenvoRia.ViewModels;
using RenvoRia.Service;
using Com.Zebra.Rfid.Api3;
using Xamarin.Essentials;
using Rg.Plugins.Popup.Services;
using RenvoRia.Models;
using RenvoRia.Helper.Base;

namespace RenvoRia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StockTakePage : StockTakePageXaml
    {
        public StockTakePageViewModel viewmodel;
        public StockTakePage(String gender,String category, String brand)
        {
            InitializeComponent();
            viewmodel = ViewModel;
           
            bentry.Focus();
            viewmodel.ActiveOnFocus = (obj) =>
            {
                bentry.Focus();
            };

            // Null selections become empty strings, so this constructor never hands the view model
            // a null selected text.
            viewmodel.SelectedGenderText = gender ?? string.Empty;
            viewmodel.SelectedCategoryText = category ?? string.Empty;
            viewmodel.SelectedBrandText = brand ?? string.Empty;
        }

        private void bentry_Focused(object sender, FocusEventArgs e)
        {
            bentry.Focus();
            bentry.Keyboard = null;
        }

        /// <summary>
        /// Refocuses while the barcode view is visible so the entry keeps receiving scanner input.
        /// </summary>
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
            viewmodel.PendingStockTakeListData();
            viewmodel.UpdateIn();
            viewmodel.UpdateBarcodeIn();
            // Only the focus call is conditional; HideKeyboard runs on every appearance, whatever
            // the indentation suggests.
            if (!bentry.IsFocused)
                 bentry.Focus();
                 NativeDependencyServices.Instance.HideKeyboard();
            try
            {
                Antennas.AntennaRfConfig config = BaseViewModel.rfidModel.rfidReader.Config.Antennas.GetAntennaRfConfig(1);
                config.TransmitPowerIndex = Settings.StockTakeRFIDPower;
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
