/*
 * Builds the chart control's plot lines from a read-only collection of option plot lines. It
 * copies each line's values as polar points, its color and its name, and returns them as a new
 * list in the same order. Other values pass through untouched, and converting back throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls.Visualization;
using Melmedex.Toolkit.Wpf.Extensions;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Converter for a collection of <see cref="OptionPolarChartPlotLine"/>s.
    /// </summary>
    public class OptionPolarChartPlotLineConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is IReadOnlyCollection<OptionPolarChartPlotLine> optionPlotLines)
            {
                List<MelmedexPolarChartPlotLine> plotLines = new List<MelmedexPolarChartPlotLine>();

                foreach (var optionPlotLine in optionPlotLines)
                {
                    // Each value tuple becomes a PolarPoint with Item1 as its first argument and
                    // Item2 as its second.
                    var values = optionPlotLine.Values
                                .Select(v => new Extensions.Numerics.PolarPoint(v.Item1, v.Item2));
                    var plotLine = new MelmedexPolarChartPlotLine
                    {
                        Values = new Extensions.Numerics.PolarPointCollection(values),
                    };
                    // The FromColor extension turns the option color into the control's color
                    // type.
                    plotLine.Color = optionPlotLine.Color.FromColor();
                    plotLine.Name = optionPlotLine.Name;

                    plotLines.Add(plotLine);
                }

                // A fresh list is returned on each call, so a changed source yields new plot line
                // objects instead of altering earlier ones.
                return plotLines;
            }

            return value;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
