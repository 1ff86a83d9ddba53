/*
 * Builds a WPF gradient stop collection from a sequence of color and offset pairs. Each drawing
 * color becomes a media color through FromColor, and the double becomes the stop offset.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

using Melmedex.Toolkit.Wpf.Extensions;

using Drawing = System.Drawing;
using Media = System.Windows.Media;

#endregion

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Provides a conversion from a color tuple enumerable to a gradient stop collection.
    /// </summary>
    public class GradientStopCollectionConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is IEnumerable<Tuple<Drawing.Color, double>> input)
            {
                // Stops keep the input order; for example, the pair (Red, 0.5) becomes a stop of
                // the converted red at offset 0.5. The collection is built once per conversion, so
                // later changes to the source sequence do not update it.
                return new Media.GradientStopCollection(input.Select(s => new Media.GradientStop(s.Item1.FromColor(), s.Item2)));
            }

            return null;
        }

        /// <inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only; writing back through the binding throws.
            throw new NotImplementedException();
        }
    }
}
