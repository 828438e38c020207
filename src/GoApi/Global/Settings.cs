using System;

namespace GoApi.Global
{
    public static class Settings
    {
        public enum Host
        {
            Live,
            Demo
        }

        public static Host Mode { get; set; } = Host.Live;

        /// <summary>
        /// The address of path on the host; the base address of each host is set by the environment variable
        /// GOAPI_LIVE_ENDPOINT or GOAPI_DEMO_ENDPOINT, else it is PowerOffice Go's own
        /// </summary>
        public static Uri GetEndPoint(this Host host, string path)
        {
            var endPoint = host == Host.Demo
                ? Environment.GetEnvironmentVariable("GOAPI_DEMO_ENDPOINT") ?? "https://api-demo.poweroffice.net/"
                : Environment.GetEnvironmentVariable("GOAPI_LIVE_ENDPOINT") ?? "https://api.poweroffice.net/";
            return new Uri(new Uri(endPoint.TrimEnd('/') + "/"), path);
        }
    }
}
