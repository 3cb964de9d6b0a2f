/*
 * Maps the reader's upper and lower triggers to actions chosen by display name. Apply looks up
 * both names in KeyLayouts, sends the two layout values to the reader's configuration in a single
 * call, and reports the outcome.
 */
using System;
using System.Collections.Generic;
using Com.Zebra.Rfid.Api3;
using RenvoRia.Models;

namespace RenvoRia.ViewModels
{
    public class TriggerMappingViewModel : BaseViewModel
    {
        /// <summary>
        /// The keys must match the selection texts exactly; both selections default to RFID, which
        /// is one of the keys.
        /// </summary>
        static readonly Dictionary<string, ENUM_NEW_KEYLAYOUT_TYPE> KeyLayouts = new Dictionary<string, ENUM_NEW_KEYLAYOUT_TYPE>
        {
            { "RFID", ENUM_NEW_KEYLAYOUT_TYPE.Rfid },
            { "Sled Scanner", ENUM_NEW_KEYLAYOUT_TYPE.SledScan },
            { "Terminal Scanner", ENUM_NEW_KEYLAYOUT_TYPE.TerminalScan },
            { "Scan Notification", ENUM_NEW_KEYLAYOUT_TYPE.ScanNotify },
            { "No Action", ENUM_NEW_KEYLAYOUT_TYPE.NoAction },
        };

        string _selectedUTrigger = "RFID";
        public string SelectedUTrigger { get => _selectedUTrigger; set => SetProperty(ref _selectedUTrigger, value); }

        string _selectedLTrigger = "RFID";
        public string SelectedLTrigger { get => _selectedLTrigger; set => SetProperty(ref _selectedLTrigger, value); }

        public void ButtonApplyClicked()
        {
            try
            {
                // A name that is not in KeyLayouts throws KeyNotFoundException, and the catch
                // turns that, like any reader error, into the failure alert.
                rfidModel.rfidReader.Config.SetKeylayoutType(KeyLayouts[SelectedUTrigger], KeyLayouts[SelectedLTrigger]);
                Alert(string.Format("Upper trigger set to {0}, lower trigger set to {1}", SelectedUTrigger, SelectedLTrigger));
            }
            catch (Exception e)
            {
                Alert("Trigger mapping failed: " + e.Message);
            }
        }
    }
}
