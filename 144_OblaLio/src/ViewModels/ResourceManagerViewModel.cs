/*
 * A shared static instance exposes a WPF resource dictionary that Localize fills for a culture. It
 * stores each named image after conversion, then the invariant string resources, then the
 * culture's own set, and later entries overwrite earlier ones with the same key.
 */
using RalvoLio.ViewModels;
using System.Windows;

namespace OblaLio.ViewModels
{
    class ResourceManagerViewModel : BaseViewModel, IResourceManagerViewModel
    {
        public static readonly ResourceManagerViewModel Instance = new ResourceManagerViewModel();

        readonly ResourceDictionary _Resources = new ResourceDictionary();
        public ResourceDictionary Resources
        {
            get { return _Resources; }
        }

        string[] images;

        public void Localize(System.Globalization.CultureInfo culture)
        {
            var resourceset = OblaLio.Properties.ImageResources.ResourceManager.GetResourceSet(culture, true, true);

            foreach (var name in images)
            {
                var image = resourceset.GetObject(name) as System.Drawing.Bitmap;
                if (image != null)
                    Resources[name] = CommandViewModel.Convert(image);
            }

            foreach (System.Collections.DictionaryEntry item in OblaLio.Properties.Resources.ResourceManager.GetResourceSet(System.Globalization.CultureInfo.InvariantCulture, true, true))
                Resources[item.Key] = item.Value;

            // This is the last pass, so entries from the culture's set replace invariant ones with
            // the same key.
            foreach (System.Collections.DictionaryEntry item in OblaLio.Properties.Resources.ResourceManager.GetResourceSet(culture, true, true))
                Resources[item.Key] = item.Value;
        }
    }
}
