// Stand-in for LicenseSpring.LicenseManager (the LicenseSpring client, no registry serves it). No licence service
// answers here: no licence is found (CurrentLicense is null), which the caller takes as a refusal, and no version is
// listed for any licence.
namespace LicenseSpring
{
    public class LicenseManager
    {
        private static readonly LicenseManager instance = new LicenseManager();

        private LicenseManager()
        {
        }

        public static LicenseManager GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Keeps the configuration; the caller's second argument (null) is the client's optional licence storage.
        /// </summary>
        public void Initialize(Configuration configuration, object licenseStorage)
        {
            Configuration = configuration;
        }

        public Configuration Configuration { get; private set; }

        public ILicense CurrentLicense()
        {
            return null;
        }

        public string[] GetAllVersions(LicenseId licenseId)
        {
            return new string[0];
        }
    }
}
