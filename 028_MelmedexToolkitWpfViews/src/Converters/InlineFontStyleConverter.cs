/*
 * Translates the inline font style enum into WPF FontStyles values and back, with Normal as the
 * fallback for anything unrecognized.
 */
#region Using Directives

using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Inlines;

#endregion

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Implements the inline font style converter.
    /// </summary>
    public class InlineFontStyleConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is InlineFontStyle)
            {
                switch ((InlineFontStyle)value)
                {
                    case InlineFontStyle.Italic: return FontStyles.Italic;
                    case InlineFontStyle.Oblique: return FontStyles.Oblique;
                    // Any other enum value maps to FontStyles.Normal.
                    default: return FontStyles.Normal;
                }
            }

            return FontStyles.Normal;
        }

        /// <inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is FontStyle)
            {
                FontStyle style = (FontStyle)value;

                // ConvertBack matches by text: FontStyle.ToString gives the style name, such as
                // "Italic", and Enum.TryParse looks that name up among the enum's member names.
                if (Enum.TryParse(style.ToString(), out InlineFontStyle result))
                {
                    return result;
                }
            }

            // A name with no matching member, or a value that is not a FontStyle, gives Normal.
            return InlineFontStyle.Normal;
        }
    }
}
