/*
 * Newtonsoft.Json shapes for outbound transfers: store lists, pending consolidated transfers with
 * their item lines, the submitted lines and the submit reply, and the stock-on-hand reply. Server
 * replies carry their payload under "results" beside ERROR and SUCCESS strings;
 * ConsolidatedSTJobPageViewModel treats a missing SUCCESS as failure. Transfer lines travel both
 * ways, first read from the server and then sent back with the device's counts in ScannedQTY.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RenvoRia.Models
{
    /// <summary>
    /// Container only: the outbound reply and request shapes, and the SAP stock-on-hand reply (Root).
    /// </summary>
    public class OutBoundStockModel
    {
        /// <summary>
        /// One transfer line. ActualQuantityDelivered is the expected count (the stock on hand in the
        /// preview) and ScannedQTY the count read on the device.
        /// </summary>
        public class OutBoundStockListModel
        {
            /// <summary>
            /// Compared after GTIN14 padding, so a 13-digit and a 14-digit form of one number match
            /// the same line.
            /// </summary>
            [JsonProperty("GlobalTradeItemNumber")]
            public string GlobalTradeItemNumber { get; set; }

            [JsonProperty("ActualQuantityDelivered")]
            public int ActualQuantityDelivered { get; set; }

            /// <summary>
            /// Raised by one for each counted tag or accepted barcode, and summed into the page's
            /// total.
            /// </summary>
            [JsonProperty("ScannedQTY")]
            public int ScannedQTY { get; set; }

            /// <summary>
            /// Set true on lines created on the device for a GTIN that matched no line of the
            /// transfer.
            /// </summary>
            [JsonProperty("IsDelTag")]
            public bool IsDelTag { get; set; }

            /// <summary>
            /// Red on those device-created lines; System.Drawing.Color, not the Forms Color.
            /// </summary>
            [JsonProperty("InvalidGTINNumberCLR")]
            public System.Drawing.Color InvalidGTINNumberCLR { get; set; }
        }

        public class OutboundStoreModel
        {
            [JsonProperty("StoreCode")]
            public string StoreCode { get; set; }

            [JsonProperty("StoreName")]
            public string StoreName { get; set; }

            [JsonProperty("LocationId")]
            public int LocationId { get; set; }
        }

        public class ResponseOutBoundStockListModel
        {
            [JsonProperty("results")]
            public List<OutboundStoreModel> Results { get; set; }

            [JsonProperty("ERROR")]
            public string ERROR { get; set; }

            [JsonProperty("SUCCESS")]
            public string SUCCESS { get; set; }
        }

        /// <summary>
        /// A consolidated transfer this store must send to ToStore.
        /// </summary>
        public class PendingOutboundResult
        {
            /// <summary>
            /// Sent back as the transfer's id when its lines are submitted.
            /// </summary>
            [JsonProperty("Id")]
            public int Id { get; set; }

            [JsonProperty("ToStore")]
            public string ToStore { get; set; }

            /// <summary>
            /// The destination code passed to SubmitOutboundList, while ToStore is only carried for
            /// display.
            /// </summary>
            [JsonProperty("ToStoreCode")]
            public string ToStoreCode { get; set; }

            /// <summary>
            /// Passed through unchanged when the transfer is submitted.
            /// </summary>
            [JsonProperty("TransferType")]
            public string TransferType { get; set; }

            /// <summary>
            /// May come back null; the job page replaces null with an empty list before use.
            /// </summary>
            [JsonProperty("ItemList")]
            public List<OutBoundStockListModel> ItemList { get; set; }
        }

        public class ResponseforPendingOutBoundStockListModel
        {
            [JsonProperty("results")]
            public List<PendingOutboundResult> Results { get; set; }

            [JsonProperty("ERROR")]
            public string ERROR { get; set; }

            [JsonProperty("SUCCESS")]
            public string SUCCESS { get; set; }
        }

        /// <summary>
        /// The submitted lines of a transfer.
        /// </summary>
        public class OutboundPendingListResult
        {
            /// <summary>
            /// The request body of the submit: the transfer's lines with their scanned counts.
            /// </summary>
            [JsonProperty("ItemList")]
            public List<OutBoundStockListModel> ItemList { get; set; }
        }

        public class ResponseSubmitOutBoundListModel
        {
            [JsonProperty("ERROR")]
            public string ERROR { get; set; }

            [JsonProperty("SUCCESS")]
            public string SUCCESS { get; set; }
        }

        public class SOHResult
        {
            /// <summary>
            /// One stock-on-hand entry: a site, a GTIN and its quantity there.
            /// </summary>
            [JsonProperty("Site")]
            public string Site { get; set; }

            [JsonProperty("GTIN")]
            public string GTIN { get; set; }

            [JsonProperty("SOH")]
            public int SOH { get; set; }
        }

        public class SOHResults
        {
            /// <summary>
            /// The list sits one level down, inside the "d" object.
            /// </summary>
            [JsonProperty("results")]
            public List<SOHResult> Results { get; set; }
        }

        /// <summary>
        /// The SAP reply: {"d":{"results":[...]}}.
        /// </summary>
        public class Root
        {
            [JsonProperty("d")]
            public SOHResults D { get; set; }
        }
    }
}
