/*
 * Code-behind for the settings screen, which shows and adjusts antenna 1's transmit power on the
 * RFID reader. OnAppearing copies the reader's current power index into the view model's
 * RFIDPower. Each change of the power control writes RFIDPower back to the reader and updates the
 * displayed text.
 */
using RenvoRia.Helper.Base;
using RenvoRia.Service;
using RenvoRia.ViewModels;
using System;
using Com.Zebra.Rfid.Api3;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RenvoRia.Models;

namespace RenvoRia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingPage : SettingPageXaml
    {
        SettingPageViewModel viewmodel;
        public SettingPage()
        {
            InitializeComponent();
            viewmodel = ViewModel;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                var config = BaseViewModel.rfidModel.rfidReader.Config.Antennas.GetAntennaRfConfig(1);
                // If the reader returns no config, RFIDPower keeps its previous value.
                if (config != null && viewmodel != null)
                    viewmodel.RFIDPower = config.TransmitPowerIndex;
            }
            catch (Exception e)
            {
                Console.WriteLine(" Antenna configuration failed " + e.Message);
            }
        }

        private void PowerControlValueChanged(object sender, ValueChangedEventArgs args)
        {
            try
            {
                // Writes the view model's RFIDPower, not the event's value. For example, a
                // RFIDPower of 200 becomes the antenna's index and the text reads "Power value is
                // 200"; reader errors are only logged.
                if (viewmodel != null && BaseViewModel.rfidModel != null)
                {
                    Antennas.AntennaRfConfig config = BaseViewModel.rfidModel.rfidReader.Config.Antennas.GetAntennaRfConfig(1);
                    config.TransmitPowerIndex = viewmodel.RFIDPower;
                    BaseViewModel.rfidModel.rfidReader.Config.Antennas.SetAntennaRfConfig(1, config);
                    viewmodel.DisplayRFIDPowerText = string.Format("Power value is {0}", viewmodel.RFIDPower);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(" Antenna configuration failed " + e.Message);
            }
        }
    }
}
