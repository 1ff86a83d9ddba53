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
	}
}
