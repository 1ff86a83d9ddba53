/*
 * Maps a layout position to the direction an expander opens: Left to Left, Top to Up, Right to
 * Right and Bottom to Down, and back the same way. Unlike the casting converters it switches by
 * name, so the two enums need not share numbers.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Converter between <see cref="OptionLayoutPosition"/> and <see cref="ExpandDirection"/>.
    /// </summary>
    public class OptionLayoutToDirectionConverter : IValueConverter 
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is OptionLayoutPosition position)
            {
                switch (position)
                {
                    case OptionLayoutPosition.Left:
                        return ExpandDirection.Left;
                    case OptionLayoutPosition.Top:
                        return ExpandDirection.Up;
                    case OptionLayoutPosition.Right:
                        return ExpandDirection.Right;
                    case OptionLayoutPosition.Bottom:
                        return ExpandDirection.Down;
                    // Position numbers outside the four named ones fall back to Down.
                    default:
                        return ExpandDirection.Down;
                }
            }

            // Values that are not a position, such as null or a string, also give Down.
            return ExpandDirection.Down;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is ExpandDirection direction)
            {
                switch (direction)
                {
                    case ExpandDirection.Left:
                        return OptionLayoutPosition.Left;
                    case ExpandDirection.Up:
                        return OptionLayoutPosition.Top;
                    case ExpandDirection.Right:
                        return OptionLayoutPosition.Right;
                    case ExpandDirection.Down:
                    // Down and any undefined direction number both map back to Bottom, matching
                    // Convert's fallback.
                    default:
                        return OptionLayoutPosition.Bottom;
                }
            }

            // A value that is not a direction also gives Bottom, so unknown input ends on Bottom
            // in one direction and Down in the other.
            return OptionLayoutPosition.Bottom;
        }
    }
}
