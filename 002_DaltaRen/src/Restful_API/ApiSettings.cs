using System;

namespace DaltaRen.Restful_API
{
    /// <summary>
    /// Where the app's web API lives. The environment variable DALTAREN_API_URL holds its base URL;
    /// it is read on each access, so a change takes effect on the next request.
    /// </summary>
    public static class ApiSettings
    {
        public const string DefaultBaseUrl = "http://127.0.0.1:5080";

        /// <summary>
        /// The base URL without a trailing '/', e.g. http://127.0.0.1:5080; the default when the
        /// variable is unset or blank. Request paths are appended to it: BaseUrl + "/api/...".
        /// </summary>
        public static string BaseUrl
        {
            get
            {
                var url = Environment.GetEnvironmentVariable("DALTAREN_API_URL");
                if (string.IsNullOrWhiteSpace(url))
                {
                    return DefaultBaseUrl;
                }
                return url.Trim().TrimEnd('/');
            }
        }
    }
}
