/*
 * Client for the store backend and an SAP OData endpoint. Each call fills a relative route
 * template from ServiceConfiguration with its arguments, prefixes the base URL, and sends a POST
 * through RestClientService with a JSON body or an empty one. The JSON reply is then deserialized
 * with Newtonsoft. Failures do not propagate: a caught exception or a null reply leaves the result
 * null, so callers must null-check. SubmitStockTakeList alone retries and serializes with
 * System.Text.Json, and the SAP stock query alone uses GET with an API-key header.
 */
using System.Threading.Tasks;
using static RenvoRia.Models.InboundPendingListModel;
using Xamarin.Forms;
using System;
using Newtonsoft.Json;
using static RenvoRia.Models.OutBoundStockModel;
using static RenvoRia.Models.StockTakeModel;
using RenvoRia.Models;
using Rg.Plugins.Popup.Services;
using RenvoRia.Views.Popups;
using RenvoRia.Helper;
using RenvoRia.Helper.Base;
using System.IO;
using System.Net.Http;
using static RenvoRia.Models.LoginPageModel;

using static RenvoRia.Models.Static.GTINPatternModel;
using static RenvoRia.Models.PasscodeModel;
using System.Collections.Generic;
using static RenvoRia.Models.StockTakeSelectionModel;
namespace RenvoRia.Service
{
    public class RestService : ServiceConfiguration
    {
        private const bool USE_PRODUCTION = true;
        private const string API_KEY_PROD = "YOUR_PROD_API_KEY";
        private const string API_KEY_TEST = "YOUR_TEST_API_KEY";
        /// <summary>
        /// Username and device type are escaped into the query string, with null sent as an empty
        /// value. The password travels only in the JSON body as a single password property.
        /// </summary>
        public async Task<GetLoginDetailsResponse> Login(string username, string password, string deviceType)
        {
            GetLoginDetailsResponse Modelresult = null;
            try
            {
                var subUrl = string.Format(postLoginURL, Uri.EscapeDataString(username ?? string.Empty), Uri.EscapeDataString(deviceType ?? string.Empty));
                var loginURL = URL + subUrl;

                string Jsonstr = JsonConvert.SerializeObject(new { password });
                var result = await RestClientService.ExecutePostRequestAsync(loginURL, Jsonstr).ConfigureAwait(false);

                if (result != null)
                {
                    Modelresult = JsonConvert.DeserializeObject<GetLoginDetailsResponse>(result);
                }
            }
            catch (Exception ex)
            {
            }

            return Modelresult;
        }
        /// <summary>
        /// This read is sent as an empty-body POST. storeCode is inserted into the query as given,
        /// so it must already be URL-safe.
        /// </summary>
        public async Task<ResponseInboundPendingList> GetInboundPendingList(string storeCode)
        {
            ResponseInboundPendingList Modelresult = null;
            try
            {
                var subUrl = string.Format(getInboundPendingListURL, storeCode);
                var inboundURL = URL + subUrl;

                var result = await RestClientService.ExecutePostRequestAsync(inboundURL, "").ConfigureAwait(false);

                if (result != null)
                {
                    Modelresult = JsonConvert.DeserializeObject<ResponseInboundPendingList>(result);
                }
            }
            catch (Exception ex)
            {

            }

            return Modelresult;
        }

