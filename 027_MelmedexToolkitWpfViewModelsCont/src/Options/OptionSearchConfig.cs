namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    using System;

    /// <summary>
    /// Search configuration structure.
    /// </summary>
    public struct OptionSearchConfig
    {
        /// <summary>
        /// Gets or sets filter callback function.
        /// </summary>
        public Func<string, string, bool> Filter { get; set; }
    }
}
