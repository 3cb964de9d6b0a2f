/*
 * Lets the user apply one RFID power value to any of three scan screens. SelectCommand toggles a
 * screen's selection. Save writes RFIDPower to the stored power of each selected screen, matched
 * by Id 1, 2 or 3, and then reports what it saved.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using RenvoRia.Helper.Base;
using RenvoRia.Models;
using RenvoRia.Models.Static;
using Xamarin.Forms;

namespace RenvoRia.ViewModels
{
    public class SettingPageViewModel : BaseViewModel
    {
        int _rfidPower;
        public int RFIDPower { get => _rfidPower; set => SetProperty(ref _rfidPower, value); }

        string _displayRFIDPowerText;
        public string DisplayRFIDPowerText { get => _displayRFIDPowerText; set => SetProperty(ref _displayRFIDPowerText, value); }

        public List<ScanOptionModel> ScanOptionList { get; } = new List<ScanOptionModel>
        {
            new ScanOptionModel { Id = 1, Title = "Inbound" },
            new ScanOptionModel { Id = 2, Title = "Outbound" },
            new ScanOptionModel { Id = 3, Title = "Stock Take" },
        };

        public ICommand SelectCommand { get; }
        public ICommand SaveCommand { get; }

        public SettingPageViewModel()
        {
            // The selection lives on the option objects, so it lasts as long as this view model.
            SelectCommand = new Command<ScanOptionModel>(option => option.IsSelected = !option.IsSelected);
            SaveCommand = new Command(Save);
        }

        void Save()
        {
            var chosen = ScanOptionList.Where(x => x.IsSelected).ToList();
            // With nothing selected, no power value is written.
            if (chosen.Count == 0)
            {
                Alert("Please choose the scan screens");
                return;
            }
            foreach (var option in chosen)
            {
                if (option.Id == 1) Settings.InboundRFIDPower = RFIDPower;
                if (option.Id == 2) Settings.OutboundRFIDPower = RFIDPower;
                if (option.Id == 3) Settings.StockTakeRFIDPower = RFIDPower;
            }
            // For example, power 200 with Inbound and Stock Take selected sets InboundRFIDPower
            // and StockTakeRFIDPower and shows "Power 200 saved for Inbound, Stock Take".
            Alert(string.Format("Power {0} saved for {1}", RFIDPower, string.Join(", ", chosen.Select(x => x.Title))));
        }
    }
}
