using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Com.Zebra.Rfid.Api3;
using RenvoRia.Helper.Base;
using Xamarin.Forms;

namespace RenvoRia.Models
{
    /// <summary>
    /// Base of every view model: change notices, page lifecycle, and the scanning that the scan pages
    /// share (the reader's tag reads while the page holds it, and scanner barcodes typed into bentry).
    /// </summary>
    public class BaseViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The app's one reader model.
        /// </summary>
        public static RfidModel rfidModel = new RfidModel();

        public event PropertyChangedEventHandler PropertyChanged;

        public void SetPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            field = value;
            SetPropertyChanged(propertyName);
        }

        public virtual void OnAppearing() { }

        public virtual void OnDisappearing() { }

        protected INavigation Navigation => Application.Current.MainPage.Navigation;

        protected Task Alert(string message) => Application.Current.MainPage.DisplayAlert("RenvoRia", message, "OK");

        #region Scanning
        public Action<object> ActiveOnFocus { get; set; }

        bool _isBarcodeViewVisible;
        public bool IsBarcodeViewVisible { get => _isBarcodeViewVisible; set => SetProperty(ref _isBarcodeViewVisible, value); }

        string _barcodeText;
        public string BarcodeText { get => _barcodeText; set => SetProperty(ref _barcodeText, value); }

        int _totalScanCount;
        public int TotalScanCount { get => _totalScanCount; set => SetProperty(ref _totalScanCount, value); }

        ICommand _barcodeCommand;
        public ICommand BarcodeCommand => _barcodeCommand ?? (_barcodeCommand = new Command(BarcodeScanned));

        /// <summary>
        /// EPCs already counted in the page's list; each counts once.
        /// </summary>
        protected readonly HashSet<string> ReadEPCs = new HashSet<string>();

        public void UpdateIn() => rfidModel.Owner = this;

        public void UpdateOut()
        {
            if (rfidModel.Owner != this) return;
            rfidModel.Owner = null;
            stopReadingMode();
        }

        public void UpdateBarcodeIn() => IsBarcodeViewVisible = true;

        public void UpdateBarcodeOut() => IsBarcodeViewVisible = false;

        public void stopReadingMode() => rfidModel.rfidReader.Actions.Inventory.Stop();

        /// <summary>
        /// A tag read while this view model holds the reader, on the main thread.
        /// </summary>
        public virtual void TagRead(TagData tag)
        {
            var gtin = RfidModel.GTINFromSGTIN96(tag.TagID);
            if (gtin != null && ReadEPCs.Add(tag.TagID))
                GTINScanned(gtin);
        }

        /// <summary>
        /// A counted GTIN from a tag or a barcode.
        /// </summary>
        protected virtual void GTINScanned(string gtin) { }

        void BarcodeScanned()
        {
            var code = BarcodeText?.Trim();
            BarcodeText = string.Empty;
            if (!IsBarcodeViewVisible || string.IsNullOrEmpty(code)) return;
            if (Settings.PrefixGTINList.Any(p => !string.IsNullOrEmpty(p.Name) && code.StartsWith(p.Name)))
                GTINScanned(code);
            else
                Alert(string.Format("Barcode {0} is not a GTIN", code));
            ActiveOnFocus?.Invoke(null);
        }

        public static string GTIN14(string gtin) => (gtin ?? string.Empty).Trim().PadLeft(14, '0');

        /// <summary>
        /// The row of the GTIN, after a new one (unknown GTIN) is put at the top when none matches.
        /// </summary>
        protected static T RowOf<T>(IList<T> rows, string gtin, Func<T, string> gtinOf, Func<string, T> unknownRow)
        {
            var row = rows.FirstOrDefault(r => GTIN14(gtinOf(r)) == GTIN14(gtin));
            if (row == null)
                rows.Insert(0, row = unknownRow(GTIN14(gtin)));
            return row;
        }
        #endregion
    }
}
