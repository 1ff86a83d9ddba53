/*
 * Data kinds, with kEDAConstant at zero as the default value.
 */
namespace Melmedex.Common.Interop.ValteFen;


public enum kEDDataType
{
    kEDAConstant = 0,
    kEDATable = 1,
    kEDAFunction = 2,
    kEDAConstantTINY = 3,
    kEDAConstantRamped = 4
}
