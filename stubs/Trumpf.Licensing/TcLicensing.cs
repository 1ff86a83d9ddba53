// Stand-in for Trumpf.Licensing.TcLicensing (the TRUMPF licence service's client, no registry serves it). No licence
// service answers here: a check or an allocation gets no result, which the caller takes as a refusal, and nothing is
// ever held, so there is nothing to release.
using Trumpf.Licensing.Base;
using Trumpf.Licensing.Base.Results;

namespace Trumpf.Licensing
{
    public class TcLicensing
    {
        public static TcLicensingCheckResult CheckLicense(byte[] challenge, TcLicenseItem item, TcLicenseItem demoItem, bool allowDemo, string user)
        {
            return null;
        }

        public static TcLicensingAllocateResult AllocateLicense(byte[] challenge, TcLicenseItem item, TcLicenseItem demoItem, bool allowDemo, string user)
        {
            return null;
        }

        public static TcLicensingReleaseResult ReleaseLicense(uint handleId)
        {
            return null;
        }

        public static void ReleaseAllHandles()
        {
        }
    }
}
