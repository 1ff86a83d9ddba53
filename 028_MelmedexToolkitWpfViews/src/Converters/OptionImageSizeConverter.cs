using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// This class implements the <see cref="IValueConverter"/> class to transform a <see cref="OptionImageSize"/> into a <see cref="double"/>.
    /// </summary>
    public class OptionImageSizeConverter : IValueConverter
	{
        /// <summary>
        /// Converts an <see cref="OptionImageSize"/> into a <see cref="double"/>.
        /// </summary>
        /// <param name="value">The size.</param>
        /// <param name="targetType">N/A.</param>
        /// <param name="parameter">If parameter has value 'True', <see cref="OptionImageSize.None"/> will be converted to <see cref="double.MinValue"/>.</param>
        /// <param name="culture">N/A.</param>
        /// <returns>The double object.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The input must be an OptionImageSize; other types are not handled here.
            var size = (OptionImageSize)value;

            if (size == OptionImageSize.None)
            {
                // Only a boxed bool true selects MinValue. The string "True" from XAML is not a
                // bool and so still yields UnsetValue.
                if (parameter is bool param && param)
                {
                    return double.MinValue;
                }

                // UnsetValue lets the target property keep its default value.
                return DependencyProperty.UnsetValue;
            }

            // The enum's numeric value is the size in units. If it is 48, the result is 48.0.
            return System.Convert.ToDouble((int)size);
        }

        /// <summary>
        /// Converts a <see cref="double"/> into an <see cref="OptionImageSize"/>.
        /// </summary>
        /// <param name="value">The size.</param>
        /// <param name="targetType">N/A.</param>
        /// <param name="parameter">N/A.</param>
        /// <param name="culture">N/A.</param>
        /// <returns>The option size object.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is double size)
			{
				// Zero and negative doubles map to None.
				if (size > 0d)
				{
                    // Convert.ToInt32 rounds to the nearest integer, with halves going to even, so
                    // 47.6 becomes 48 before the lookup.
                    var sizeInt = System.Convert.ToInt32(size);

                    // Only numbers that equal a declared member are accepted; any other size maps
                    // to None.
                    if (Enum.IsDefined(typeof(OptionImageSize), sizeInt))
                    {
                        return (OptionImageSize)sizeInt;
                    }
                }
			}

			return OptionImageSize.None;
		}
	}
}
