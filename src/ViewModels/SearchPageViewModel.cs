/*
 * Guides the user toward one item by RFID. TagRead ignores any tag whose SGTIN-96 does not decode
 * to the GTIN typed in TextGTIN. For a match, it turns signal strength into a proximity from 0 to
 * 100, shown as text and as a bar with a beep.
 */
using System;
using Com.Zebra.Rfid.Api3;
using RenvoRia.Models;
using Xamarin.Forms;

namespace RenvoRia.ViewModels
{
    public class SearchPageViewModel : BaseViewModel
    {
        string _textGTIN;
        public string TextGTIN
        {
            get => _textGTIN;
            set
            {
                SetProperty(ref _textGTIN, value);
                if (!string.IsNullOrEmpty(value))
                    UpdateIn();
            }
        }

        string _relativeDistance = "0";
        public string RelativeDistance { get => _relativeDistance; set => SetProperty(ref _relativeDistance, value); }

        Rectangle _distanceBox = new Rectangle(0, 0.05, 50, 0);
        public Rectangle DistanceBox { get => _distanceBox; set => SetProperty(ref _distanceBox, value); }

        /// <summary>
        /// A read of the searched GTIN: nearer (a stronger RSSI, -80 to -30 dBm) gives a proximity up to 100.
        /// </summary>
        public override void TagRead(TagData tag)
        {
            var gtin = RfidModel.GTINFromSGTIN96(tag.TagID);
            if (gtin == null || string.IsNullOrEmpty(TextGTIN) || gtin != GTIN14(TextGTIN)) return;
            // For example, a PeakRSSI of -55 gives 25 * 2 = 50, while -90 clamps to 0 and -20
            // clamps to 100.
            int proximity = Math.Max(0, Math.Min(100, (tag.PeakRSSI + 80) * 2));
            RelativeDistance = proximity.ToString();
            // The bar's height is three times the proximity, so it runs from 0 up to 300.
            DistanceBox = new Rectangle(0, 0.05, 50, proximity * 3);
            App.Audio.PlaySystemSound(1);
        }
    }
}
