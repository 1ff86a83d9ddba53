using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Melmedex.Toolkit.Wpf.Extensions.Icon;
using Melmedex.Toolkit.Wpf.Extensions.Native;

namespace Melmedex.Toolkit.Wpf.Extensions
{
    /// <summary>
    /// Provides extension methods to the <see cref="FrameworkElement"/> class.
    /// </summary>
    public static class FrameworkElementExtensions
    {
        /// <summary>
        /// 96 dpi is the WPF device-independent unit, so at this value one unit maps to one pixel.
        /// </summary>
        private const double _defaultDpi = 96.0;

        /// <summary>
        /// Standard icon sizes.
        /// </summary>
        public static readonly IEnumerable<System.Windows.Size> StandardIconSizes = new System.Windows.Size[]
        {
            new System.Windows.Size(16, 16),
            new System.Windows.Size(24, 24),
            new System.Windows.Size(32, 32),
            new System.Windows.Size(48, 48),
            new System.Windows.Size(256, 256),
        };

        #region // Screen Coordinates

        /// <summary>
        /// Gets the screen coordinates of the bounds of the UIElement after accounting for any Dpi
        /// scaling.
        /// </summary>
        /// <param name="element">FrameworkElement to get screen coordinate bounds for.</param>
        /// <returns>Screen coordinate bounds with Dpi scaling accounted for.</returns>
        public static System.Windows.Rect GetDpiScaledScreenCoordinateBounds(this FrameworkElement element)
        {
            // Each edge is converted on its own, so the size is screen right minus screen left
            // rather than ActualWidth times a scale.
            var position = new System.Windows.Point(element.GetScreenCoordinateLeft(), element.GetScreenCoordinateTop());
            var width = element.GetScreenCoordinateRight() - element.GetScreenCoordinateLeft();
            var height = element.GetScreenCoordinateBottom() - element.GetScreenCoordinateTop();
            var size = new System.Windows.Size(width, height);
            return new System.Windows.Rect(position, size);
        }

        /// <summary>
        /// Gets the center of the UIElement in screen coordinates after accounting for any Dpi
        /// scaling.
        /// </summary>
        /// <param name="element">FrameworkElement to get screen coordinates of.</param>
        /// <returns>Screen coordinates with the Dpi scale accounted for.</returns>
        public static System.Windows.Point GetDpiScaledScreenCoordinateCenter(this FrameworkElement element)
        {
            var coordinates = element.GetScreenCoordinateCenter();
            var scale = VisualExtensions.GetDpiScale(element);
            // Dividing by the DPI scale turns physical screen pixels back into device-independent
            // units; at 150% a pixel X of 300 gives 200.
            return new System.Windows.Point(coordinates.X / scale.X, coordinates.Y / scale.Y);
        }

        /// <summary>
        /// Returns the coordinates in screen space of the center of the specified element.
        /// </summary>
        /// <param name="element">FrameworkElement to get screen coordinate center position for.</param>
        /// <returns>Screen coordinates of element center.</returns>
        public static System.Windows.Point GetScreenCoordinateCenter(this FrameworkElement element)
        {
            var x = (element.GetScreenCoordinateLeft() + element.GetScreenCoordinateRight()) / 2D;
            var y = (element.GetScreenCoordinateTop() + element.GetScreenCoordinateBottom()) / 2D;
            return new System.Windows.Point(x, y);
        }

        /// <summary>
        /// Finds the screen coordinate left.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>double.</returns>
        public static double GetScreenCoordinateLeft(this System.Windows.Media.Visual element)
        {
            var offsetPoint = new System.Windows.Point(0, 0);
            offsetPoint = element.DpiScaledPointToScreen(offsetPoint);
            return offsetPoint.X;
        }

        /// <summary>
        /// Returns the right x-coordinate of the specified UIElement.
        /// </summary>
        /// <param name="element">FrameworkElement to get screen coordinate right for.</param>
        /// <returns>Right x-coordinate of the element.</returns>
        public static double GetScreenCoordinateRight(this FrameworkElement element)
        {
            var offsetPoint = new System.Windows.Point(element.ActualWidth, 0);
            offsetPoint = element.DpiScaledPointToScreen(offsetPoint);
            return offsetPoint.X;
        }

