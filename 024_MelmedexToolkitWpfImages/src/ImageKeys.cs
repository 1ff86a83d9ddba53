namespace Melmedex.Toolkit.Wpf.Images
{
    /// <summary>
    /// Static class for the standard image keys: each public static string field names an image resource, and
    /// <see cref="ImageDoc"/> reads them (and their attributes) through reflection. The image resources of the
    /// toolkit are not in this repository (<c>Images.xaml</c> holds none), so no key is declared.
    /// </summary>
    public static class ImageKeys
    {
    }
}
