namespace RalvoLio.ViewModels.Options
{
    /// <summary>
    /// Defines the available image sizes.
    /// </summary>
    public enum ImageSize
    {
        /// <summary>
        /// Small image.
        /// </summary>
        Small = 0,

        /// <summary>
        /// Medium image.
        /// </summary>
        Medium = 1,

        /// <summary>
        /// Large image.
        /// </summary>
        Large = 2,

        /// <summary>
        /// Extra large image.
        /// </summary>
        XLarge = 3,

        /// <summary>
        /// The extra large image under its long name.
        /// </summary>
        ExtraLarge = XLarge,
    }
}
