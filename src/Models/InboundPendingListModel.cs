/*
 * Defines the Newtonsoft.Json contracts for a pending inbound delivery list and for the reply to
 * submitting it, nested inside one container class. Each property reads and writes the JSON key
 * named in its JsonProperty attribute. InboundPendingListResult groups item rows under a delivery
 * number and an outbound number. It derives from BaseViewModel so that changing IsExpander calls
 * SetPropertyChanged with the property name. Both response types carry ERROR and SUCCESS strings
 * beside their results.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RenvoRia.Models
{
    public class InboundPendingListModel
    {
        public class InboundPendingModel
        {
            [JsonProperty("ArticleNumber")]
            public string ArticleNumber { get; set; }

            [JsonProperty("GlobalTradeItemNumber")]
            public string GlobalTradeItemNumber { get; set; }

            [JsonProperty("DeliveryItem")]
            public string DeliveryItem { get; set; }

            [JsonProperty("ActualQuantityDelivered")]
            public int ActualQuantityDelivered { get; set; }

            [JsonProperty("ScannedQTY")]
            public int ScannedQTY { get; set; }

            [JsonProperty("IsDelTag")]
            public bool IsDelTag { get; set; }

            [JsonProperty("InvalidGTINNumberCLR")]
            public Xamarin.Forms.Color InvalidGTINNumberCLR { get; set; }

            [JsonProperty("IsInvalidCount")]
            public bool IsInvalidCount { get; set; }
        }

        public class InboundPendingListResult: BaseViewModel
        {
            [JsonProperty("DeliveryNumber")]
            public string DeliveryNumber { get; set; }

            [JsonProperty("OutboundNumber")]
            public string OutboundNumber { get; set; }

            [JsonProperty("ItemList")]
            public List<InboundPendingModel> ItemList { get; set; }

            /// <summary>
            /// IsExpander reads true until its setter is first called.
            /// </summary>
            bool _isExpander = true;
            public bool IsExpander
            {
                get
                {
                    return _isExpander;
                }
                set
                {
                    _isExpander = value;
                    // The setter calls SetPropertyChanged on every assignment, even when the value
                    // is unchanged.
                    SetPropertyChanged("IsExpander");
                }
            }
        }

        public class ResponseInboundPendingList
        {
            [JsonProperty("results")]
            public List<InboundPendingListResult> results { get; set; }

            [JsonProperty("ERROR")]
            public string ERROR { get; set; }
            [JsonProperty("SUCCESS")]
            public string SUCCESS { get; set; }
        }

        /// <summary>
        /// The submit reply returns a flat list of item rows, not results grouped by delivery.
        /// </summary>
        public class ResponseSubmitInboundPendingList
        {
            [JsonProperty("results")]
            public List<InboundPendingModel> Results { get; set; }

            [JsonProperty("ERROR")]
            public string ERROR { get; set; }

            [JsonProperty("SUCCESS")]
            public string SUCCESS { get; set; }
        }
    }

}
