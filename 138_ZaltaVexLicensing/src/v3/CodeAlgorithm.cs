/*
 * Numbers the code algorithms 0 to 9. Unknown is an alias of NotSet (0), so the two always compare
 * equal.
 */
namespace ZaltaVex.Licensing.v3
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
        Simple = 7,
        Unknown = NotSet
    }
}
