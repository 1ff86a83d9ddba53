/*
 * Adapts an integer mapping function to a double mapping function and back, converting arguments
 * and results with System.Convert.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    public class ValueFunctionConverter: IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Func<int, int> valueFunction)
            {
                // Convert.ToInt32 rounds to the nearest integer, ties to even: 2.6 passes 3, 2.5
                // passes 2, 3.5 passes 4; the int result widens to double exactly.
                return new Func<double, double>((doubleInputVal) =>
                    System.Convert.ToDouble(valueFunction(System.Convert.ToInt32(doubleInputVal))));
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Func<double, double> valueFunction)
            {
                // The int argument widens exactly, while the double result is rounded to nearest
                // even; a result outside the int range throws OverflowException when the function
                // is called.
                return new Func<int, int>((intInputVal) =>
                    System.Convert.ToInt32(valueFunction(System.Convert.ToDouble(intInputVal))));
            }

            return null;
        }
    }
}
