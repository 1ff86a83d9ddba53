/*
 * Unknown is -1, so default(eABrCellStatus) is Active (0), not Unknown.
 */
namespace Melmedex.Common.Interop.MelmedexBRepTypes;

public enum eABrCellStatus
{
    kABrCellUnknown = -1,
    kABrCellActive = 0,
    kABrCellDisabled = 1,
    kABrCellSuppressed = 2,
}
