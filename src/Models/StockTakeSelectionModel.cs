/*
 * Maps the JSON reply that holds three string lists under one results object, keyed Gender,
 * Category and Brands, with ERROR and SUCCESS strings beside it.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RenvoRia.Models
{
    public class StockTakeSelectionModel
    {
        public class ResponseStockTakeSelectionListModel
        {
            [JsonProperty("Gender")]
            public List<string> Gender { get; set; }
            [JsonProperty("Category")]
            public List<string> Category { get; set; }
            [JsonProperty("Brands")]
            public List<string> Brands { get; set; }
        }

        public class ResponseStockTakeResultModel
        {
            /// <summary>
            /// Unlike the other responses in these models, results here is a single object rather
            /// than a list.
            /// </summary>
            [JsonProperty("results")]
            public ResponseStockTakeSelectionListModel Results { get; set; }

            [JsonProperty("ERROR")]
            public string ERROR { get; set; }

            [JsonProperty("SUCCESS")]
            public string SUCCESS { get; set; }
        }
    }
}
