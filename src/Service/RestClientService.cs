/*
 * Sends every request through one shared HttpClient whose own timeout is off, so each call sets
 * its limit with a cancellation token. JSON posts and SAP gets get 100 seconds, and
 * ExecutePostRequestSTAsync gets the caller's minutes. Non-success statuses, timeouts and thrown
 * errors all return null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace RenvoRia.Service
{
    /// <summary>
    /// HTTP calls of RestService: each gives the reply body, or null when the call fails.
    /// </summary>
    public static class RestClientService
    {
        /// <summary>
        /// One client cannot hold a different timeout per request, hence the infinite setting and
        /// per-call tokens.
        /// </summary>
        static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

        public static Task<string> ExecutePostRequestAsync(string url, string body) => ExecutePostRequestAsync(url, body, null);

        public static Task<string> ExecutePostRequestAsync(string url, string body, Dictionary<string, string> headers) =>
            SendAsync(new HttpRequestMessage(HttpMethod.Post, url) { Content = new StringContent(body ?? string.Empty, Encoding.UTF8, "application/json") }, headers, TimeSpan.FromSeconds(100));

        public static Task<string> ExecutePostRequestSTAsync(string url, HttpContent content, int timeoutMinutes) =>
            SendAsync(new HttpRequestMessage(HttpMethod.Post, url) { Content = content }, null, TimeSpan.FromMinutes(timeoutMinutes));

        public static Task<string> ExecuteGetRequestAsyncForSAP(string url, Dictionary<string, string> headers) =>
            SendAsync(new HttpRequestMessage(HttpMethod.Get, url), headers, TimeSpan.FromSeconds(100));

        static async Task<string> SendAsync(HttpRequestMessage request, Dictionary<string, string> headers, TimeSpan timeout)
        {
            try
            {
                // Headers go on the request, not on its content, and a name the request headers
                // refuse is skipped.
                foreach (var header in headers ?? new Dictionary<string, string>())
                    request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                using (var cancel = new CancellationTokenSource(timeout))
                using (var response = await client.SendAsync(request, cancel.Token).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode) return null;
                    return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
                // This also catches the cancellation raised when the time limit passes.
                return null;
            }
        }
    }
}
