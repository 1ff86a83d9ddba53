// Stand-in for Trumpf.Licensing.Base.Results.TcLicensingCheckResult (TRUMPF licence client, no registry serves it): the
// licence service's answer to a check. The stand-in service never answers, so none is made.
namespace Trumpf.Licensing.Base.Results
{
    public class TcLicensingCheckResult
    {
        public byte[] Response { get; }
    }
}
