/*
 * Keys, optional token store and host that Authorization signs in with.
 */
using GoApi.Global;

namespace GoApi.Core
{
    public class AuthorizationSettings
    {
        public string ApplicationKey { get; set; }

        public string ClientKey { get; set; }

        public BasicTokenStore TokenStore { get; set; }

        public Settings.Host EndPointHost { get; set; }
    }
}
