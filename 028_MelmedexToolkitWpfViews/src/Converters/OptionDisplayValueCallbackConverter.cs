using System.Windows.Data;
using Melmedex.Toolkit.Wpf.Controls.Converters;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.Views.Converters {
	/// <summary>
	/// This class implements the <see cref="IValueConverter"/> class to transform a <see cref="OptionDisplayValueConverter"/> into <see cref="DisplayUnitConverter"/>
	/// </summary>
	/// <remarks>
	/// This is used to convert back and forth user defined converters to the <see cref="IValueConverter"/> interface.
	/// </remarks>
    public class OptionDisplayValueCallbackConverter : IValueConverter
    {
		/// <summary>
		/// These are the user-supplied callbacks wrapped by this converter. They are given once at
		/// construction and never replaced.
		/// </summary>
		private readonly OptionDisplayValueConverter _callbacks;
		/// <summary>
		/// One DisplayUnitConverter instance is shared by every instance of this class.
		/// </summary>
		private static readonly DisplayUnitConverter _fallback = new DisplayUnitConverter();

		/// <summary>
		/// The constructor is internal, so instances can only be created inside this assembly.
		/// </summary>
		internal OptionDisplayValueCallbackConverter(OptionDisplayValueConverter callbacks)
		{
			_callbacks = callbacks;
		}

		/// <summary>
		/// Converts a number to its display text with the user's callback, else with the <see cref="DisplayUnitConverter"/>.
		/// The parameter, when it is a format provider, formats the text; else the culture does.
		/// </summary>
		public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (_callbacks.ToDisplayString != null && value is double number)
			{
				return _callbacks.ToDisplayString(number, parameter as System.IFormatProvider ?? culture);
			}

			return _fallback.Convert(value, targetType, parameter, culture);
		}

		/// <summary>
		/// Converts display text back to a number with the user's callback, else with the <see cref="DisplayUnitConverter"/>.
		/// </summary>
		public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (_callbacks.FromDisplayString != null && value is string text)
			{
				return _callbacks.FromDisplayString(text, parameter as System.IFormatProvider ?? culture);
			}

			return _fallback.ConvertBack(value, targetType, parameter, culture);
		}
	}
}
