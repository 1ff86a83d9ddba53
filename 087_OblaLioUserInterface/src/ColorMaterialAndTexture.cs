/*
 * Holds a color material and a texture together as one value; only code in the same assembly can
 * build it or read its two fields.
 */
#pragma warning disable 1591
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public class ColorMaterialAndTexture
    {
        internal IColorMaterial ColorMaterial;
        internal DxWrapper.Texture Texture;
        internal ColorMaterialAndTexture(IColorMaterial colorMaterial, DxWrapper.Texture texture)
        {
            this.ColorMaterial = colorMaterial;
            this.Texture = texture;
        }
    }
}
