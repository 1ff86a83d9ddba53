/*
 * Adds a preview color and a second UV pair to the heatmap contract's value grid, UV pair and
 * gradient.
 */
namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System;
    using System.Drawing;

    /// <summary>
    /// A heatmap preview view-model.
    /// </summary>
    public interface IBaseHeatmapPreviewViewModel : IBaseHeatmapViewModel
    {
        Color PreviewColor { get; set; }

        Tuple<double, double> PreviewUV { get; set; }
    }
}
