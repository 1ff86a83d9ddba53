/*
 * Holds the settings of a polar chart option: its plot lines, value range, sweep direction, origin
 * side and log scaling, with each field written through the inherited SetProperty.
 */
using System.Collections.Generic;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Polar chart option view model.
    /// </summary>
    public class OptionPolarChartViewModel : OptionBaseViewModel, IOptionPolarChartViewModel
    {
        /// <summary>
        /// Null until assigned, so readers must handle a chart that has no plot lines.
        /// </summary>
        private IReadOnlyList<OptionPolarChartPlotLine> _plotLines;
        private double _minimum;
        /// <summary>
        /// With Minimum at 0 and Maximum at 1, the default range is 0 to 1.
        /// </summary>
        private double _maximum = 1;
        private OptionSweepDirection _sweepDirection;
        private OptionLayoutPosition _originPosition = OptionLayoutPosition.Left;
        private bool _useLogScale;
        /// <summary>
        /// The default marks fall at a quarter, a half and three quarters of the default 0 to 1
        /// range. Each instance gets its own array, but changing Minimum or Maximum does not move
        /// these values.
        /// </summary>
        private IEnumerable<double> _intermediateGridValues = new double[] { 0.25, 0.5, 0.75, };
        private double _logScaleFactor = 10;

        /// <inheritdoc/>
        public IReadOnlyList<OptionPolarChartPlotLine> PlotLines { get => _plotLines; set => SetProperty(ref _plotLines, value); }

        /// <inheritdoc/>
        public double Minimum { get => _minimum; set => SetProperty(ref _minimum, value); }

        /// <inheritdoc/>
        public double Maximum { get => _maximum; set => SetProperty(ref _maximum, value); }

        /// <inheritdoc/>
        public OptionSweepDirection SweepDirection { get => _sweepDirection; set => SetProperty(ref _sweepDirection, value); }

        /// <inheritdoc/>
        public OptionLayoutPosition OriginPosition { get => _originPosition; set => SetProperty(ref _originPosition, value); }

        /// <inheritdoc/>
        public bool UseLogScale { get => _useLogScale; set => SetProperty(ref _useLogScale, value); }

        /// <inheritdoc/>
        public double LogScaleFactor { get => _logScaleFactor; set => SetProperty(ref _logScaleFactor, value); }

        /// <inheritdoc/>
        public IEnumerable<double> IntermediateGridValues { get => _intermediateGridValues; set => SetProperty(ref _intermediateGridValues, value); }
    }
}
