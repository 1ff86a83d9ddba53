// Stand-in for LicenseSpring.ExtendedOptions (the LicenseSpring client's further settings, no registry serves it):
// the settings the caller sets, kept as given.
namespace LicenseSpring
{
    public class ExtendedOptions
    {
        public string LicenseFilePath { get; set; }

        public string HardwareID { get; set; }

        public bool CollectNetworkInfo { get; set; }
    }
}
