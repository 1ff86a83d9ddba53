// Stand-in for LicenseSpring.Configuration (the LicenseSpring client's settings, no registry serves it): the keys,
// product and application it is made with, kept as given.
namespace LicenseSpring
{
    public class Configuration
    {
        public Configuration(string apiKey, string sharedKey, string productCode, string appName, string appVersion, ExtendedOptions extendedOptions)
        {
            ApiKey = apiKey;
            SharedKey = sharedKey;
            ProductCode = productCode;
            AppName = appName;
            AppVersion = appVersion;
            ExtendedOptions = extendedOptions;
        }

        public string ApiKey { get; private set; }

        public string SharedKey { get; private set; }

        public string ProductCode { get; private set; }

        public string AppName { get; private set; }

        public string AppVersion { get; private set; }

        public ExtendedOptions ExtendedOptions { get; private set; }
    }
}
