/*
 * Loads one shared image dictionary from a packed XAML resource when the class is first used, and
 * keeps it for every later call. GetImageResource looks up one key. GetImageResourceKeys walks the
 * dictionary and its merged dictionaries to gather the keys of image entries and returns them
 * sorted. If loading fails, both public methods return null instead of throwing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace RalvoLio.Controls
{
    public static class ImageResources
    {
        private static readonly ResourceDictionary Resources;

        static ImageResources()
        {
            try
            {
                Resources = new ResourceDictionary
                {
                    Source = new System.Uri("pack://application:,,,/RalvoLio.Styles.Immersive;component/Resources/ImageResources.xaml")
                };
            }
            catch
            {
                Resources = null;
            }
        }

        public static ImageSource GetImageResource(string key)
        {
            if (Resources == null) return null;
            return Resources[key] as ImageSource;
        }

        /// <summary>
        /// Recurses depth-first into merged dictionaries, so keys from nested dictionaries follow
        /// their parent's keys until the caller sorts them.
        /// </summary>
        private static IEnumerable<string> GetImageResourceKeys(ResourceDictionary dictionary)
        {
            var result = dictionary.Keys.Cast<object>().Where(i => i is string && Resources[i] is ImageSource).Cast<string>();

            foreach (var resourceDictionary in dictionary.MergedDictionaries)
            {
                result = result.Concat(GetImageResourceKeys(resourceDictionary));
            }

            return result;
        }

        public static IEnumerable<string> GetImageResourceKeys()
        {
            if (Resources == null) return null;
            return GetImageResourceKeys(Resources).OrderBy(s => s);
        }
    }
}
