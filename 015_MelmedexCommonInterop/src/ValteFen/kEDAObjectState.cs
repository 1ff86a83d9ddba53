/*
 * Object states from kEDAUndefined at zero, the default, up to kEDABadPSDFit at five.
 */
namespace Melmedex.Common.Interop.ValteFen;


public enum kEDAObjectState
{
    kEDAUndefined = 0,
    kEDAUnderdefined = 1,
    kEDADefined = 2,
    kEDAInvalid = 3,
    kEDASuppressed = 4,
    kEDABadPSDFit = 5
}
