using System;
using System.Globalization;
using System.Windows.Data;

using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// Converter for converting <see cref="OptionSparklineSliderDepth"/> to <see cref="double"/>.
    /// </summary>
    public class OptionSparklineSliderDepthConverter : IValueConverter
    {
        /// <summary>
        /// Small size of the slider.
        /// </summary>
        public const double SmallSize = 10;

        /// <summary>
        /// Medium size of the slider.
        /// </summary>
        public const double MediumSize = 30;

        /// <summary>
        /// Large size of the slider.
        /// </summary>
        public const double LargeSize = 80;

        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Values are boxed doubles; the target property must accept double, not int.
            if (value is OptionSparklineSliderDepth size)
            {
                switch (size)
                {
                    case OptionSparklineSliderDepth.Small:
                        return SmallSize;
                    case OptionSparklineSliderDepth.Medium:
                        return MediumSize;
                    case OptionSparklineSliderDepth.Large:
                        return LargeSize;
                }
            }

            // Null, other types and unnamed enum values fall back to the medium size of 30, not
            // zero, so the slider keeps a visible depth.
            return MediumSize;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only; writing the size back throws.
            throw new NotImplementedException();
        }
    }
}
