/*
 * Newtonsoft.Json shapes of the login reply: one user's details under "results", beside ERROR and
 * SUCCESS strings.
 */
using Newtonsoft.Json;

namespace RenvoRia.Models
{
    public class LoginPageModel
    {
        public class LoginDetails
        {
            /// <summary>
            /// Each JsonProperty name equals its property name, so renaming a property keeps the
            /// JSON key.
            /// </summary>
            [JsonProperty("UserId")]
            public int UserId { get; set; }

            [JsonProperty("UserName")]
            public string UserName { get; set; }

            [JsonProperty("UserType")]
            public string UserType { get; set; }

            [JsonProperty("StoreCode")]
            public string StoreCode { get; set; }

            [JsonProperty("StoreName")]
            public string StoreName { get; set; }
        }

        public class GetLoginDetailsResponse
        {
            [JsonProperty("results")]
            public LoginDetails Results { get; set; }

            [JsonProperty("ERROR")]
            public string ERROR { get; set; }

            [JsonProperty("SUCCESS")]
            public string SUCCESS { get; set; }
        }
    }
}
