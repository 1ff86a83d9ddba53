// Stand-in for Trumpf.Licensing.LicenseModeManager (the licence-mode setting of the licence client, no registry serves
// it): the mode is 'f' for floating and 's' for subscription licensing. No licence client is configured here, so the
// mode is neither ('\0') and the caller keeps the licensing it was started with.
namespace Trumpf.Licensing.LicenseModeManager
{
    public interface ILicenseMode
    {
        char GetLicenseMode();
    }

    public class LicenseModeManager : ILicenseMode
    {
        public char GetLicenseMode()
        {
            return '\0';
        }
    }
}
