// Stand-in for Trumpf.Licensing.Base.Results.TcLicensingAllocateResult (TRUMPF licence client, no registry serves it):
// the licence service's answer to an allocation, with the handle of the seat. The stand-in service never answers.
namespace Trumpf.Licensing.Base.Results
{
    public class TcLicensingAllocateResult
    {
        public uint HandleId { get; }

        public byte[] Response { get; }
    }
}
