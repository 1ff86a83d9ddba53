using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls
{
	/// <summary>
	/// Represents a control that draws a focus frame.
	/// </summary>
	public class MelmedexFocusFrame : Control
	{
		/// <summary>
		/// Gets or sets a collection of <see cref="double"/> values that indicate
		/// the pattern of dashes and gaps that is used to outline the focus frame.
		/// </summary>
		[TypeConverter(typeof(DoubleCollectionConverter))]
		public DoubleCollection DashArray
		{
			// Null is the default, so the frame takes its dash pattern from the style or template
			// unless one is set.
			get { return (DoubleCollection)GetValue(DashArrayProperty); }
			set { SetValue(DashArrayProperty, value); }
		}

		/// <summary>
		/// Identifies the <see cref="DashArray"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty DashArrayProperty =

			DependencyProperty.Register("DashArray", typeof(DoubleCollection),
			typeof(MelmedexFocusFrame), new PropertyMetadata(null));

		/// <summary>
		/// The default style is looked up by this type, so the frame shows nothing without a
		/// matching theme style.
		/// </summary>
		static MelmedexFocusFrame()
		{
			DefaultStyleKeyProperty.OverrideMetadata(
				typeof(MelmedexFocusFrame), new FrameworkPropertyMetadata(typeof(MelmedexFocusFrame)));
		}
	}
}
