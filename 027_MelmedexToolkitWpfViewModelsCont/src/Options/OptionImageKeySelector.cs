namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    using System;

    /// <summary>
    /// Image selector structure.
    /// </summary>
    public struct OptionImageKeySelector
    {
        /// <summary>
        /// Gets or sets function to select image key.
        /// </summary>
        public Func<string, object> SelectImageKey { get; set; }

        /// <summary>
        /// Gets or sets function to select image size.
        /// </summary>
        public Func<string, OptionImageSize> SelectImageSize { get; set; }
    }
}
