/*
 * Composes and caches hole preview pictures by layering bitmaps: a base picture for the hole type,
 * an optional tapped layer, at most one countersink or counterbore treatment layer and at most one
 * dimension annotation. GetImage builds an ImageKey from the options and returns the cached image
 * when the dictionary has one; otherwise CreateImage composes a new bitmap, which is stored and
 * returned. The helper owns the cached images and disposes them with itself, so callers must not
 * dispose what GetImage returns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class StandardHolePreviewImageHelper : Disposable
    {
        /// <summary>
        /// Only the composed bitmaps held in the cache are disposed; the resource images they were
        /// drawn from are not.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (var img in images.Values)
                    img.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Example: GetImage(Blind, true, false, true, HoleDepth) draws the flat blind base, the
        /// blind tapped layer, the countersunk layer and the hole-depth annotation, then caches the
        /// result under that key.
        /// </summary>
        public Image GetImage(BaseType baseType, bool countersink, bool counterbore, bool tapped, Dimensions dimensions = Dimensions.None)
        {
            var key = CreateImageKey(baseType, countersink, counterbore, tapped);
            key.Dimensions = dimensions;

            Image img;
            if (images.TryGetValue(key, out img))
                return img;

            img = CreateImage(key);
            images[key] = img;
            return img;
        }

        private static ImageKey CreateImageKey(BaseType baseType, bool countersink, bool counterbore, bool tapped)
        {
            return new ImageKey
            {
                Type = baseType,
                Countersink = countersink,
                Counterbore = counterbore,
                Tapped = tapped,
            };
        }

        /// <summary>
        /// Layers are drawn at the origin in a fixed order (base, tap, treatment, dimension), so
        /// each later layer paints over the earlier ones.
        /// </summary>
        private static Image CreateImage(ImageKey key)
        {
            Image baseImage;
            switch (key.Type)
            {
                case BaseType.Through:
                    baseImage = ImageResources.StandardHolePreview_0_Through;
                    break;
                case BaseType.Blind:
                    baseImage = ImageResources.StandardHolePreview_0_Blind_Flat;
                    break;
                case BaseType.DrillPointToShoulder:
                case BaseType.DrillPointToTip:
                    baseImage = ImageResources.StandardHolePreview_0_Blind_Drill;
                    break;
                // A type outside the four listed returns null before any bitmap is allocated.
                default:
                    return null;
            }
            var size = baseImage.Size;
            double hRes = baseImage.HorizontalResolution;
            double vRes = baseImage.VerticalResolution;

            // Drawing onto a new 32-bit premultiplied-alpha bitmap the size of the base leaves the
            // shared resource images unchanged.
            var img = new Bitmap(baseImage.Width, baseImage.Height, PixelFormat.Format32bppPArgb);

            using (Graphics g = Graphics.FromImage(img))
            {
                g.DrawImage(baseImage, 0, 0);

                // Through holes use one tapped layer, and every blind variant shares the other.
                if (key.Tapped)
                {
                    switch (key.Type)
                    {
                        case BaseType.Through:
                            g.DrawImage(ImageResources.StandardHolePreview_1_Tapped_Though, 0, 0);
                            break;
                        case BaseType.Blind:
                        case BaseType.DrillPointToShoulder:
                        case BaseType.DrillPointToTip:
                            g.DrawImage(ImageResources.StandardHolePreview_1_Tapped_Blind, 0, 0);
                            break;
                    }
                }

                // The combined check must come first; otherwise a hole with both treatments would
                // match the countersink branch and show only the countersunk layer.
                if (key.Countersink && key.Counterbore) // NOTE: order of if-statements important!
                {
                    OverlayImage(g, ImageResources.StandardHolePreview_2_Treatment_Counterbored_Countersunk, size, hRes, vRes);
                }
                else if (key.Countersink)
                {
                    OverlayImage(g, ImageResources.StandardHolePreview_2_Treatment_Countersunk, size, hRes, vRes);
                }
                else if (key.Counterbore)
                {
                    OverlayImage(g, ImageResources.StandardHolePreview_2_Treatment_Counterbored, size, hRes, vRes);
                }

                // At most one dimension overlay is drawn, and None draws nothing.
                switch (key.Dimensions)
                {
                    case Dimensions.HoleDiameter:
                        OverlayImage(g, ImageResources.StandardHolePreview_3_Dimension_Hole_Diameter, size, hRes, vRes);
                        break;
                    case Dimensions.HoleDepth:
                        // Through holes get no depth annotation; DrillPointToTip uses the to-point
                        // variant and the other blind types share the plain depth layer.
                        switch (key.Type)
                        {
                            case BaseType.Through:
                                break;
                            case BaseType.Blind:
                            case BaseType.DrillPointToShoulder:
                                OverlayImage(g, ImageResources.StandardHolePreview_3_Dimension_HoleDepth, size, hRes, vRes);
                                break;
                            case BaseType.DrillPointToTip:
                                OverlayImage(g, ImageResources.StandardHolePreview_3_Dimension_HoleDepthToPoint, size, hRes, vRes);
                                break;
                        }
                        break;
                    // The countersink annotation appears only when Countersink is set, in its
                    // combined form if Counterbore is also set; without a countersink nothing is
                    // drawn.
                    case Dimensions.CountersinkDiameter:
                        if (key.Countersink && key.Counterbore)
                            OverlayImage(g, ImageResources.StandardHolePreview_3_Dimension_Counterbored_Countersunk_Countersink_Diameter, size, hRes, vRes);
                        else if (key.Countersink)
                            OverlayImage(g, ImageResources.StandardHolePreview_3_Dimension_Countersunk_Diameter, size, hRes, vRes);
                        break;
                    case Dimensions.CountersinkAngle:
                        if (key.Countersink && key.Counterbore)
                            OverlayImage(g, ImageResources.StandardHolePreview_3_Dimension_Counterbored_Countersunk_Countersink_Angle, size, hRes, vRes);
                        else if (key.Countersink)
                            OverlayImage(g, ImageResources.StandardHolePreview_3_Dimension_Countersunk_Angle, size, hRes, vRes);
                        break;
                    // Counterbore annotations are drawn whether or not the key's Counterbore flag
                    // is set.
                    case Dimensions.CounterboreDiameter:
                        OverlayImage(g, ImageResources.StandardHolePreview_3_Dimension_Counterbored_Diameter, size, hRes, vRes);
                        break;
                    case Dimensions.CounterboreDepth:
                        OverlayImage(g, ImageResources.StandardHolePreview_3_Dimension_Counterbored_Depth, size, hRes, vRes);
                        break;
                    // Thread depth and drill point angle are skipped only for through holes;
                    // thread depth does not check Tapped.
                    case Dimensions.ThreadDepth:
                        if (key.Type != BaseType.Through)
                            OverlayImage(g, ImageResources.StandardHolePreview_3_Dimension_TappedDepth, size, hRes, vRes);
                        break;
                    case Dimensions.DrillPointAngle:
                        if (key.Type != BaseType.Through)
                            OverlayImage(g, ImageResources.StandardHolePreview_3_Dimension_Point_Angle, size, hRes, vRes);
                        break;
                }

            }

            return img;
        }

        /// <summary>
        /// Draws the overlay at the origin over what has already been drawn into the bitmap.
        /// </summary>
        private static void OverlayImage(Graphics bitmapGraphics, Image overlayImage, Size size, double hRes, double vRes)
        {
            bitmapGraphics.DrawImage(overlayImage, 0, 0);
        }

        /// <summary>
        /// Cache of composed images, keyed by ImageKey and filled lazily by GetImage.
        /// </summary>
        private readonly Dictionary<ImageKey, Image> images = new Dictionary<ImageKey, Image>();

        /// <summary>
        /// Mutable key with public fields; GetImage sets Dimensions after creating it but before
        /// the lookup, so a key must not change once it is in the dictionary.
        /// </summary>
        private class ImageKey
        {
            #region Equality

            public override bool Equals(object obj)
            {
                var that = obj as ImageKey;
                return that != null &&
                       Type == that.Type &&
                       Countersink == that.Countersink &&
                       Counterbore == that.Counterbore;
            }

            public override int GetHashCode()
            {
                // Each field's hash is shifted left by a different amount before XOR. For example,
                // Blind (value 1) with only Countersink true gives 1 ^ (1 << 2) = 5.
                return 0 ^ Type.GetHashCode() ^ (Countersink.GetHashCode() << 2) ^ (Counterbore.GetHashCode() << 3) ^ (Tapped.GetHashCode() << 4) ^ (Dimensions.GetHashCode() << 5);
            }

            #endregion

            public BaseType Type;
            public bool Countersink;
            public bool Counterbore;
            public bool Tapped;
            public Dimensions Dimensions;
        }

        /// <summary>
        /// The enum values follow declaration order from zero, and those values feed ImageKey's
        /// hash.
        /// </summary>
        public enum BaseType
        {
            Through,
            Blind,
            DrillPointToShoulder,
            DrillPointToTip,
        }

        public enum Dimensions
        {
            None,
            HoleDiameter,
            HoleDepth,
            CountersinkDiameter,
            CountersinkAngle,
            CounterboreDiameter,
            CounterboreDepth,
            ThreadDepth,
            DrillPointAngle
        }
    }
}
