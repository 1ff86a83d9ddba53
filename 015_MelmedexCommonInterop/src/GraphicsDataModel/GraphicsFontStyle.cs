/*
 * Explicit values 0 to 3; BoldItalic, 3, equals Bold|Italic, 1|2.
 */
namespace Melmedex.Common.Interop.GraphicsDataModel;

public enum GraphicsFontStyle
{
    enumGraphicsFontStyleRegular = 0,
    enumGraphicsFontStyleBold = 1,
    enumGraphicsFontStyleItalic = 2,
    enumGraphicsFontStyleBoldItalic = 3
}