        /// <summary>
        /// Gets the screen coordinate top.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>double.</returns>
        public static double GetScreenCoordinateTop(this System.Windows.Media.Visual element)
        {
            var offsetPoint = new System.Windows.Point(0, 0);
            offsetPoint = element.DpiScaledPointToScreen(offsetPoint);
            return offsetPoint.Y;
        }

        /// <summary>
        /// Returns the bottom y-coordinate of the specified UIElement.
        /// </summary>
        /// <param name="element">FrameworkElement to get screen coordinate bottom for.</param>
        /// <returns>Bottom y-coordinate of the element.</returns>
        public static double GetScreenCoordinateBottom(this FrameworkElement element)
        {
            var offsetPoint = new System.Windows.Point(0, element.ActualHeight);
            offsetPoint = element.DpiScaledPointToScreen(offsetPoint);
            return offsetPoint.Y;
        }
        #endregion // Screen Coordinates

        #region // ToBitmap

        /// <summary>
        /// Returns a <see cref="System.Drawing.Bitmap"/> containing a bitmap representation of the specified <see cref="FrameworkElement"/>.
        /// </summary>
        /// <param name="element"><see cref="FrameworkElement"/> to produce a <see cref="System.Drawing.Bitmap"/> for.</param>
        /// <param name="stream">Output stream.</param>
        /// <param name="size">Size of the bitmap to produce.</param>
        public static void ToBitmap(this System.Windows.UIElement element, Stream stream, System.Windows.Size size)
        {
            element.ToBitmap(size).Save(stream, ImageFormat.Png);
        }

        /// <summary>
        /// Returns a <see cref="System.Drawing.Bitmap"/> containing a bitmap representation of the specified <see cref="System.Windows.UIElement"/>.
        /// </summary>
        /// <param name="element"><see cref="System.Windows.UIElement"/> to produce a <see cref="System.Drawing.Bitmap"/> for.</param>
        /// <param name="size">Size of the bitmap to produce.</param>
        /// <returns><see cref="System.Drawing.Bitmap"/> representation of the specified <see cref="System.Windows.UIElement"/>.</returns>
        public static Image ToBitmap(this System.Windows.UIElement element, System.Windows.Size size)
        {
            return element.ToBitmap(size, _defaultDpi, _defaultDpi);
        }

        /// <summary>
        /// Returns a <see cref="System.Drawing.Bitmap"/> containing a bitmap representation of the specified <see cref="System.Windows.UIElement"/>.
        /// </summary>
        /// <param name="element"><see cref="System.Windows.UIElement"/> to produce a <see cref="System.Drawing.Bitmap"/> for.</param>
        /// <param name="size">Size of the bitmap to produce.</param>
        /// <param name="dpiX">Horizontal resolution in dpi to use.</param>
        /// <param name="dpiY">Vertical resolution in dpi to use.</param>
        /// <returns><see cref="System.Drawing.Bitmap"/> representation of the specified <see cref="System.Windows.UIElement"/>.</returns>
        public static Image ToBitmap(this System.Windows.UIElement element, System.Windows.Size size, double dpiX, double dpiY)
        {
            // Forces a layout pass at the requested size so the element can be rendered even when
            // it is not in a visible tree.
            element.Measure(size);
            element.Arrange(new System.Windows.Rect(new System.Windows.Point(), size));
            element.UpdateLayout();

            // adjust to dpi
            double scaledWidth = Math.Ceiling((size.Width / _defaultDpi) * dpiX);
            double scaledHeight = Math.Ceiling((size.Height / _defaultDpi) * dpiY);

            var bitmap = new RenderTargetBitmap((int)scaledWidth, (int)scaledHeight, dpiX, dpiY, System.Windows.Media.PixelFormats.Default);
            bitmap.Render(element);
            BitmapFrame bitmapFrame = BitmapFrame.Create(bitmap);
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(bitmapFrame);
            // Round-trips through PNG to move the WPF bitmap into a System.Drawing image.
            // GDI+ keeps reading from the stream it was created from, so the stream stays open
            // for the image's lifetime; the image keeps its PNG raw format, which IconFile needs.
            var stream = new MemoryStream();
            encoder.Save(stream);
            return System.Drawing.Image.FromStream(stream);
        }
        #endregion // ToBitmap

