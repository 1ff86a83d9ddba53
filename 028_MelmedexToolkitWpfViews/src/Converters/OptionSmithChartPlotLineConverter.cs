/*
 * Turns an option-level collection of Smith chart plot lines into a list of toolkit chart plot
 * lines for a WPF binding. Each line's values, colour and name are copied across.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

using Melmedex.Toolkit.Wpf.Controls.Visualization;
using Melmedex.Toolkit.Wpf.Extensions;
using Melmedex.Toolkit.Wpf.Extensions.Numerics;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Converter for converting <see cref="OptionSmithChartPlotLine"/> to <see cref="MelmedexSmithChartPlotLine"/>.
    /// </summary>
    public class OptionSmithChartPlotLineConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything that is not a read-only collection of option plot lines, null included, is
            // handed back unchanged instead of being converted.
            if (value is not IReadOnlyCollection<OptionSmithChartPlotLine> plotLines)
            {
                return value;
            }

            // A new list is built on every call. An empty input gives an empty list, and the
            // output has one line per input line, in the same order.
            var plots = new List<MelmedexSmithChartPlotLine>();

            foreach (var plot in plotLines)
            {
                var plotLine = new MelmedexSmithChartPlotLine
                {
                    Values = new ComplexCollection(plot.Values),
                    Color = plot.Color.FromColor(),
                    Name = plot.Name,
                };

                plots.Add(plotLine);
            }

            return plots;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
