/*
 * Translates the inline font weight enum into WPF FontWeights values. On the way back, it parses
 * the weight's text into the enum. Normal is the fallback in both directions.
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
    /// Implements the inline font weight converter.
    /// </summary>
    public class InlineFontWeightConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is InlineFontWeight)
            {
                switch ((InlineFontWeight)value)
                {
                    case InlineFontWeight.Black: return FontWeights.Black;
                    case InlineFontWeight.Bold: return FontWeights.Bold;
                    case InlineFontWeight.DemiBold: return FontWeights.DemiBold;
                    case InlineFontWeight.ExtraBlack: return FontWeights.ExtraBlack;
                    case InlineFontWeight.ExtraBold: return FontWeights.ExtraBold;
                    case InlineFontWeight.ExtraLight: return FontWeights.ExtraLight;
                    case InlineFontWeight.Heavy: return FontWeights.Heavy;
                    case InlineFontWeight.Light: return FontWeights.Light;
                    case InlineFontWeight.Medium: return FontWeights.Medium;
                    case InlineFontWeight.Regular: return FontWeights.Regular;
                    case InlineFontWeight.SemiBold: return FontWeights.SemiBold;
                    case InlineFontWeight.Thin: return FontWeights.Thin;
                    case InlineFontWeight.UltraBlack: return FontWeights.UltraBlack;
                    case InlineFontWeight.UltraBold: return FontWeights.UltraBold;
                    case InlineFontWeight.UltraLight: return FontWeights.UltraLight;
                    // Any enum value not listed above maps to FontWeights.Normal.
                    default: return FontWeights.Normal;
                }
            }

            return FontWeights.Normal;
        }

        /// <inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is FontWeight)
            {
                FontWeight weight = (FontWeight)value;

                // FontWeight.ToString gives one name per numeric weight, and several WPF names
                // share a number (Regular and Normal are both 400, Heavy and Black both 900). A
                // weight converted from one member can therefore come back as another member with
                // the same weight. If the enum has no member of that name, the result falls to
                // Normal.
                if (Enum.TryParse(weight.ToString(), out InlineFontWeight result))
                {
                    return result;
                }
            }

            // Input that is not a FontWeight, or a name the enum lacks, gives Normal.
            return InlineFontWeight.Normal;
        }
    }
}
