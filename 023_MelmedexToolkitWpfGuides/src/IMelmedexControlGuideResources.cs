namespace Melmedex.Toolkit.Wpf.Guides
{
    /// <summary>
    /// The strings and images guide content names by resource key.
    /// </summary>
    public interface IMelmedexControlGuideResources
    {
        /// <summary>
        /// Gets the string of a resource key.
        /// </summary>
        string GetString(string key);

        /// <summary>
        /// Gets the image of a resource key.
        /// </summary>
        System.Windows.Media.ImageSource GetImage(string key);

        /// <summary>
        /// Gets the location of the animated GIF of a resource key.
        /// </summary>
        System.Uri GetAnimatedGif(string key);
    }
}
