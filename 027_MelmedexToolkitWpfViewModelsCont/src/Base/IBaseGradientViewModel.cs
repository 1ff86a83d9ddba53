namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;

    /// <summary>
    /// A gradient view-model interface.
    /// </summary>
    public interface IBaseGradientViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets a color and its percentage along a gradient.
        /// </summary>
        /// <remarks>
        /// The list must start with a value of 0 and ends at a val of 1.0.
        /// </remarks>
        IEnumerable<Tuple<Color, double>> Gradient { get; set; }
    }
}
