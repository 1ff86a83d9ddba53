/*
 * Four implicit codes, 0 to 3, one for each worksheet field shown.
 */
namespace Melmedex.Common.Interop.Gfx;

public enum WBGraphicsWorksheetType
{
    enumWBDisplayResultFileMat,
    enumWBDisplayResultFileEName,
    enumWBDisplayResultFileEType,
    enumWBDisplayResultFileComponent
}
