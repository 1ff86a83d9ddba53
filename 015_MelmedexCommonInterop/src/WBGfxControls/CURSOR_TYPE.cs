/*
 * Seven cursor values numbered 1 through 7, so default 0 names none.
 */
namespace Melmedex.Common.Interop.WBGfxControls;

public enum CURSOR_TYPE
{
    ePosXCur = 1,
    ePosYCur,
    ePosZCur,
    eNegXCur,
    eNegYCur,
    eNegZCur,
    eIsoCur
}
