/*
 * Two integer codes, 1 and 2, that do not start at zero.
 */
namespace Melmedex.Common.Interop.Gfx;

public enum LabelsIntInfo
{
    eLabelsIntInfo_UserType = 1,
    eLabelsIntInfo_ShowAlways = 2
}
