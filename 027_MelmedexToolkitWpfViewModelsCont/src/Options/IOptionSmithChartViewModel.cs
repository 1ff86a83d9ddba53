using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using System.Collections.Generic;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Exposes the properties, methods, and events of the OptionSmithChartViewModel class.
    /// Defines a Smith chart option to be used in Melmedex Electromagnetics products.
    /// </summary>
    public interface IOptionSmithChartViewModel : IOptionBaseViewModel, IBaseAutomatableViewModel
    {
        /// <summary>
        /// Gets or sets the list of plot lines.
        /// </summary>
        IReadOnlyList<OptionSmithChartPlotLine> PlotLines { get; set; }
    }
}
