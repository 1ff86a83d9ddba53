namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    using System;

    /// <summary>
    /// Id selector structure.
    /// </summary>
    public struct OptionIdSelector
    {
        /// <summary>
        /// Gets or sets function to select automation id.
        /// </summary>
        public Func<string, string> SelectAutomationId { get; set; }

        /// <summary>
        /// Gets or sets function to select control key.
        /// </summary>
        public Func<string, string> SelectControlKey { get; set; }
    }
}
