/*
 * Carries the newly focused element to FocusChanged handlers and returns their answer: halo items,
 * a possibly replaced element and a vertical alignment, which defaults to Top.
 */
using System.Windows;

namespace Melmedex.Toolkit.Wpf.Controls
{
	public class MelmedexHaloStalkerFocusChangedEventArgs : RoutedEventArgs
	{
		public MelmedexHaloStalkerFocusChangedEventArgs(RoutedEvent routedEvent, FrameworkElement focused) : base(routedEvent) => FocusedElement = focused;

		public FrameworkElement FocusedElement
		{
			get;
			set;
		}

		public System.Collections.IEnumerable HaloItemsSource
		{
			get;
			set;
		}

		public VerticalAlignment VerticalAlignment { get; set; }
	}
}
