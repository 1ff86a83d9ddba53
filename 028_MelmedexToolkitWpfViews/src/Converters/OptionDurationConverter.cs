using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters {
	/// <summary>
	/// This class implements the <see cref="IValueConverter"/> class to transform a <see cref="OptionDuration"/> into <see cref="Duration"/>
	/// </summary>
    public class OptionDurationConverter : IValueConverter
    {
		/// <summary>
		/// The default duration in milliseconds.
		/// </summary>
        public const double DefaultTotalMilliseconds = 500d;

		/// <summary>
		/// The none duration in milliseconds.
		/// </summary>
		public const double NoneTotalMilliseconds = 0d;

		/// <summary>
		/// The short duration in milliseconds.
		/// </summary>
		public const double ShortTotalMilliseconds = 500d;

		/// <summary>
		/// The long duration in milliseconds.
		/// </summary>
		public const double LongTotalMilliseconds = 1500d;

		/// <summary>
		/// Converts an <see cref="OptionDuration"/> into a <see cref="Duration"/>.
		/// </summary>
		/// <param name="value">The duration.</param>
		/// <param name="targetType">N/A.</param>
		/// <param name="parameter">N/A.</param>
		/// <param name="culture">N/A.</param>
		/// <returns>The duration object.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Non-OptionDuration input, including null, skips the switch and yields UnsetValue.
            if (value is OptionDuration optionDuration)
            {
                switch (optionDuration)
                {
                    // None produces a zero-length Duration, so an animation completes immediately
                    // rather than being skipped.
                    case OptionDuration.None:
                        return new Duration(TimeSpan.FromMilliseconds(NoneTotalMilliseconds));

                    // Short and the default both resolve to 500 ms, so an unlisted member behaves
                    // like Short.
                    case OptionDuration.Short:
                        return new Duration(TimeSpan.FromMilliseconds(ShortTotalMilliseconds));

                    case OptionDuration.Long:
                        // Long resolves to 1500 ms, three times the Short duration.
                        return new Duration(TimeSpan.FromMilliseconds(LongTotalMilliseconds));

                    default:
                        return new Duration(TimeSpan.FromMilliseconds(DefaultTotalMilliseconds));
                }
            }

            // UnsetValue tells the binding to use the property's fallback or default value instead
            // of a Duration.
            return DependencyProperty.UnsetValue;
        }

		/// <summary>
		/// This method is not implemented.
		/// </summary>
		/// <param name="value">N/A.</param>
		/// <param name="targetType">N/A.</param>
		/// <param name="parameter">N/A.</param>
		/// <param name="culture">N/A.</param>
		/// <returns>N/A.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This converter is one-way only; bindings using it must not push values back to the
            // source.
            throw new NotImplementedException();
        }
    }
}
