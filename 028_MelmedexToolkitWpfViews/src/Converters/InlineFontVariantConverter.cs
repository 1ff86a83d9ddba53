/*
 * Translates the inline font variant enum into WPF FontVariants values for one-way bindings,
 * mapping Inferior, Ordinal, Ruby, Subscript and Superscript to their WPF counterparts.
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
    /// Implements the inline font variant converter.
    /// </summary>
    public class InlineFontVariantConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is InlineFontVariant)
            {
                switch ((InlineFontVariant)value)
                {
                    case InlineFontVariant.Inferior: return FontVariants.Inferior;
                    case InlineFontVariant.Ordinal: return FontVariants.Ordinal;
                    case InlineFontVariant.Ruby: return FontVariants.Ruby;
                    case InlineFontVariant.Subscript: return FontVariants.Subscript;
                    case InlineFontVariant.Superscript: return FontVariants.Superscript;
                    // Any enum value not listed above maps to FontVariants.Normal.
                    default: return FontVariants.Normal;
                }
            }

            // Input that is not an inline font variant, null included, also gives Normal rather
            // than null, so the target property always gets a valid variant.
            return FontVariants.Normal;
        }

        /// <inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // No mapping back exists; a two-way binding that writes back throws
            // NotImplementedException.
            throw new NotImplementedException();
        }
    }
}
