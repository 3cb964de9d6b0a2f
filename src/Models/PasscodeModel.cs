/*
 * Holds the JSON shape of a passcode reply: an integer under "success" and a message string under
 * "msg".
 */
using Newtonsoft.Json;

namespace RenvoRia.Models
{
    public class PasscodeModel
    {
        public class ResponsePasscodeModel
        {
            [JsonProperty("success")]
            public int Success { get; set; }

            [JsonProperty("msg")]
            public string Msg { get; set; }
        }
    }
}
