/*
 * Base of the service classes. CallApiMethod builds the address from the base address, an optional
 * relative place and query parameters, then sends the call with the current bearer token. It
 * retries once with a renewed token after a 401 and throws ApiException on any other failing
 * status. Get, Post and Delete deserialize the JSON answer with JsonHelper.Settings, while
 * CallApiMethodAsStream hands the body on unread.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Newtonsoft.Json;

namespace GoApi.Core
{
    public abstract class DataService
    {
        /// <summary>
        /// One client for the whole process, also used by Authorization's sign-in; every call
        /// blocks on its async methods through .Result.
        /// </summary>
        internal static readonly HttpClient Http = new HttpClient();

        private readonly IAuthorization authorization;
        private readonly Uri baseUri;

        protected DataService(IAuthorization authorization, Uri baseUri)
        {
            this.authorization = authorization;
            this.baseUri = baseUri;
        }

        protected T Get<T>(string place, NameValueCollection parameters = null)
        {
            return Read<T>(CallApiMethod(HttpMethod.Get, place, null, parameters));
        }

        protected T Post<T>(string place, object entity)
        {
            return Read<T>(CallApiMethod(HttpMethod.Post, place, entity, null));
        }

        protected T Delete<T>(string place)
        {
            return Read<T>(CallApiMethod(HttpMethod.Delete, place, null, null));
        }

        protected Stream CallApiMethodAsStream(HttpMethod method, string place, object content, NameValueCollection parameters)
        {
            return CallApiMethod(method, place, content, parameters).Content.ReadAsStreamAsync().Result;
        }

        protected HttpResponseMessage CallApiMethod(HttpMethod method, string place, object content, NameValueCollection parameters)
        {
            // A place resolves against the base address, which ends in a slash: base
            // journalEntryVoucher/ with place 42 gives journalEntryVoucher/42, and a null place
            // keeps the base address.
            var uri = new UriBuilder(place == null ? baseUri : new Uri(baseUri, place));
            if (parameters != null)
            {
                // Keys with a null value are dropped, so an unset date sends no parameter at all;
                // both key and value are percent-escaped.
                uri.Query = string.Join("&", parameters.AllKeys.Where(key => parameters[key] != null)
                    .Select(key => Uri.EscapeDataString(key) + "=" + Uri.EscapeDataString(parameters[key])));
            }

            var response = Send(method, uri.Uri, content, authorization.GetAccessToken());
            if (response.StatusCode == HttpStatusCode.Unauthorized)
            {
                // The retry happens only once; a second refusal falls through to the status check
                // below and throws.
                response = Send(method, uri.Uri, content, authorization.RenewAccessToken());
            }
            if (!response.IsSuccessStatusCode)
            {
                throw new ApiException($"{(int)response.StatusCode} {response.StatusCode}: {response.Content.ReadAsStringAsync().Result}");
            }
            return response;
        }

        private static HttpResponseMessage Send(HttpMethod method, Uri uri, object content, string accessToken)
        {
            var request = new HttpRequestMessage(method, uri);
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);
            if (content != null)
            {
                request.Content = new StringContent(JsonConvert.SerializeObject(content, JsonHelper.Settings), Encoding.UTF8, "application/json");
            }
            return Http.SendAsync(request).Result;
        }

        private static T Read<T>(HttpResponseMessage response)
        {
            // An empty or null-literal body gives the default of T, so Delete<ApiResult> would
            // then fail when reading Success.
            return JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync().Result, JsonHelper.Settings);
        }
    }
}
