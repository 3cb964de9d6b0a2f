// Stand-in for the Zebra RFID reader SDK (Com.Zebra.Rfid.Api3, an Android binding): a plain device
// with one reader that is found and connects. Its field of tags and its handheld trigger are set and
// pressed through StandIn; while inventory runs, the tags in the field are reported as reads.
using System.Collections.Generic;
using System.Linq;

namespace Com.Zebra.Rfid.Api3
{
    public enum ENUM_TRANSPORT { ServiceSerial }
    public enum ENUM_NEW_KEYLAYOUT_TYPE { Rfid, SledScan, TerminalScan, ScanNotify, NoAction }
    public enum STATUS_EVENT_TYPE { HandheldTriggerEvent }
    public enum HANDHELD_TRIGGER_EVENT_TYPE { HandheldTriggerPressed, HandheldTriggerReleased }

    public interface IRfidEventsListener
    {
        void EventReadNotify(RfidReadEvents e);
        void EventStatusNotify(RfidStatusEvents rfidStatusEvents);
    }

    public class RfidReadEvents { }

    public class RfidStatusEvents
    {
        public StatusEventData StatusEventData { get; internal set; }
    }

    public class StatusEventData
    {
        public STATUS_EVENT_TYPE StatusEventType { get; internal set; }
        public HandheldTriggerEventData HandheldTriggerEventData { get; internal set; }
    }

    public class HandheldTriggerEventData
    {
        public HANDHELD_TRIGGER_EVENT_TYPE HandheldEvent { get; internal set; }
    }

    public class TagData
    {
        public string TagID { get; set; }
        public short PeakRSSI { get; set; }
    }

    /// <summary>The device's one reader, its tag field and its trigger.</summary>
    public static class StandIn
    {
        public static readonly RFIDReader Reader = new RFIDReader();
        internal static readonly List<TagData> Field = new List<TagData>();

        public static void PutTag(string epc, short rssi)
        {
            var tag = new TagData { TagID = epc, PeakRSSI = rssi };
            lock (Field) Field.Add(tag);
            if (Reader.Actions.Inventory.Running) Reader.Report(new[] { tag });
        }

        public static void ClearField() { lock (Field) Field.Clear(); }

        public static void Trigger(bool pressed) => Reader.Events.Status(new RfidStatusEvents
        {
            StatusEventData = new StatusEventData
            {
                HandheldTriggerEventData = new HandheldTriggerEventData { HandheldEvent = pressed ? HANDHELD_TRIGGER_EVENT_TYPE.HandheldTriggerPressed : HANDHELD_TRIGGER_EVENT_TYPE.HandheldTriggerReleased }
            }
        });
    }

    public class Readers
    {
        public Readers(object context, ENUM_TRANSPORT transport) { }
        /// <summary>
        /// The constructor ignores its arguments, and the list always holds one device sharing the
        /// single StandIn reader, whereas the SDK searches the given transport and can find none.
        /// </summary>
        public IList<ReaderDevice> AvailableRFIDReaderList => new List<ReaderDevice> { new ReaderDevice() };
    }

    public class ReaderDevice
    {
        public RFIDReader RFIDReader => StandIn.Reader;
    }

    public class RFIDReader
    {
        readonly Queue<TagData> reads = new Queue<TagData>();
        public Events Events { get; } = new Events();
        public Actions Actions { get; }
        public Config Config { get; } = new Config();

        public RFIDReader() { Actions = new Actions(this); }
        /// <summary>
        /// Connect does nothing here, while the SDK's Connect opens the session with the reader.
        /// </summary>
        public void Connect() { }

        internal void Report(IEnumerable<TagData> tags)
        {
            lock (reads) foreach (var t in tags) reads.Enqueue(t);
            if (Events.TagReadEvent) Events.Listeners.ForEach(l => l.EventReadNotify(new RfidReadEvents()));
        }

        internal TagData[] Take(int count)
        {
            lock (reads)
            {
                var list = new List<TagData>();
                while (list.Count < count && reads.Count > 0) list.Add(reads.Dequeue());
                return list.Count == 0 ? null : list.ToArray();
            }
        }
    }

    public class Events
    {
        internal readonly List<IRfidEventsListener> Listeners = new List<IRfidEventsListener>();
        internal bool TagReadEvent, HandheldEvent;
        public void AddEventsListener(IRfidEventsListener listener) => Listeners.Add(listener);
        public void SetTagReadEvent(bool on) => TagReadEvent = on;
        public void SetHandheldEvent(bool on) => HandheldEvent = on;
        internal void Status(RfidStatusEvents e)
        {
            if (HandheldEvent) Listeners.ToList().ForEach(l => l.EventStatusNotify(e));
        }
    }

    public class Actions
    {
        readonly RFIDReader reader;
        public Inventory Inventory { get; }
        internal Actions(RFIDReader reader) { this.reader = reader; Inventory = new Inventory(reader); }
        public TagData[] GetReadTags(int count) => reader.Take(count);
    }

    public class Inventory
    {
        readonly RFIDReader reader;
        internal bool Running;
        internal Inventory(RFIDReader reader) { this.reader = reader; }

        /// <summary>
        /// Perform reports the field once, plus any tag put in later while Running, whereas the
        /// SDK's inventory keeps reading tags in range until stopped.
        /// </summary>
        public void Perform()
        {
            Running = true;
            List<TagData> tags;
            lock (StandIn.Field) tags = StandIn.Field.ToList();
            reader.Report(tags);
        }

        public void Stop() => Running = false;
    }

    public class Config
    {
        public Antennas Antennas { get; } = new Antennas();
        public ENUM_NEW_KEYLAYOUT_TYPE UpperTriggerValue { get; private set; } = ENUM_NEW_KEYLAYOUT_TYPE.Rfid;
        public ENUM_NEW_KEYLAYOUT_TYPE LowerTriggerValue { get; private set; } = ENUM_NEW_KEYLAYOUT_TYPE.Rfid;

        public void SetKeylayoutType(ENUM_NEW_KEYLAYOUT_TYPE upperTrigger, ENUM_NEW_KEYLAYOUT_TYPE lowerTrigger)
        {
            UpperTriggerValue = upperTrigger;
            LowerTriggerValue = lowerTrigger;
        }
    }

    public class Antennas
    {
        int powerIndex = 270;

        /// <summary>
        /// antennaID is ignored, so every antenna shares one power index here, unlike the SDK's
        /// per-antenna RF configuration.
        /// </summary>
        public AntennaRfConfig GetAntennaRfConfig(int antennaID) => new AntennaRfConfig { TransmitPowerIndex = powerIndex };
        public void SetAntennaRfConfig(int antennaID, AntennaRfConfig config) => powerIndex = config.TransmitPowerIndex;

        public class AntennaRfConfig
        {
            public int TransmitPowerIndex { get; set; }
        }
    }
}
