/*
 * Obtains and caches the bearer token for API calls. GetAccessToken first adopts a token from the
 * token store, but only one issued for the same client key and base address. It returns that token
 * while it is unexpired and otherwise signs in again through RenewAccessToken. RenewAccessToken
 * posts a client-credentials request, keeps the new token in memory and writes it back to the
 * store, and DataService also calls it directly after a 401.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using GoApi.Global;
using Newtonsoft.Json.Linq;

namespace GoApi.Core
{
    /// <summary>
    /// Signs in to the API with OAuth 2 client credentials and keeps the token in the settings' token store
    /// </summary>
    public class Authorization : IAuthorization
    {
        private readonly AuthorizationSettings settings;
        /// <summary>
        /// The token in use: null until the first successful load or sign-in, and replaced on each
        /// renewal.
        /// </summary>
        private StoredToken token;

        public Authorization(AuthorizationSettings settings)
        {
            this.settings = settings;
        }

        private string EndPoint => settings.EndPointHost.GetEndPoint("").ToString();

        public string GetAccessToken()
        {
            if (token == null)
            {
                var stored = settings.TokenStore?.Read();
                if (stored != null && stored.ClientKey == settings.ClientKey && stored.EndPoint == EndPoint)
                {
                    token = stored;
                }
            }
            // Expiry is compared in UTC, the same clock RenewAccessToken stores it in; a missing
            // or expired token leads to a new sign-in.
            return token != null && token.Expires > DateTime.UtcNow ? token.AccessToken : RenewAccessToken();
        }

        public string RenewAccessToken()
        {
            var request = new HttpRequestMessage(HttpMethod.Post, settings.EndPointHost.GetEndPoint("OAuth/Token"))
            {
                Content = new FormUrlEncodedContent(new[] { new KeyValuePair<string, string>("grant_type", "client_credentials") })
            };
            request.Headers.Authorization = new AuthenticationHeaderValue("Basic",
                Convert.ToBase64String(Encoding.UTF8.GetBytes(settings.ApplicationKey + ":" + settings.ClientKey)));
            var response = DataService.Http.SendAsync(request).Result;
            var body = response.Content.ReadAsStringAsync().Result;
            if (!response.IsSuccessStatusCode)
            {
                throw new ApiException($"Sign-in refused: {(int)response.StatusCode} {response.StatusCode}: {body}");
            }

            var answer = JObject.Parse(body);
            // Expires counts expires_in seconds from now, so 3600 gives one hour after the answer
            // arrived; ClientKey and EndPoint let a later GetAccessToken reject a stored token
            // that belongs to another client or host.
            token = new StoredToken
            {
                AccessToken = (string)answer["access_token"],
                Expires = DateTime.UtcNow.AddSeconds((double)answer["expires_in"]),
                ClientKey = settings.ClientKey,
                EndPoint = EndPoint
            };
            settings.TokenStore?.Write(token);
            return token.AccessToken;
        }
    }
}
