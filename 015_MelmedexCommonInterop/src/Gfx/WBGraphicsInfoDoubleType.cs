namespace Melmedex.Common.Interop.Gfx;

/// <summary>
/// Codes 0 and 2 to 5; value 1 has no member.
/// </summary>
public enum WBGraphicsInfoDoubleType
{
    enumWBFontMagnificationFactor,
    enumWBCloseVerticeTol = 2,
    enumWBCloseVerticeCustomTol,
    enumWBCloseVerticeTolBase,
    enumWBRotateAngleInDegrees
}
