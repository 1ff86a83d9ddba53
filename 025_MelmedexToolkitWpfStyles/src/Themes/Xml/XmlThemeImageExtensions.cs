/*
 * Extension methods map an image entry, whose stretch and image source are stored as text, to and
 * from an ImageBrush.
 */
using System;
using System.Windows.Media;
using Melmedex.Toolkit.Common.Themes.Xml;

namespace Melmedex.Toolkit.Wpf.Styles.Themes.Xml
{
    public static class XmlThemeImageExtensions
    {
        static readonly ImageSourceConverter _imageSourceConverter = new ImageSourceConverter();

        public static Stretch GetStretch(this XmlThemeImage self)
        {
            // Enum.Parse here is case-sensitive, so the text must match a Stretch member name
            // exactly, as SetStretch writes it.
            return (Stretch)Enum.Parse(typeof(Stretch), self.stretch);
        }

        public static void SetStretch(this XmlThemeImage self, Stretch value)
        {
            self.stretch = value.ToString();
        }

        public static ImageSource GetImageSource(this XmlThemeImage self)
        {
            // The image source text is handed to ImageSourceConverter, which reads it as a URI.
            return (ImageSource)_imageSourceConverter.ConvertFromInvariantString(self.imageSource);
        }

        public static void SetImageSource(this XmlThemeImage self, ImageSource value)
        {
            self.imageSource = _imageSourceConverter.ConvertToInvariantString(value);
        }

        /// <summary>
        /// Only ImageSource and Stretch are carried; other ImageBrush properties keep their
        /// defaults.
        /// </summary>
        public static ImageBrush GetBrush(this XmlThemeImage self)
        {
            return new ImageBrush
            {
                ImageSource = self.GetImageSource(),
                Stretch = self.GetStretch(),
            };
        }

        public static void SetBrush(this XmlThemeImage self, ImageBrush value)
        {
            self.SetImageSource(value.ImageSource);
            self.SetStretch(value.Stretch);
        }
    }
}
