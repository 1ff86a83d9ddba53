/*
 * Three border styles numbered 0 to 2, with None as the default zero value.
 */
namespace Melmedex.Common.Interop.Gfx
{
    public enum DSGfxExportViewportsBorderStyle
    {
        eDSGfxExportViewportsBorderStyle_None = 0,
        eDSGfxExportViewportsBorderStyle_Interior = 1,
        eDSGfxExportViewportsBorderStyle_Exterior = 2,
    }
}
