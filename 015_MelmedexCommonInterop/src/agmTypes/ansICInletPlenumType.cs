/*
 * Inlet plenum shape: 0 Null, then hemisphere, cylinder and box as 1 to 3.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansICInletPlenumType
    {
        Null = 0,
        Hemisphere = 1,
        Cylinder = 2,
        Box = 3
    }
}
