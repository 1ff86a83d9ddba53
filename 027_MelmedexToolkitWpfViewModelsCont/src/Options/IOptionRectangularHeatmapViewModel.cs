namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Contract of a rectangular heatmap option; views pick its template by this type.
    /// </summary>
    public interface IOptionRectangularHeatmapViewModel : IOptionBaseViewModel
    {
    }
}
