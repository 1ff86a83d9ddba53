using System;
using System.Globalization;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls.Animations;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters {
    /// <summary>
    /// This class implements the <see cref="IValueConverter"/> class to transform a <see cref="OptionBackgroundAnimation"/> into <see cref="BackgroundAnimation"/>
    /// </summary>
	public class OptionBackgroundAnimationConverter : IValueConverter
    {
        /// <summary>
        /// Converts an <see cref="OptionBackgroundAnimation"/> into a <see cref="BackgroundAnimation"/>.
        /// </summary>
        /// <param name="value">The animation.</param>
        /// <param name="targetType">N/A.</param>
        /// <param name="parameter">N/A.</param>
        /// <param name="culture">N/A.</param>
        /// <returns>The animation object.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
#pragma warning disable IDE0007
            // The cast maps by underlying numeric value, so each OptionBackgroundAnimation member
            // must keep the same number as its BackgroundAnimation counterpart. Adding or
            // reordering members in only one enum shifts the mapping without any error.
            return (BackgroundAnimation)value;
#pragma warning restore IDE0007
        }

        /// <summary>
        /// Converts a <see cref="BackgroundAnimation"/> into an <see cref="OptionBackgroundAnimation"/>.
        /// </summary>
        /// <param name="value">The animation.</param>
        /// <param name="targetType">N/A.</param>
        /// <param name="parameter">N/A.</param>
        /// <param name="culture">N/A.</param>
        /// <returns>The animation object.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
#pragma warning disable IDE0007
            // This is the same numeric mapping in reverse, so both enums must stay aligned member
            // for member.
            return (OptionBackgroundAnimation)value;
#pragma warning restore IDE0007
        }
    }
}
