/*
 * Follows keyboard focus inside this content control and shows a halo beside the focused element.
 * When focus moves, the control raises a direct FocusChanged event. Handlers may return items, a
 * replacement element and an alignment. A non-empty item list makes that element the Target.
 * Setting Target computes HaloLocation, opens the halo and restores focus if opening moved it;
 * clearing Target hides and closes the halo. While the halo is open, a click-outside handler is
 * registered through the toolkit container. Scrolling the halo out of range, clicking outside and
 * IsDragging changes all clear Target. _isOpening suppresses focus handling while opening is in
 * progress.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Melmedex.Toolkit.Common.Extensions;
using Melmedex.Toolkit.Wpf.Controls.Radial;
using Melmedex.Toolkit.Wpf.Extensions;
using Melmedex.Toolkit.Wpf.Extensions.Events;

namespace Melmedex.Toolkit.Wpf.Controls
{
	[TemplatePart(Name = "PART_HaloButton", Type = typeof(MelmedexHaloButton))]
	public class MelmedexHaloStalkerControl : ContentControl
	{
		/// <summary>
		/// Backed by an inherited attached property with a default of 40, so any descendant can
		/// read it through GetHaloDepth.
		/// </summary>
		[TypeConverter(typeof(LengthConverter))]
		public double HaloDepth
		{
			get => (double)GetValue(HaloDepthProperty);
			set => SetValue(HaloDepthProperty, value);
		}

		public event MelmedexHaloStalkerFocusChangedEventHandler FocusChanged
		{
			add
			{
				AddHandler(FocusChangedEvent, value);
			}
			remove
			{
				RemoveHandler(FocusChangedEvent, value);
			}
		}

		public VerticalAlignment HaloVerticalAlignment
		{
			get => (VerticalAlignment)GetValue(HaloVerticalAlignmentProperty);
			set => SetValue(HaloVerticalAlignmentProperty, value);
		}

		public Point HaloLocation
		{
			get => (Point)GetValue(HaloLocationProperty);
			set => SetValue(HaloLocationProperty, value);
		}

		public Visibility HaloVisibility
		{
			get => (Visibility)GetValue(HaloVisibilityProperty);
			set => SetValue(HaloVisibilityProperty, value);
		}

		public Style HaloItemContainerStyle
		{
			get => (Style)GetValue(HaloItemContainerStyleProperty);
			set => SetValue(HaloItemContainerStyleProperty, value);
		}

		public DataTemplate HaloItemTemplate
		{
			get => (DataTemplate)GetValue(HaloItemTemplateProperty);
			set => SetValue(HaloItemTemplateProperty, value);
		}

		public System.Collections.IEnumerable HaloItemsSource
		{
			get => (System.Collections.IEnumerable)GetValue(HaloItemsSourceProperty);
			set => SetValue(HaloItemsSourceProperty, value);
		}

		public FrameworkElement Target
		{
			get => (FrameworkElement)GetValue(TargetProperty);
			set => SetValue(TargetProperty, value);
		}

		/// <summary>
		/// The flag is set only for the duration of SetValue, so focus changes raised while the
		/// halo opens are ignored by OnGotKeyboardFocus. The finally block resets it even if a
		/// callback throws. Bindings and direct SetValue calls bypass this setter and do not get
		/// the flag.
		/// </summary>
		public bool HaloIsOpen
		{
			get => (bool)GetValue(HaloIsOpenProperty);
			set
            {
				try
				{
					_isOpening = true;
					SetValue(HaloIsOpenProperty, value);
				}
				finally
                {
					_isOpening = false;
                }
            }
		}

		public Type HaloItemContainerType
		{
			get => (Type)GetValue(HaloItemContainerTypeProperty);
			set => SetValue(HaloItemContainerTypeProperty, value);
		}

		/// <summary>
		/// Stays null until a template supplying PART_HaloButton has been applied.
		/// </summary>
		public MelmedexHaloButton HaloButton => _button;

		public static double GetHaloDepth(DependencyObject obj) => (double)obj.GetValue(HaloDepthProperty);

		/// <summary>
		/// Order matters here. The location is computed before opening, and if opening moved
		/// keyboard focus, focus is handed back with _isOpening set so the return trip does not
		/// re-run the focus logic. A null Target hides the halo first and then closes it.
		/// </summary>
		private static void TargetPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is MelmedexHaloStalkerControl haloButton)
			{
				if (e.NewValue != null)
				{
					haloButton.UpdateHaloLocation();
					var previouslyFocused = Keyboard.FocusedElement;
					haloButton.HaloIsOpen = true;
					if (Keyboard.FocusedElement != previouslyFocused)
					{
						haloButton._isOpening = true;
						Keyboard.Focus(previouslyFocused);
						haloButton._isOpening = false;
					}
					haloButton.HaloVisibility = Visibility.Visible;
					return;
				}
				haloButton.HaloVisibility = Visibility.Hidden;
				haloButton.HaloIsOpen = false;
			}
		}

		/// <summary>
		/// Ties the click-outside subscription to the open state, so the handler is registered only
		/// while the halo is open.
		/// </summary>
		private static void HaloIsOpenedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if (d is MelmedexHaloStalkerControl haloStalker)
			{
				if (haloStalker.HaloIsOpen)
				{
					ToolkitContainer.Instance.Resolve<IContainerEvents>().AddClickOutsideOfVisualEventHandler(haloStalker, haloStalker.OnClickOutside);
					return;
				}
				ToolkitContainer.Instance.Resolve<IContainerEvents>().RemoveClickOutsideOfVisualEventHandler(haloStalker, haloStalker.OnClickOutside);
			}
		}

		/// <summary>
		/// ScrollChanged bubbles up from any ScrollViewer inside the content, so scrolling anywhere
		/// inside re-places the halo.
		/// </summary>
		public MelmedexHaloStalkerControl() => AddHandler(ScrollViewer.ScrollChangedEvent, new RoutedEventHandler(OnScrollChanged));

		private void OnScrollChanged(object sender, RoutedEventArgs e)
		{
			if (_button == null)
			{
				return;
			}
			UpdateHaloLocation();
			// The halo must lie entirely within the control's height. Example: with ActualHeight
			// 500 and a 40-high button, Y must stay between 0 and 460; a Y of 470 clears Target.
			if (HaloLocation.Y.IsLessThan(0.0) || HaloLocation.Y.IsGreaterThan(ActualHeight - _button.ActualHeight))
			{
				Target = null;
				HaloVerticalAlignment = _defaultHaloVericalAlignment;
			}
		}

		private void OnClickOutside()
        {
			// Targets inside a Popup or ContextMenu keep the halo, because clicks there count as
			// outside this visual.
			if (Target != null && Target.FindParent<Popup>() == null && Target.FindParent<ContextMenu>() == null)
            {
				Target = null;
				HaloVerticalAlignment = _defaultHaloVericalAlignment;
			}
        }

		/// <summary>
		/// The location is updated only while focus is inside this control and a Target is set;
		/// otherwise HaloLocation keeps its last value. X is always this control's right edge.
		/// </summary>
		private void UpdateHaloLocation()
		{
			if (IsKeyboardFocusWithin && Target != null)
			{
				Point pos = Target.TranslatePoint(new Point(0.0, 0.0), this);
				double targetActualHeight = Target.ActualHeight;
				double haloActualHeight = _button.ActualHeight;
				double verticalCenter;
				// Example: a target at Y=100 that is 60 high, with a 40-high halo, gives Y=100 for
				// Top, 120 for Bottom and 110 for Center. Stretch throws.
				switch (HaloVerticalAlignment)
				{
					case VerticalAlignment.Top:
						verticalCenter = pos.Y;
						break;
					case VerticalAlignment.Bottom:
						verticalCenter = pos.Y + targetActualHeight - haloActualHeight;
						break;
					case VerticalAlignment.Center:
						verticalCenter = pos.Y + targetActualHeight / 2.0 - haloActualHeight / 2.0;
						break;
					default:
						throw new NotImplementedException();
				}
				HaloLocation = new Point(ActualWidth, verticalCenter);
				// An open dropdown window has to be re-centered whenever the halo moves.
				if (_button != null && _button.IsOpen)
				{
					_button.DropdownWindow.CenterHaloOverButtonAsync();
				}
			}
		}

		protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
		{
			OnGotKeyboardFocus(e.NewFocus);
			base.OnGotKeyboardFocus(e);
		}

		/// <summary>
		/// The halo is left alone while it is opening and while focus moves into the halo button
		/// itself, so using the halo does not dismiss it.
		/// </summary>
		public void OnGotKeyboardFocus(IInputElement newFocus)
		{
			if (_isOpening)
			{
				return;
			}
			if (_button != null && _button.IsKeyboardFocusWithin)
			{
				return;
			}
			HaloVisibility = Visibility.Hidden;
			bool stalkerVisible = false;
			System.Collections.IEnumerable haloItemsSource = null;
			FrameworkElement focusedElement = null;
			if (IsKeyboardFocusWithin)
			{
				focusedElement = (newFocus as FrameworkElement);
				if (focusedElement != null)
				{
					MelmedexHaloStalkerFocusChangedEventArgs args = new MelmedexHaloStalkerFocusChangedEventArgs(FocusChangedEvent, focusedElement);
					RaiseEvent(args);
					// Cast plus Any reads at most the first item. An empty source is treated like
					// no handler answer, and the halo is cleared.
					if (args.HaloItemsSource != null && System.Linq.Enumerable.Any(System.Linq.Enumerable.Cast<object>(args.HaloItemsSource)))
					{
						haloItemsSource = args.HaloItemsSource;
						focusedElement = args.FocusedElement;
						// The alignment is set before Target because the Target callback uses it
						// to compute the location. Assigning the same element again does not fire
						// that callback.
						HaloVerticalAlignment = args.VerticalAlignment;
						Target = focusedElement;
						HaloVisibility = Visibility.Visible;
						stalkerVisible = true;
					}
				}
			}
			// Always overwritten, with null whenever no halo is shown.
			HaloItemsSource = haloItemsSource;
			if (!stalkerVisible)
			{
				Target = null;
				HaloVerticalAlignment = _defaultHaloVericalAlignment;
			}
		}

		public override void OnApplyTemplate()
		{
			// A missing part is tolerated and leaves _button unchanged; OnScrollChanged then does
			// nothing while it is null.
			if (Template.FindName("PART_HaloButton", this) is MelmedexHaloButton haloButton)
			{
				_button = haloButton;
			}
			base.OnApplyTemplate();
		}

		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			// Any change to IsDragging on this control, whether drag start or drag end, dismisses
			// the halo.
			if (e.Property == MelmedexDragControl.IsDraggingProperty)
			{
				Target = null;
				HaloVerticalAlignment = _defaultHaloVericalAlignment;
			}
			base.OnPropertyChanged(e);
		}

		/// <summary>
		/// Serves both as the alignment property's default and as the value restored each time
		/// Target is cleared.
		/// </summary>
		private static readonly VerticalAlignment _defaultHaloVericalAlignment = VerticalAlignment.Top;
		/// <summary>
		/// With Direct routing, only handlers attached to this control receive the event.
		/// </summary>
		public static readonly RoutedEvent FocusChangedEvent = EventManager.RegisterRoutedEvent("FocusChanged", RoutingStrategy.Direct, typeof(MelmedexHaloStalkerFocusChangedEventHandler), typeof(MelmedexHaloStalkerControl));
		public static readonly DependencyProperty HaloLocationProperty = DependencyProperty.Register("HaloLocation", typeof(Point), typeof(MelmedexHaloStalkerControl), new PropertyMetadata(new Point(0.0, 0.0)));
		public static readonly DependencyProperty HaloVisibilityProperty = DependencyProperty.Register("HaloVisibility", typeof(Visibility), typeof(MelmedexHaloStalkerControl), new PropertyMetadata(Visibility.Hidden));
		public static readonly DependencyProperty HaloItemContainerStyleProperty = DependencyProperty.Register("HaloItemContainerStyle", typeof(Style), typeof(MelmedexHaloStalkerControl), new PropertyMetadata(null));
		public static readonly DependencyProperty HaloItemTemplateProperty = DependencyProperty.Register("HaloItemTemplate", typeof(DataTemplate), typeof(MelmedexHaloStalkerControl), new PropertyMetadata(null));
		public static readonly DependencyProperty HaloItemsSourceProperty = DependencyProperty.Register("HaloItemsSource", typeof(System.Collections.IEnumerable), typeof(MelmedexHaloStalkerControl), new PropertyMetadata(null));
		public static readonly DependencyProperty HaloIsOpenProperty = DependencyProperty.Register("HaloIsOpen", typeof(bool), typeof(MelmedexHaloStalkerControl), new PropertyMetadata(false, new PropertyChangedCallback(HaloIsOpenedPropertyChanged)));
		public static readonly DependencyProperty HaloItemContainerTypeProperty = DependencyProperty.Register("HaloItemContainerType", typeof(Type), typeof(MelmedexHaloStalkerControl), new PropertyMetadata(typeof(MelmedexRadialPopupLayoutItem)));
		public static readonly DependencyProperty TargetProperty = DependencyProperty.Register("Target", typeof(FrameworkElement), typeof(MelmedexHaloStalkerControl), new PropertyMetadata(null, new PropertyChangedCallback(TargetPropertyChanged)));
		public static readonly DependencyProperty HaloVerticalAlignmentProperty = DependencyProperty.Register("HaloVerticalAlignment", typeof(VerticalAlignment), typeof(MelmedexHaloStalkerControl), new PropertyMetadata(_defaultHaloVericalAlignment));
		public static readonly DependencyProperty HaloDepthProperty = DependencyProperty.RegisterAttached("HaloDepth", typeof(double), typeof(MelmedexHaloStalkerControl), new FrameworkPropertyMetadata(40.0, FrameworkPropertyMetadataOptions.Inherits));

		static MelmedexHaloStalkerControl() => FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexHaloStalkerControl), new FrameworkPropertyMetadata(typeof(MelmedexHaloStalkerControl)));

		/// <summary>
		/// True only while the halo is opening or focus is being restored; OnGotKeyboardFocus
		/// returns early when it is set.
		/// </summary>
		private bool _isOpening;
		private MelmedexHaloButton _button;
    }
}
