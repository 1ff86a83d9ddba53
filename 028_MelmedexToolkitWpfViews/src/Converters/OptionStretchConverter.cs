/*
 * Maps the options-layer stretch setting to WPF's Stretch for bindings, and back again. Fill,
 * Uniform and UniformToFill map to their namesakes. Everything else in either direction, null
 * included, collapses to None instead of throwing.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Converter for converting <see cref="OptionStretch"/> to <see cref="Stretch"/>.
    /// </summary>
    public class OptionStretchConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is OptionStretch optionStretch)
            {
                switch (optionStretch)
                {
                    case OptionStretch.Fill:
                        return Stretch.Fill;
                    case OptionStretch.Uniform:
                        return Stretch.Uniform;
                    case OptionStretch.UniformToFill:
                        return Stretch.UniformToFill;
                    // The default covers OptionStretch.None as well as any other or out-of-range
                    // member, and gives Stretch.None.
                    default:
                        return Stretch.None;
                }
            }

            return Stretch.None;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Stretch stretch)
            {
                switch (stretch)
                {
                    case Stretch.Fill:
                        return OptionStretch.Fill;
                    case Stretch.Uniform:
                        return OptionStretch.Uniform;
                    case Stretch.UniformToFill:
                        return OptionStretch.UniformToFill;
                    // Stretch.None lands here, so None round-trips as None; any unrecognised
                    // numeric value does too.
                    default:
                        return OptionStretch.None;
                }
            }

            // Null, or a value that is not a Stretch, becomes OptionStretch.None.
            return OptionStretch.None;
        }
    }
}
