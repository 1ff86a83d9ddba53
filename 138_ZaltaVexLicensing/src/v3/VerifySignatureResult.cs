/*
 * Signature check outcomes. Invalid is 0, so a default value never reads as Valid.
 */
namespace ZaltaVex.Licensing.v3
{
    internal enum VerifySignatureResult
    {
        DifferentKeys = 1,
        Invalid = 0,
        Valid = 2
    }
}
