/*
 * Wraps the handheld's RFID reader, connecting the first reader found when the model is built. A
 * trigger press starts inventory only while some view model owns the reader, and any other trigger
 * event stops it. Tags read are handed on the main thread to the owner at the time they arrived.
 * It also turns SGTIN-96 EPCs into GTIN-14 strings.
 */
using System.Linq;
using Com.Zebra.Rfid.Api3;
using Xamarin.Forms;

namespace RenvoRia.Models
{
    /// <summary>
    /// The handheld's reader: connected once, its trigger runs inventory for the view model that holds
    /// it (Owner), and its reads are handed to that view model on the main thread.
    /// </summary>
    public class RfidModel : IRfidEventsListener
    {
        public RFIDReader rfidReader;
        public BaseViewModel Owner;

        static readonly int[] CompanyPrefixBits = { 40, 37, 34, 30, 27, 24, 20 };

        public RfidModel()
        {
            rfidReader = new Readers(null, ENUM_TRANSPORT.ServiceSerial).AvailableRFIDReaderList.First().RFIDReader;
            rfidReader.Connect();
            rfidReader.Events.AddEventsListener(this);
            rfidReader.Events.SetHandheldEvent(true);
            rfidReader.Events.SetTagReadEvent(true);
        }

        public void EventReadNotify(RfidReadEvents e)
        {
            var tags = rfidReader.Actions.GetReadTags(100);
            // Read once, so the tags go to the owner of this moment even if Owner changes before
            // the main thread runs them.
            var owner = Owner;
            if (tags != null && owner != null)
                Device.BeginInvokeOnMainThread(() => { foreach (var tag in tags) owner.TagRead(tag); });
        }

        public void EventStatusNotify(RfidStatusEvents rfidStatusEvents)
        {
            var data = rfidStatusEvents.StatusEventData;
            if (data.StatusEventType != STATUS_EVENT_TYPE.HandheldTriggerEvent) return;
            if (data.HandheldTriggerEventData.HandheldEvent == HANDHELD_TRIGGER_EVENT_TYPE.HandheldTriggerPressed)
            {
                if (Owner != null)
                    rfidReader.Actions.Inventory.Perform();
            }
            else
                rfidReader.Actions.Inventory.Stop();
        }

        /// <summary>
        /// The GTIN-14 of an SGTIN-96 EPC (GS1 EPC Tag Data Standard), or null for any other tag.
        /// </summary>
        public static string GTINFromSGTIN96(string epc)
        {
            if (epc == null || epc.Length != 24 || !ulong.TryParse(epc.Substring(0, 16), System.Globalization.NumberStyles.HexNumber, null, out var high)
                || !uint.TryParse(epc.Substring(16), System.Globalization.NumberStyles.HexNumber, null, out _))
                return null;
            int partition = (int)(high >> 50) & 7;
            if (high >> 56 != 0x30 || partition > 6) return null;
            // For example, partition 5 gives a 24-bit company prefix and 20 bits of item
            // reference, padded to 7 and 6 digits.
            int itemBits = 44 - CompanyPrefixBits[partition];
            // Bits 49 to 6 of the first 64 bits hold company prefix and item reference together.
            ulong both = (high >> 6) & ((1UL << 44) - 1);
            string company = (both >> itemBits).ToString().PadLeft(12 - partition, '0');
            string item = (both & ((1UL << itemBits) - 1)).ToString().PadLeft(partition + 1, '0');
            // PadLeft never shortens, so a value with more digits than its field allows is
            // rejected here.
            if (company.Length != 12 - partition || item.Length != partition + 1) return null;
            string digits = item.Substring(0, 1) + company + item.Substring(1);
            // Weights run 3,1,3,… from the left of the 13 digits. A sum of 57 gives check digit
            // (10-7)%10 = 3, and a sum of 60 gives 0.
            int sum = digits.Select((c, i) => (c - '0') * (i % 2 == 0 ? 3 : 1)).Sum();
            return digits + (10 - sum % 10) % 10;
        }
    }
}
