/*
 * Same numbering as v3's CodeAlgorithm, 0 to 9, but without the Unknown alias for NotSet.
 */
namespace ZaltaVex.Licensing.v4
{
    internal enum CodeAlgorithm
    {
        ActivationCode = 6,
        Advanced = 9,
        Basic = 8,
        Custom1 = 1,
        Custom2 = 2,
        Custom3 = 3,
        Custom4 = 4,
        NotSet = 0,
        SerialNumber = 5,
        Simple = 7
    }
}
