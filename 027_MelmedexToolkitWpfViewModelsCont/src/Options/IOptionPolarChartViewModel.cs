using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using System.Collections.Generic;
using System.Linq;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Exposes the properties, methods, and events of the OptionPolarChartViewModel class.
    /// Defines a polar chart option to be used in Melmedex Electromagnetics products.
    /// </summary>
    public interface IOptionPolarChartViewModel : IOptionBaseViewModel, IBaseAutomatableViewModel, IBaseNumericRangeViewModel
    {
        /// <summary>
        /// Gets or sets the list of polar plot lines.
        /// </summary>
        IReadOnlyList<OptionPolarChartPlotLine> PlotLines { get; set; }

        /// <summary>
        /// Gets or sets the sweep direction for plotting the lines.
        /// </summary>
        OptionSweepDirection SweepDirection { get; set; }

        /// <summary>
        /// Gets or sets the position of the origin in the polar plot chart.
        /// </summary>
        OptionLayoutPosition OriginPosition { get; set; }

        /// <summary>
        /// Indicates whether to use a log scale (radial axis).
        /// </summary>
        bool UseLogScale { get; set; }

        /// <summary>
        /// Gets or sets the scale factor to use to set the value of the radial axis.
        /// </summary>
        /// <remarks>If UseLogScale is false, this value will be ignored.</remarks>
        double LogScaleFactor { get; set; }

        /// <summary>
        /// Gets or sets the values to  use as intermediate gridlines.
        /// </summary>
        /// <remarks>
        /// If this list is empty then the intermediate gridlines are calculated from
        /// the properties MinorStep and MajorStep, as well as the limits LowerLimit and UpperLimit.
        /// </remarks>
        IEnumerable<double> IntermediateGridValues { get; set; }
    }
}
