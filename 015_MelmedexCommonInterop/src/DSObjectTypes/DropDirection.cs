/*
 * Lists six axis directions; each positive one is even, with its negative at the next value.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DropDirection
    {
        PositiveX = 0,
        NegativeX = 1,
        PositiveY = 2,
        NegativeY = 3,
        PositiveZ = 4,
        NegativeZ = 5,
    }
}
