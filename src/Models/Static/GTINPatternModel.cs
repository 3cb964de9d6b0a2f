/*
 * Maps a JSON response that lists GTIN patterns under "results", each with an integer id and a
 * name, and carries ERROR and SUCCESS strings beside the list. The outer class only groups the
 * nested types.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RenvoRia.Models.Static
{
    public class GTINPatternModel
    {
        public class GTINPattern
        {
            [JsonProperty("id")]
            public int Id { get; set; }

            [JsonProperty("name")]
            public string Name { get; set; }
        }

        public class GTINPatternResponse
        {
            [JsonProperty("results")]
            public List<GTINPattern> Results { get; set; }

            [JsonProperty("ERROR")]
            public string ERROR { get; set; }
            [JsonProperty("SUCCESS")]
            public string SUCCESS { get; set; }
        }
    }
}
