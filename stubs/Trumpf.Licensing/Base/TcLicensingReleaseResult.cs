// Stand-in for Trumpf.Licensing.Base.Results.TcLicensingReleaseResult (TRUMPF licence client, no registry serves it):
// the licence service's answer to a release. The stand-in service never answers.
namespace Trumpf.Licensing.Base.Results
{
    public class TcLicensingReleaseResult
    {
    }
}
