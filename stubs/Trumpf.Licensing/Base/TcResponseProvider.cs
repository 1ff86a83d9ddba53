// Stand-in for Trumpf.Licensing.Base.ChallengeResponse.TcResponseProvider (TRUMPF licence client, no registry serves
// it): the signed response that the licence service gives to a challenge. Without the service there is none: the
// response is empty, and no signature check passes on it.
namespace Trumpf.Licensing.Base.ChallengeResponse
{
    public static class TcResponseProvider
    {
        public static byte[] GetLicenseCheckResponse(byte[] challenge, TcLicenseItem item, bool allocate)
        {
            return new byte[0];
        }
    }
}
