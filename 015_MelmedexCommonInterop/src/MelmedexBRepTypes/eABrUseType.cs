/*
 * Cell use states, where OT is zero and the other three are single bits.
 */
namespace Melmedex.Common.Interop.MelmedexBRepTypes
{
    public enum eABrUseType
    {
        kABrCellUseOT = 0,
        kABrCellUseVTEnabled = 1,
        kABrCellUseVTDisabled = 2,
        kABrCellUseVTSuppressed = 4
    }
}
