// Stand-in for LicenseSpring.LicenseId (the identity of a licence, no registry serves it): its key.
namespace LicenseSpring
{
    public class LicenseId
    {
        public LicenseId(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }
    }
}
