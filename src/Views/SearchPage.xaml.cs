/*
 * Code-behind for the search screen. On appearing it turns the view model's input on and barcode
 * handling off, initialises audio, plays a system sound and sets antenna 1's transmit power to a
 * fixed index. On disappearing it turns input and barcode handling off, clears TextGTIN and plays
 * the sound again.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RenvoRia.ViewModels;
using RenvoRia.Service;
using RenvoRia.Models;
using Com.Zebra.Rfid.Api3;
using RenvoRia.Helper.Base;

namespace RenvoRia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchPage : SearchPageXaml
    {
        SearchPageViewModel viewmodel;
        public SearchPage()
        {
            InitializeComponent();
            viewmodel = ViewModel;
            viewmodel.UpdateBarcodeOut();
        }

       private void Handle_TextChanged(object sender, Xamarin.Forms.TextChangedEventArgs e)
       {
          try{
            if(viewmodel != null)
            {
            // Emptying the GTIN text resets the distance display to "0" with a zero-height box and
            // turns the view model's input off.
            if(String.IsNullOrEmpty(viewmodel.TextGTIN))
               {
                    viewmodel.RelativeDistance = "0";
                    viewmodel.DistanceBox = new Rectangle(0, 0.05, 50, 0);
                    viewmodel.UpdateOut();
               }
            }
          }
            catch (Exception)
            {
            }
       }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            viewmodel.UpdateIn();
            viewmodel.UpdateBarcodeOut();
            // InitSystem runs before the first PlaySystemSound call on this page.
            App.Audio.InitSystem();
            App.Audio.PlaySystemSound(0);
            try
            {
                Antennas.AntennaRfConfig config = BaseViewModel.rfidModel.rfidReader.Config.Antennas.GetAntennaRfConfig(1);
                config.TransmitPowerIndex = 270;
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
            // Clearing TextGTIN here means the next visit starts with no GTIN.
            viewmodel.TextGTIN = String.Empty;
            viewmodel.UpdateBarcodeOut();
            App.Audio.PlaySystemSound(0);
        }
    }
}
