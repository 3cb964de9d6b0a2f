/*
 * Declares the Newtonsoft.Json contracts for stock take data. StockTakeListModel holds per-item
 * rows with a storage location, GTIN, an SOHQuantity and a scanned quantity. StockTakeListResult
 * groups those rows per store code and adds a completion flag. ResponseStockTakeListModel wraps
 * the results with ERROR, SUCCESS and a file name, while ResponseStockTakeFilenameModel carries an
 * untyped results list. None of these classes raise change notifications.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Xamarin.Forms;
namespace RenvoRia.Models
{
    public class StockTakeModel
    {
        public class StockTakeListModel 
        {
            [JsonProperty("StorageLocation")]
            public string StorageLocation { get; set; }

            [JsonProperty("GlobalTradeItemNumber")]
            public string GlobalTradeItemNumber { get; set; }

            [JsonProperty("StyleWhereASNID")]
            public string StyleWhereASNID { get; set; }

            [JsonProperty("SOHQuantity")]
            public int SOHQuantity { get; set; }

            [JsonProperty("ScannedQTY")]
            public int ScannedQTY { get; set; }

            [JsonProperty("IsDelTag")]
            public bool IsDelTag { get; set; }

            /// <summary>
            /// The colour here is System.Drawing.Color, a different type from the
            /// Xamarin.Forms.Color on the inbound item model.
            /// </summary>
            [JsonProperty("InvalidGTINNumberCLR")]
            public System.Drawing.Color InvalidGTINNumberCLR { get; set; }
        }

        public class StockTakeListResult 
        {
            [JsonProperty("StoreCode")]
            public string StoreCode { get; set; }

            [JsonProperty("IsCompleted")]
            public bool IsCompleted { get; set; }

            [JsonProperty("ItemList")]
            public List<StockTakeListModel> ItemList { get; set; }
        }

        public class ResponseStockTakeListModel
        {
            [JsonProperty("results")]
            public List<StockTakeListResult> Results { get; set; }

            [JsonProperty("ERROR")]
            public string ERROR { get; set; }

            [JsonProperty("SUCCESS")]
            public string SUCCESS { get; set; }

            /// <summary>
            /// This key is read as "fileName", in lower camel case, unlike the upper-case ERROR and
            /// SUCCESS keys beside it.
            /// </summary>
            [JsonProperty("fileName")]
            public string FileName { get; set; }
        }

        public class ResponseStockTakeFilenameModel
        {
            /// <summary>
            /// Because Results is typed as List&lt;Object&gt;, Newtonsoft.Json fills it with
            /// JObject instances for JSON objects, not with typed models.
            /// </summary>
            [JsonProperty("results")]
            public List<Object> Results { get; set; }

            [JsonProperty("ERROR")]
            public string ERROR { get; set; }

            [JsonProperty("SUCCESS")]
            public string SUCCESS { get; set; }
        }
    }
}