        /// <summary>
        /// The whole pending-list result is serialized as the request body, and userID goes in the
        /// query.
        /// </summary>
        public async Task<ResponseSubmitInboundPendingList> SubmitInboundList(string userID, InboundPendingListResult listModel)
        {
            ResponseSubmitInboundPendingList Modelresult = null;
            try
            {
                var subUrl = string.Format(postInboundSubmitListURL, userID);
                var inboundURL = URL + subUrl;

                string Jsonstr = JsonConvert.SerializeObject(listModel);
                var result = await RestClientService.ExecutePostRequestAsync(inboundURL, Jsonstr).ConfigureAwait(false);

                if (result != null)
                {
                    Modelresult = JsonConvert.DeserializeObject<ResponseSubmitInboundPendingList>(result);
                }
            }
            catch (Exception ex)
            {

            }

            return Modelresult;
        }
        /// <summary>
        /// Uses the stores exceptList route with the given store code; null means the call threw or
        /// returned nothing.
        /// </summary>
        public async Task<ResponseOutBoundStockListModel> GetOutboundList(string storeCode)
        {
            ResponseOutBoundStockListModel Modelresult = null;
            try
            {
                var subUrl = string.Format(getOutboundListURL, storeCode);
                var storeListURL = URL + subUrl;

                var result = await RestClientService.ExecutePostRequestAsync(storeListURL, "").ConfigureAwait(false);

                if (result != null)
                {
                    Modelresult = JsonConvert.DeserializeObject<ResponseOutBoundStockListModel>(result);
                }
            }
            catch (Exception ex)
            {

            }

            return Modelresult;
        }


        /// <summary>
        /// Fills six template slots in order: from and to store codes, user, transfer type, id, and
        /// locationId, which the server receives as toStoreLocation.
        /// </summary>
        public async Task<ResponseSubmitOutBoundListModel> SubmitSOHOutboundPreviewList(string fromStoreCode, string toStoreCode, string userID, string transferType, int id, int locationId, OutboundPendingListResult listModel)
        {
            ResponseSubmitOutBoundListModel Modelresult = null;
            try
            {
                var subUrl = string.Format(postOutboundSubmitListURL, fromStoreCode, toStoreCode, userID, transferType, id,locationId);
                var outboundURL = URL + subUrl;

                string Jsonstr = JsonConvert.SerializeObject(listModel);
                var result = await RestClientService.ExecutePostRequestAsync(outboundURL, Jsonstr).ConfigureAwait(false);

                if (result != null)
                {
                    Modelresult = JsonConvert.DeserializeObject<ResponseSubmitOutBoundListModel>(result);
                }
            }
            catch (Exception ex)
            {

            }

            return Modelresult;
        }

        /// <summary>
        /// Same submit route and body shape as SubmitSOHOutboundPreviewList, but with only five
        /// slots and no destination location.
        /// </summary>
        public async Task<ResponseSubmitOutBoundListModel> SubmitOutboundList(string fromStoreCode, string toStoreCode, string userID, string transferType, int id, OutboundPendingListResult listModel)
        {
            ResponseSubmitOutBoundListModel Modelresult = null;
            try
            {
                var subUrl = string.Format(postOutboundConsolidatedSTSubmitListURL, fromStoreCode, toStoreCode, userID, transferType,id);
                var outboundURL = URL + subUrl;

                 string Jsonstr = JsonConvert.SerializeObject(listModel);
                var result = await RestClientService.ExecutePostRequestAsync(outboundURL, Jsonstr).ConfigureAwait(false);

                if (result != null)
                {
                    Modelresult = JsonConvert.DeserializeObject<ResponseSubmitOutBoundListModel>(result);
                }
            }
            catch (Exception ex)
            {

            }

            return Modelresult;
        }
        /// <summary>
        /// Reads pending outbound transfers for the store from the outbound pending route.
        /// </summary>
        public async Task<ResponseforPendingOutBoundStockListModel> GetPendingConsolidatedOutboundList(string storeCode)
        {
            ResponseforPendingOutBoundStockListModel Modelresult = null;
            try
            {
                var subUrl = string.Format(getOutboundPendingListURL, storeCode);
                var outboundURL = URL + subUrl;

                var result = await RestClientService.ExecutePostRequestAsync(outboundURL, "").ConfigureAwait(false);

                if (result != null)
                {
                    Modelresult = JsonConvert.DeserializeObject<ResponseforPendingOutBoundStockListModel>(result);
                }
            }
            catch (Exception ex)
            {

            }

            return Modelresult;
        }
        /// <summary>
        /// Category, brand and gender are escaped, with null sent as an empty value, so free text
        /// containing spaces or ampersands survives. storeCode goes in as given.
        /// </summary>
        public async Task<ResponseStockTakeListModel> GetSOHPendingList(string storeCode, string category, string brand, string gender)
        {
            ResponseStockTakeListModel Modelresult = null;
            try
            {
                var subUrl = string.Format(getStockTakePendingListURL, storeCode, Uri.EscapeDataString(category ?? string.Empty), Uri.EscapeDataString(brand ?? string.Empty), Uri.EscapeDataString(gender ?? string.Empty));
                var stockTakeURL = URL + subUrl;

                var result = await RestClientService.ExecutePostRequestAsync(stockTakeURL, "").ConfigureAwait(false);

                if (result != null)
                {
                    Modelresult = JsonConvert.DeserializeObject<ResponseStockTakeListModel>(result);
                }
            }
            catch (Exception ex)
            {

            }

            return Modelresult;
        }





