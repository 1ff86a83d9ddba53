/*
 * Extension methods map an image reference entry to and from an ImageBrush that carries a resource
 * key instead of image data. GetBrush stores the key in the ImageReference attached property and
 * passes it to SetDynamicResourceKey for ImageSource. SetBrush and IsImageReference read that
 * attached property back, so the key survives a round trip while the image itself is never written
 * out.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using Melmedex.Toolkit.Common.Themes.Xml;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Styles.Themes.Xml
{
    public static class XmlThemeImageReferenceExtensions
    {
        public static TileMode GetTileMode(this XmlThemeImageReference self)
        {
            return (TileMode)Enum.Parse(typeof(TileMode), self.tileMode);
        }

        public static void SetTileMode(this XmlThemeImageReference self, TileMode value)
        {
            self.tileMode = value.ToString();
        }

        public static Rect GetViewport(this XmlThemeImageReference self)
        {
            // Viewport text is four comma-separated numbers: x, y, width and height. For example,
            // "0,0,0.5,0.5" with relative units tiles the image at half the brush size.
            return Rect.Parse(self.viewport);
        }

        public static void SetViewport(this XmlThemeImageReference self, Rect value)
        {
            // The invariant culture keeps the text readable by Rect.Parse on any locale.
            self.viewport = value.ToString(CultureInfo.InvariantCulture);
        }

        public static BrushMappingMode GetViewportUnits(this XmlThemeImageReference self)
        {
            return (BrushMappingMode)Enum.Parse(typeof(BrushMappingMode), self.viewportUnits);
        }

        public static void SetViewportUnits(this XmlThemeImageReference self, BrushMappingMode value)
        {
            self.viewportUnits = value.ToString();
        }

        public static ImageBrush GetBrush(this XmlThemeImageReference self)
        {
            var result = new ImageBrush();

            XmlThemeTags.SetImageReference(result, self.key);
            result.SetDynamicResourceKey(ImageBrush.ImageSourceProperty, self.key);

            result.TileMode = self.GetTileMode();
            result.Viewport = self.GetViewport();
            result.ViewportUnits = self.GetViewportUnits();

            return result;
        }

        public static void SetBrush(this XmlThemeImageReference self, ImageBrush value)
        {
            // A brush never tagged by GetBrush yields a null key here.
            self.key = XmlThemeTags.GetImageReference(value);

            self.SetTileMode(value.TileMode);
            self.SetViewport(value.Viewport);
            self.SetViewportUnits(value.ViewportUnits);
        }

        /// <summary>
        /// True only for brushes tagged with a non-null key, as GetBrush tags them.
        /// </summary>
        public static bool IsImageReference(this ImageBrush brush)
        {
            return XmlThemeTags.GetImageReference(brush) != null;
        }
    }
}