        #region // ToIcon
        /// <summary>
        /// Returns a <see cref="IconFile"/> containing an icon representation of the specified <see cref="System.Windows.UIElement"/>.
        /// </summary>
        /// <param name="element"><see cref="System.Windows.UIElement"/> to produce an icon for.</param>
        /// <param name="stream">Output stream.</param>
        public static void ToIcon(this System.Windows.UIElement element, Stream stream)
        {
            element.ToIcon().Write(stream);
        }

        /// <summary>
        /// Returns a <see cref="IconFile"/> containing an icon representation of the specified <see cref="System.Windows.UIElement"/>.
        /// </summary>
        /// <param name="element"><see cref="System.Windows.UIElement"/> to produce an icon for.</param>
        /// <returns><see cref="IconFile"/> containing an icon representation of the specified <see cref="System.Windows.UIElement"/>.</returns>
        public static IconFile ToIcon(this System.Windows.UIElement element)
        {
            return element.ToIcon(StandardIconSizes);
        }

        /// <summary>
        /// Returns a <see cref="IconFile"/> containing an icon representation of the specified <see cref="System.Windows.UIElement"/>.
        /// </summary>
        /// <param name="element"><see cref="System.Windows.UIElement"/> to produce an icon for.</param>
        /// <param name="sizes">Sizes to include in the produced icon.</param>
        /// <returns><see cref="IconFile"/> containing an icon representation of the specified <see cref="System.Windows.UIElement"/>.</returns>
        public static IconFile ToIcon(this System.Windows.UIElement element, IEnumerable<System.Windows.Size> sizes)
        {
            var iconFile = new IconFile()
            {
                Type = IconFileType.Icon,
            };

            // Each size is rendered on its own at 96 dpi, so every icon entry is drawn at its own
            // size rather than resized from one image.
            foreach (var size in sizes)
            {
                var bitmap = element.ToBitmap(size);
                // The "as" cast gives null if the image is not a Bitmap.
                iconFile.AddImage(bitmap as Bitmap);
            }

            return iconFile;
        }
        #endregion // ToIcon

        #region // ToCursorObject
        /// <summary>
        /// Returns a <see cref="System.Windows.Input.Cursor"/> containing a cursor representation of the specified <see cref="System.Windows.UIElement"/>.
        /// </summary>
        /// <param name="element"><see cref="System.Windows.UIElement"/> to produce an icon for.</param>
        /// <param name="hotspot">Proportions of the cursor at which the origin will be located.</param>
        /// <param name="sizes">Sizes to include in the produced cursor.</param>
        /// <returns><see cref="System.Windows.Input.Cursor"/> containing a cursor representation of the specified <see cref="System.Windows.UIElement"/>.</returns>
        public static Cursor ToCursorObject(this System.Windows.UIElement element, System.Windows.Point hotspot, IEnumerable<System.Windows.Size> sizes)
        {
            return element.ToCursorObject(hotspot, sizes, _defaultDpi, _defaultDpi);
        }

        /// <summary>
        /// Returns a <see cref="System.Windows.Input.Cursor"/> containing a cursor representation of the specified <see cref="System.Windows.UIElement"/>.
        /// </summary>
        /// <param name="element"><see cref="System.Windows.UIElement"/> to produce an icon for.</param>
        /// <param name="hotspot">Proportions of the cursor at which the origin will be located.</param>
        /// <param name="sizes">Sizes to include in the produced cursor.</param>
        /// <param name="dpiX">Horizontal resolution in dpi to use.</param>
        /// <param name="dpiY">Vertical resolution in dpi to use.</param>
        /// <returns><see cref="System.Windows.Input.Cursor"/> containing a cursor representation of the specified <see cref="System.Windows.UIElement"/>.</returns>
        public static Cursor ToCursorObject(this System.Windows.UIElement element, System.Windows.Point hotspot, IEnumerable<System.Windows.Size> sizes, double dpiX, double dpiY)
        {
            using (var stream = new MemoryStream())
            {
                // The stream is rewound before the Cursor reads it; the cursor is built inside the
                // using block, before the stream is disposed.
                element.ToCursor(hotspot, sizes, dpiX, dpiY).Write(stream, true);
                stream.Seek(0, SeekOrigin.Begin);
                return new Cursor(stream, false);
            }
        }

