// Stand-in for LicenseSpring.ILicense (a licence the LicenseSpring client found, no registry serves it). The stand-in
// manager never finds one.
namespace LicenseSpring
{
    public interface ILicense
    {
        LicenseId Id();
    }
}
