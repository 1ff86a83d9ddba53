namespace Melmedex.Toolkit.Wpf.Extensions
{
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// <see cref="System.Drawing.Bitmap"/> extensions.
    /// </summary>
    public static class BitmapExtensions
    {
        /// <summary>
        /// Gives a WPF bitmap source holding the pixels of a drawing bitmap (alpha kept). The image
        /// is a frozen copy, so later changes to the bitmap do not show in it and it may be used
        /// from any thread.
        /// </summary>
        /// <param name="bitmap">The drawing bitmap.</param>
        /// <returns>The bitmap source.</returns>
        public static BitmapSource ToImageSource(this System.Drawing.Bitmap bitmap)
        {
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                stream.Position = 0;
                var image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
                image.Freeze();
                return image;
            }
        }
    }
}