        /// <summary>
        /// Returns a <see cref="IconFile"/> containing a cursor representation of the specified <see cref="System.Windows.UIElement"/>.
        /// </summary>
        /// <param name="element"><see cref="System.Windows.UIElement"/> to produce a cursor for.</param>
        /// <param name="stream">Output stream.</param>
        /// <param name="hotspot">Proprotios of the cursor at which the origin will be located.</param>
        public static void ToCursor(this System.Windows.UIElement element, Stream stream, System.Windows.Point hotspot)
        {
            var dpiX = _defaultDpi;
            var dpiY = _defaultDpi;
            element.ToCursor(hotspot, StandardIconSizes, dpiX, dpiY).Write(stream);
        }

        /// <summary>
        /// Returns a <see cref="IconFile"/> containing a cursor representation of the specified <see cref="System.Windows.UIElement"/>.
        /// </summary>
        /// <param name="element"><see cref="System.Windows.UIElement"/> to produce a cursor for.</param>
        /// <param name="hotspot">Proprotios of the cursor at which the origin will be located.</param>
        /// <param name="sizes">Sizes to include in the produced cursor.</param>
        /// <param name="dpiX">Horizontal resolution in dpi to use.</param>
        /// <param name="dpiY">Vertical resolution in dpi to use.</param>
        /// <returns><see cref="IconFile"/> containing a cursor representation of the specified <see cref="System.Windows.UIElement"/>.</returns>
        public static IconFile ToCursor(this System.Windows.UIElement element, System.Windows.Point hotspot, IEnumerable<System.Windows.Size> sizes, double dpiX, double dpiY)
        {
            var cursorFile = new IconFile()
            {
                Type = IconFileType.Cursor,
            };

            foreach (var size in sizes)
            {
                // Hotspot is a fraction of each size: (0.5, 0.5) on a 32x32 entry gives pixel (16,
                // 16), rounded by Convert.ToInt32.
                var hotX = Convert.ToInt32(size.Width * hotspot.X);
                var hotY = Convert.ToInt32(size.Height * hotspot.Y);
                var bitmap = element.ToBitmap(size, dpiX, dpiY);
                cursorFile.AddImage(bitmap as Bitmap, new System.Drawing.Point(hotX, hotY));
            }

            return cursorFile;
        }
        #endregion // ToCursor

        /// <summary>
        /// Returns the FrameworkElement's bounds as a <see cref="System.Windows.Media.Geometry"/>.
        /// </summary>
        /// <param name="element"><see cref="FrameworkElement"/> to get bounds for.</param>
        /// <returns><see cref="System.Windows.Media.Geometry"/> describing the specified FrameworkElement's bounds.</returns>
        public static System.Windows.Media.RectangleGeometry GetBoundsAsGeometry(this FrameworkElement element)
        {
            return element.GetBoundsAsGeometry(element);
        }

        /// <summary>
        /// Returns the FrameworkElement's bounds as a <see cref="System.Windows.Media.Geometry"/>
        /// relative to another FrameworkElement.
        /// </summary>
        /// <param name="element"><see cref="FrameworkElement"/> to get bounds for.</param>
        /// <param name="relativeTo"><see cref="FrameworkElement"/> to base the translation on.</param>
        /// <returns><see cref="System.Windows.Media.Geometry"/> describing the specified FrameworkElement's translated bounds.</returns>
        public static System.Windows.Media.RectangleGeometry GetBoundsAsGeometry(this FrameworkElement element, FrameworkElement relativeTo)
        {
            return element.GetBoundsAsGeometry(relativeTo, default);
        }

        /// <summary>
        /// Returns the FrameworkElement's bounds as a <see cref="System.Windows.Media.Geometry"/>
        /// relative to another FrameworkElement.
        /// </summary>
        /// <param name="element"><see cref="FrameworkElement"/> to get bounds for.</param>
        /// <param name="relativeTo"><see cref="FrameworkElement"/> to base the translation on.</param>
        /// <param name="inflation">Inflation to apply to the element geometry.</param>
        /// <returns><see cref="System.Windows.Media.Geometry"/> describing the specified FrameworkElement's translated bounds.</returns>
        public static System.Windows.Media.RectangleGeometry GetBoundsAsGeometry(this FrameworkElement element, FrameworkElement relativeTo, System.Windows.Thickness inflation)
        {
            var size = new System.Windows.Size(element.ActualWidth, element.ActualHeight);
            // Position comes from translating the element's origin into relativeTo's space; size
            // stays the untransformed actual size.
            var rect = RectExtensions.Inflate(new System.Windows.Rect(element.TranslatePoint(new System.Windows.Point(), relativeTo), size), inflation);

            return new System.Windows.Media.RectangleGeometry(rect);
        }

