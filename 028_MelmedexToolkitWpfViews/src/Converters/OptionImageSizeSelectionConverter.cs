using System;
using System.Globalization;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters
{
    /// <summary>
    /// This class implements the <see cref="IMultiValueConverter"/> class to transform a <see cref="OptionImageSize"/> and <see cref="OptionImageKeySelector"/> pair into a <see cref="double"/>.
    /// </summary>
    public class OptionImageSizeSelectionConverter : IMultiValueConverter
    {
        #region Fields

        private static readonly OptionImageSizeConverter _converter = new OptionImageSizeConverter();

        #endregion 
        
        /// <summary>
        /// Converts a <see cref="OptionImageSize"/> and <see cref="OptionImageKeySelector"/> pair into a <see cref="double"/>.
        /// </summary>
        /// <param name="values">The size and selector pair.</param>
        /// <param name="targetType">N/A.</param>
        /// <param name="parameter">N/A.</param>
        /// <param name="culture">N/A.</param>
        /// <returns>The double object.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The image key is read from values[0] and becomes an empty string when it is null.
            var imageKey = System.Convert.ToString(values[0]);

            if (values[1] is OptionImageKeySelector viewModel)
            {
                // Large is used when the selector provides no size function.
                var size = viewModel.SelectImageSize != null ? viewModel.SelectImageSize(imageKey) : OptionImageSize.Large;
                // The size passes through without a parameter, so None yields UnsetValue rather
                // than MinValue.
                return _converter.Convert(size, typeof(double), null, CultureInfo.InvariantCulture);
            }

            // Large is also the fallback when values[1] is not an OptionImageKeySelector.
            return _converter.Convert(OptionImageSize.Large, typeof(double), null, CultureInfo.InvariantCulture);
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
