using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// The preview images of the KeyShot (formerly HyperShot) materials. The main window fills
    /// KeyShot3DefaultMaterials from the material library it reads: category name, then the
    /// material's raw name, then the category's image strip and the material's tile index in it.
    /// </summary>
    public static class ColorMaterials
    {
        public static readonly Dictionary<string, Dictionary<string, Pair<Image, short>>> KeyShot3DefaultMaterials =
            new Dictionary<string, Dictionary<string, Pair<Image, short>>>();

        /// <summary>
        /// A size by size preview of the material: its tile cut from its category's strip (the tiles
        /// are square, as tall as the strip), or else the material's own default image. False, with
        /// no image, when there is neither.
        /// </summary>
        public static bool TryGetHyperShotMaterialImage(IColorMaterial material, int size, out Image image)
        {
            image = null;
            if (material == null || size <= 0)
                return false;

            Image source = null;
            Rectangle sourceRect = Rectangle.Empty;
            Dictionary<string, Pair<Image, short>> category;
            Pair<Image, short> entry;
            if (material.Category != null && material.RawName != null &&
                KeyShot3DefaultMaterials.TryGetValue(material.Category, out category) &&
                category.TryGetValue(material.RawName, out entry) && entry.First != null)
            {
                int tile = entry.First.Height;
                source = entry.First;
                sourceRect = new Rectangle(entry.Second * tile, 0, tile, tile);
            }
            else if (material.DefaultImage != null)
            {
                source = material.DefaultImage;
                sourceRect = new Rectangle(0, 0, source.Width, source.Height);
            }
            if (source == null)
                return false;

            Bitmap preview = new Bitmap(size, size);
            using (Graphics graphics = Graphics.FromImage(preview))
            {
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(source, new Rectangle(0, 0, size, size), sourceRect, GraphicsUnit.Pixel);
            }
            image = preview;
            return true;
        }
    }
}
