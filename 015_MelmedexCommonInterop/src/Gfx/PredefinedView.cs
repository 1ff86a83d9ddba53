/*
 * Nine implicit codes, from eFront at 0 to eLookAt at 8.
 */
namespace Melmedex.Common.Interop.Gfx;

public enum PredefinedView
{
    eFront,
    eBack,
    eRight,
    eLeft,
    eTop,
    eBottom,
    eIso,
    eFit,
    eLookAt
}
