using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using System;
using System.Collections.Generic;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Exposes the properties, methods, and events of the OptionSparklineSliderViewModel class.
    /// Defines a sparkline slider option to be used in Melmedex Electromagnetics products.
    /// </summary>
    public interface IOptionSparklineSliderViewModel : IOptionBaseViewModel, IBaseAutomatableViewModel, IBaseNumericValueViewModel, 
                                                       IBaseGradientViewModel
    {
        /// <summary>
        /// Gets or sets the sparkline marks values.
        /// </summary>
        IEnumerable<double> Marks { get; set; }

        /// <summary>
        /// Gets or sets the sparkline data values.
        /// </summary>
        IEnumerable<Tuple<double, double>> Data { get; set; }

        /// <summary>
        /// Gets or sets the sparkline gradient mode treatment associated with the option.
        /// </summary>
        OptionSparklineSliderGradientMode GradientMode { get; set; }

        /// <summary>
        /// Gets or sets the sparkline orientation treatment associated with the option.
        /// </summary>
        OptionSparklineSliderOrientation SparklineOrientation { get; set; }

        /// <summary>
        /// Gets or sets the sparkline depth treatment associated with the option.
        /// </summary>
        OptionSparklineSliderDepth SparklineDepth { get; set; }
    }
}
