using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// This class implements the <see cref="IMultiValueConverter"/> class to transform a <see cref="OptionImageSizeConstraint"/> and a <see cref="OptionImageSize"/> pair into a <see cref="double"/>.
    /// </summary>
    public class OptionImageMaxHeightConverter: IMultiValueConverter
    {
        #region Fields

        private readonly OptionImageSizeConverter _imageSizeConverter = new OptionImageSizeConverter();

        #endregion 
        
        /// <summary>
        /// Converts an <see cref="OptionImageSizeConstraint"/> and a <see cref="OptionImageSize"/> pair into a <see cref="double"/>.
        /// </summary>
        /// <param name="values">The image values.</param>
        /// <param name="targetType">N/A.</param>
        /// <param name="parameter">N/A.</param>
        /// <param name="culture">N/A.</param>
        /// <returns>The double object.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Fewer than two values, or values of the wrong types, give PositiveInfinity, which
            // means height is not limited.
            if (values != null && values.Length > 1)
            {
                if (values[0] is OptionImageSizeConstraint imageConstraint)
                {
                    if (values[1] is OptionImageSize imageSize)
                    {
                        // Height is limited only for the FixedWidthHeight and FixedHeight
                        // constraints; FixedWidth leaves it unbounded.
                        if (imageConstraint.Equals(OptionImageSizeConstraint.FixedWidthHeight) || imageConstraint.Equals(OptionImageSizeConstraint.FixedHeight))
                        {
                            if (!imageSize.Equals(OptionImageSize.None))
                            {
                                // The size's numeric value becomes the pixel limit. If it is 32,
                                // MaxHeight becomes 32.0.
                                return _imageSizeConverter.Convert(imageSize, null, null, culture);
                            }
                        }

                        // A None size under a fixed constraint also leaves the height unbounded.
                        return double.PositiveInfinity;
                    }
                }
            }

            return double.PositiveInfinity;
        }

        /// <summary>
        /// This method is not implemented.
        /// </summary>
        /// <param name="value">N/A.</param>
        /// <param name="targetTypes">N/A.</param>
        /// <param name="parameter">N/A.</param>
        /// <param name="culture">N/A.</param>
        /// <returns>N/A.</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
