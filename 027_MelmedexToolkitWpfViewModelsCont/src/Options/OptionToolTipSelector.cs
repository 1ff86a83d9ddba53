namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    using System;

    /// <summary>
    /// ToolTip selector structure.
    /// </summary>
    public struct OptionToolTipSelector
    {
        /// <summary>
        /// Gets or sets function to select tooltip.
        /// </summary>
        public Func<string, IOptionToolTipViewModel> SelectToolTip { get; set; }
    }
}
