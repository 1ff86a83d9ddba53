namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// A heatmap view-model.
    /// </summary>
    public interface IBaseHeatmapViewModel : IBaseGradientViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets a 2D array representing values within a grid.
        /// </summary>
        double[,] Values { get; set; }

        /// <summary>
        /// Paired coordinate within the grid given by Values, stored as a two-value tuple.
        /// </summary>
        Tuple<double, double> UV { get; set; }
    }
}
