/*
 * Damping input: 0 ratio, 1 constant structural damping coefficient.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSDampingType
    {
        kDAMPING_RATIO = 0,
        kCONST_STRUCTURAL_DAMPING_COEFFICIENT = 1
    }
}
