/*
 * Plain field holder for licence configuration: a trial switch, web proxy, named serial numbers,
 * server connect timeout and shared folder path.
 */
namespace ZaltaVex.Licensing.v3
{
    using System.Collections.Specialized;
    using System.Net;

    internal sealed class LicenseConfigurationSettings
    {
        public bool DisableTrials;
        public IWebProxy Proxy;
        public NameValueCollection SerialNumbers;
        public int ServerConnectTimeout;
        public string SharedFolder;
    }
}