        /// <summary>
        /// Makes up to three attempts. Success requires SUCCESS to be exactly "Successfully
        /// Submitted"; any other reply retries at once with no delay. An exception waits before the
        /// next attempt, and an exception on the third attempt returns an error model carrying its
        /// message. Otherwise the most recent deserialized reply is returned, and it may be null or
        /// unsuccessful.
        /// </summary>
        public async Task<ResponseStockTakeListModel> SubmitStockTakeList(string userID, StockTakeListResult listModel)
        {
            const int maxRetries = 3;
            int retryCount = 0;
            ResponseStockTakeListModel responseModel = null;

            while (retryCount < maxRetries)
            {
                try
                {
                    var subUrl = string.Format(postSubmitStockTakeListURL, userID);
                    var resource = $"{URL}{subUrl}";

                    // A fresh stream is built on each attempt because the using blocks dispose it
                    // after every send.
                    using (var stream = new MemoryStream())
                    {
                        using (var jsonWriter = new System.Text.Json.Utf8JsonWriter(stream))
                        {
                            // Disposing the writer flushes it, so all bytes are in the stream
                            // before it is rewound.
                            System.Text.Json.JsonSerializer.Serialize(jsonWriter, listModel);
                        }

                        // Rewinding is required; left at the end, StreamContent would send an
                        // empty body.
                        stream.Position = 0;
                        using (var content = new StreamContent(stream))
                        {
                            content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

                            var result = await RestClientService.ExecutePostRequestSTAsync(resource, content, 5).ConfigureAwait(false);

                            if (result != null)
                            {
                                responseModel = JsonConvert.DeserializeObject<ResponseStockTakeListModel>(result);

                                // The comparison is exact text, so a message that differs in any
                                // character counts as failure and is retried.
                                if (responseModel != null && responseModel.SUCCESS == "Successfully Submitted")
                                {
                                    return responseModel; // Success, return immediately
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs the 1-based attempt number with the exception message.
                    Console.WriteLine($"Attempt {retryCount + 1} failed: {ex.Message}");

                    // retryCount is zero-based, so this fires on the third attempt, index 2.
                    if (retryCount == maxRetries - 1) // Last retry failed
                    {
                        return new ResponseStockTakeListModel
                        {
                            SUCCESS = null,
                            ERROR = $"Failed after {maxRetries} attempts: {ex.Message}"
                        };
                    }

                    // The delay grows linearly: 1000 ms after attempt 1 and 2000 ms after attempt
                    // 2.
                    await Task.Delay(1000 * (retryCount + 1)); // Linear backoff
                }

                // Reached after a non-success reply or a non-final exception, and moves on to the
                // next attempt.
                retryCount++;
            }

            return responseModel; 
        }





        /// <summary>
        /// Posts the file name to the soh mail route. The name is inserted as given, so names
        /// containing spaces or ampersands must be escaped by the caller.
        /// </summary>
        public async Task<ResponseStockTakeFilenameModel> SubmitStockTakeFile(string filename)
        {
            ResponseStockTakeFilenameModel Modelresult = null;
            try
            {
                var subUrl = string.Format(postSubmitStockTakeFileURL, filename);
                var stockTakeFileURL = URL + subUrl;

                var result = await RestClientService.ExecutePostRequestAsync(stockTakeFileURL, "").ConfigureAwait(false);

                if (result != null)
                {
                    Modelresult = JsonConvert.DeserializeObject<ResponseStockTakeFilenameModel>(result);
                }
            }
            catch (Exception ex)
            {

            }

            return Modelresult;
        }

        /// <summary>
        /// The GTIN pattern route has no placeholders, so the template is appended without
        /// formatting.
        /// </summary>
        public async Task<GTINPatternResponse> GTINPatternPOST()
        {
            GTINPatternResponse Modelresult = null;
            try
            {
                var gtinListURL = URL + postGTINPatternListURL;

                var result = await RestClientService.ExecutePostRequestAsync(gtinListURL, "").ConfigureAwait(false);

                if (result != null)
                {
                    Modelresult = JsonConvert.DeserializeObject<GTINPatternResponse>(result);
                }
            }
            catch (Exception ex)
            {

            }

            return Modelresult;
        }

        /// <summary>
        /// The passcode goes into the query string. Null means the call threw or returned nothing;
        /// any verdict is carried in the deserialized model.
        /// </summary>
        public async Task<ResponsePasscodeModel> PasscodePOST(string passcode)
        {
            ResponsePasscodeModel Modelresult = null;
            try
            {
                var subUrl = string.Format(postPasscodeURL, passcode);
                var passcodeURL = URL + subUrl;
                var result = await RestClientService.ExecutePostRequestAsync(passcodeURL, "").ConfigureAwait(false);

                if (result != null)
                {
                    Modelresult = JsonConvert.DeserializeObject<ResponsePasscodeModel>(result);
                }
            }
            catch (Exception ex)
            {

            }

            return Modelresult;
        }
        /// <summary>
        /// Returns the API_KEY_PROD constant, which is sent as the x-api-key header on the SAP
        /// request.
        /// </summary>
        private string ApiKey
        {
            get => API_KEY_PROD;
        }

        /// <summary>
        /// Issues a GET to the SAP OData endpoint and deserializes the reply into Root.
        /// </summary>
        public async Task<Root> GetSOHstockTakePendingList(string storeCode, string gtinFilter)
        {
            Root modelResult = null;
            try
            {
                // storeCode is wrapped in single quotes with embedded quotes doubled, so A'B
                // becomes 'A''B', and null becomes ''. gtinFilter is inserted raw inside
                // parentheses, so it must already be a valid OData boolean expression.
                var sohURL = SAPURL + "?$format=json&$filter=Site eq '" + storeCode?.Replace("'", "''") + "' and (" + gtinFilter + ")&sap-language=EN&sap-client=100";

                var headers = new Dictionary<string, string>
                {
                    { "x-api-key", ApiKey }
                };

                var result = await RestClientService.ExecuteGetRequestAsyncForSAP(sohURL, headers).ConfigureAwait(false);

                if (result != null)
                {
                    modelResult = JsonConvert.DeserializeObject<Root>(result);
                }
            }
            catch (Exception ex)
            {

            }

            return modelResult;
        }
   

        /// <summary>
        /// Unlike the other backend calls, this one adds a b-APIKey header through the
        /// three-argument ExecutePostRequestAsync overload.
        /// </summary>
        public async Task<ResponseStockTakeResultModel> StockTakeSelectionList(string storeCode)
        {
            ResponseStockTakeResultModel Modelresult = null;
            try
            {
                var subUrl = string.Format(postStockTakeSelectionListURL, storeCode);
                var selectionURL = URL + subUrl;
                var headers = new Dictionary<string, string>
                {
                    { "b-APIKey", "YOUR_SELECTION_API_KEY" }
                };

                var result = await RestClientService.ExecutePostRequestAsync(selectionURL, "", headers).ConfigureAwait(false);

                if (result != null)
                {
                    Modelresult = JsonConvert.DeserializeObject<ResponseStockTakeResultModel>(result);
                }
            }
            catch (Exception ex)
            {

            }

            return Modelresult;
        }

    }
}