        /// <summary>
        /// Gets the current translation of a <see cref="FrameworkElement"/> relative to another <see cref="FrameworkElement"/>.
        /// </summary>
        /// <param name="element"><see cref="FrameworkElement"/> to get translation for.</param>
        /// <param name="relativeTo"><see cref="FrameworkElement"/> to base the translation on.</param>
        /// <returns><see cref="FrameworkElement"/> translation relative to another <see cref="FrameworkElement"/>.</returns>
        public static System.Windows.Vector GetTranslation(this FrameworkElement element, FrameworkElement relativeTo)
        {
            var point = element.TranslatePoint(new System.Windows.Point(), relativeTo);
            return new System.Windows.Vector(point.X, point.Y);
        }

        /// <summary>
        /// Captures a <see cref="Image"/> object that represents a screenshot of the
        /// <see cref="FrameworkElement"/>.
        /// </summary>
        /// <param name="element"><see cref="FrameworkElement"/> to capture screenshot from.</param>
        /// <returns><see cref="Image"/> screenshot of the <see cref="FrameworkElement"/>.</returns>
        public static Image Screenshot(this FrameworkElement element)
        {
            var source = System.Windows.PresentationSource.FromVisual(element);
            // Returns null when the element is not attached to a presentation source, since
            // PointToScreen needs one.
            if (source == null)
            {
                return null;
            }

            var offset = element.PointToScreen(new System.Windows.Point(0, 0));
            var dpi = System.Windows.Media.VisualTreeHelper.GetDpi(element);

            // WPF sizes are in device-independent units; the screen copy needs physical pixels,
            // hence the DPI scaling.
            int width = (int)(element.ActualWidth * dpi.DpiScaleX);
            int height = (int)(element.ActualHeight * dpi.DpiScaleY);
            int left = (int)offset.X;
            int top = (int)offset.Y;

            // A Window's Left and Top are in device-independent units and are scaled to pixels,
            // unlike PointToScreen, which already returns pixels.
            if (element is System.Windows.Window window)
            {
                left = (int)(window.Left * dpi.DpiScaleX);
                top = (int)(window.Top * dpi.DpiScaleY);
            }

            var bitmap = new Bitmap(width, height);
            using (var graphics = System.Drawing.Graphics.FromImage(bitmap))
            {
                // Copies whatever is on screen at those pixels, including any windows lying over the
                // element.
                graphics.CopyFromScreen(left, top, 0, 0, new System.Drawing.Size(width, height), CopyPixelOperation.SourceCopy);
            }

            return bitmap;
        }

        /// <summary>
        /// Returns the FrameworkElement's bounds as a <see cref="System.Windows.Rect"/>.
        /// </summary>
        /// <param name="element">FrameworkElement to get bounds for.</param>
        /// <param name="relativeTo">FrameworkElement to base translation off of.</param>
        /// <returns>Description of the specified FrameworkElement's bounds.</returns>
        public static System.Windows.Rect GetBounds(this FrameworkElement element, FrameworkElement relativeTo)
        {
            var pt = element.TranslatePoint(new System.Windows.Point(), relativeTo);
            var size = new System.Windows.Size(element.ActualWidth, element.ActualHeight);
            return new System.Windows.Rect(pt, size);
        }

        /// <summary>
        /// Returns the position of the mouse relative to the given element.
        /// </summary>
        /// <param name="element"><see cref="FrameworkElement"/> to get the cursor position overupon.</param>
        /// <returns>Position of the mouse relative to the given element.</returns>
        public static System.Windows.Point GetCursorPosition(this FrameworkElement element)
        {
            var point = default(NativePoint);
            // GetCursorPos gives physical screen pixels, which PointFromScreen maps into the
            // element's own coordinates.
            if (NativeMethods.GetCursorPos(ref point))
            {
                return element.PointFromScreen(new System.Windows.Point(point.X, point.Y));
            }
            else
            {
                throw new InvalidOperationException("Could not get cursor position");
            }
        }
    }
}
