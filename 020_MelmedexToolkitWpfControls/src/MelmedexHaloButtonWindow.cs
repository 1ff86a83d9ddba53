/*
 * Positions a transparent, borderless overlay window so that a radial halo of items and a center
 * element sit over a MelmedexHaloButton. Assigning HaloButton attaches weak handlers to that
 * button's Opened and Closed events. Opening queues a reposition on the dispatcher, and closing
 * hides the canvas. OnApplyTemplate looks up the three named parts and throws if any is absent.
 * Positioning runs on Loaded, on size changes of PART_Center and after the template is applied.
 * CenterHaloOverButton keeps the canvas hidden while it sizes the window and moves the parts, and
 * makes it visible only after every placement is done.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Melmedex.Toolkit.Wpf.Controls.Geometry;
using Melmedex.Toolkit.Wpf.Controls.Radial;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls
{
	[TemplatePart(Name = "PART_Canvas", Type = typeof(Canvas))]
	[TemplatePart(Name = "PART_HaloContainer", Type = typeof(MelmedexRadialFlyoutList))]
	[TemplatePart(Name = "PART_Center", Type = typeof(FrameworkElement))]
	public class MelmedexHaloButtonWindow : Window
	{
		public Canvas PartCanvas { get; set; }

		public FrameworkElement PartCenter { get; set; }

		public MelmedexRadialFlyoutList PartHaloContainer { get; set; }

		public MelmedexHaloButton HaloButton
		{
			get => (MelmedexHaloButton)GetValue(HaloButtonProperty);
			set => SetValue(HaloButtonProperty, value);
		}

		public double HaloCanvasOpacity
		{
			get => (double)GetValue(HaloCanvasOpacityProperty);
			set => SetValue(HaloCanvasOpacityProperty, value);
		}

		private static void HaloButtonPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
			if (d is MelmedexHaloButtonWindow window)
			{
				if (e.OldValue is MelmedexHaloButton oldButton)
				{
					// Detach from the replaced button so it no longer shows or hides this window.
					// Because the weak event manager is used, the button does not keep the window
					// alive.
					WeakEventManager<MelmedexHaloButton, RoutedEventArgs>.RemoveHandler(oldButton, "Opened", window.OnDropdownOpened);
					WeakEventManager<MelmedexHaloButton, RoutedEventArgs>.RemoveHandler(oldButton, "Closed", window.OnDropdownClosed);
				}

				if (e.NewValue is MelmedexHaloButton newButton)
				{
					WeakEventManager<MelmedexHaloButton, RoutedEventArgs>.AddHandler(newButton, "Opened", window.OnDropdownOpened);
					WeakEventManager<MelmedexHaloButton, RoutedEventArgs>.AddHandler(newButton, "Closed", window.OnDropdownClosed);
				}

				// Re-place the halo for the new button, or for no button, after the current call
				// returns.
				window.CenterHaloOverButtonAsync();
			}
		}

		public static readonly RoutedCommand CloseHaloCommand = new RoutedCommand();
		public static readonly DependencyProperty HaloButtonProperty = DependencyProperty.Register("HaloButton", typeof(MelmedexHaloButton), typeof(MelmedexHaloButtonWindow), new PropertyMetadata(null, new PropertyChangedCallback(HaloButtonPropertyChanged)));
		public static readonly DependencyProperty HaloCanvasOpacityProperty = DependencyProperty.Register("HaloCanvasOpacity", typeof(double), typeof(MelmedexHaloButtonWindow), new PropertyMetadata(1.0));

		static MelmedexHaloButtonWindow() => FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexHaloButtonWindow), new FrameworkPropertyMetadata(typeof(MelmedexHaloButtonWindow)));

		public MelmedexHaloButtonWindow()
		{
			// WPF requires WindowStyle.None when AllowsTransparency is true, so these two settings
			// must stay together.
			AllowsTransparency = true;
			WindowStyle = WindowStyle.None;
			CommandBindings.Add(new CommandBinding(CloseHaloCommand, CloseHaloCommandExecuted));
			Loaded += (s, e) => CenterHaloOverButton();
		}

		/// <summary>
		/// Closing goes through the button's IsOpen rather than through the window itself. When no
		/// button is assigned, the command does nothing.
		/// </summary>
		private void CloseHaloCommandExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			if (HaloButton != null)
			{
				HaloButton.IsOpen = false;
			}
		}

		private void OnDropdownOpened(object sender, RoutedEventArgs e) => CenterHaloOverButtonAsync();

		private void OnDropdownClosed(object sender, RoutedEventArgs e)
		{
			if (PartCanvas != null)
			{
				PartCanvas.Visibility = Visibility.Hidden;
			}
		}

		public override void OnApplyTemplate()
		{
			PartCenter = (Template.FindName("PART_Center", this) as FrameworkElement);
			if (PartCenter == null)
			{
				throw new InvalidOperationException("TemplatePart missing: PART_Center");
			}
			PartCenter.AddHandler(FrameworkElement.SizeChangedEvent, new SizeChangedEventHandler((s, e) => CenterHaloOverButton()));
			PartHaloContainer = (Template.FindName("PART_HaloContainer", this) as MelmedexRadialFlyoutList);
			if (PartHaloContainer == null)
			{
				throw new InvalidOperationException("TemplatePart missing: PART_HaloContainer");
			}
			PartCanvas = (Template.FindName("PART_Canvas", this) as Canvas);
			if (PartCanvas == null)
			{
				throw new InvalidOperationException("TemplatePart missing: PART_Canvas");
			}
			// The canvas starts hidden so nothing is drawn until a positioning pass completes.
			PartCanvas.Visibility = Visibility.Hidden;
			base.OnApplyTemplate();
			// Runs deferred rather than directly, after base template handling has finished.
			CenterHaloOverButtonAsync();
		}

		/// <summary>
		/// Returns at once; the actual work is queued at Render priority and nothing waits for it
		/// to finish.
		/// </summary>
		public void CenterHaloOverButtonAsync() => Dispatcher.BeginInvoke(new Action(CenterHaloOverButton), DispatcherPriority.Render, Array.Empty<object>());

		public void CenterHaloOverButton()
		{
			// Every part and the button must be loaded and attached to a presentation source,
			// because the coordinate transforms below need live visual trees. An early return
			// leaves the canvas visibility as it was.
			if (!IsLoaded || !IsVisible || PartCanvas == null || PresentationSource.FromVisual(PartCanvas) == null || PartHaloContainer == null || PresentationSource.FromVisual(PartHaloContainer) == null || PartCenter == null || PresentationSource.FromVisual(PartCenter) == null || HaloButton == null || PresentationSource.FromVisual(HaloButton) == null)
			{
				return;
			}
			// Hidden first, so if the off-window check below bails out, the halo stays hidden
			// instead of being shown at a stale position.
			PartCanvas.Visibility = Visibility.Hidden;
			Window window = HaloButton.FindParent<Window>();
			if (window != null && HaloButton != null)
			{
				// The button's rectangle is measured in its host window from its top-left corner.
				// Example: a window of 800x600 and a 40x40 button at (820,10) do not intersect, so
				// the halo is not shown. When no host window is found, the check is skipped.
				Rect windowRectangle = new Rect(new Size(window.ActualWidth, window.ActualHeight));
				Point point = HaloButton.TransformToAncestor(window).Transform(new Point(0.0, 0.0));
				Rect buttonRectangle = new Rect(point, new Size(HaloButton.ActualWidth, HaloButton.ActualHeight));
				if (!windowRectangle.IntersectsWith(buttonRectangle))
				{
					return;
				}
			}
			// The overlay window takes the position and size of the rect returned for the button,
			// and the canvas is given the same size so that it fills the window.
			Rect screenRect = HaloButton.DpiScaledScreenFromPoint(new Point(0.0, 0.0));
			Left = screenRect.Left;
			Top = screenRect.Top;
			Width = screenRect.Width;
			Height = screenRect.Height;
			PartCanvas.Width = screenRect.Width;
			PartCanvas.Height = screenRect.Height;
			// These defaults make both offset terms zero when the container has no geometry, so
			// the container's top-left then lands on the button center.
			Rect actualHaloBounds = new Rect(new Point(0.0, 0.0), new Point(0.0, 0.0));
			Point haloContainerArcCenter = default(Point);
			if (RadialGeometry.GetActualGeometry(PartHaloContainer)?.Geometry != null)
			{
				actualHaloBounds = RadialGeometry.GetActualGeometry(PartHaloContainer).Geometry.Bounds;
				haloContainerArcCenter = RadialGeometry.GetActualGeometry(PartHaloContainer).ArcCenter;
			}
			// The button's center, converted into this window's coordinates, is the anchor for
			// both parts.
			Point haloButtonCenter = HaloButton.TranslatePoint(new Point(HaloButton.ActualWidth / 2.0, HaloButton.ActualHeight / 2.0), this);
			if (PartHaloContainer != null)
			{
				// The container is shifted so that its arc center falls on the button center.
				// Example: a center X of 200, bounds.X of 10 and ArcCenter.X of 70 give Left = 200
				// + 10 - 70 = 140.
				Canvas.SetLeft(PartHaloContainer, haloButtonCenter.X + actualHaloBounds.X - haloContainerArcCenter.X);
				Canvas.SetTop(PartHaloContainer, haloButtonCenter.Y + actualHaloBounds.Y - haloContainerArcCenter.Y);
			}
			// Centers PART_Center on the button. Example: a 32-wide element with a center X of 200
			// gets Left 184.
			Canvas.SetLeft(PartCenter, haloButtonCenter.X - PartCenter.ActualWidth / 2.0);
			Canvas.SetTop(PartCenter, haloButtonCenter.Y - PartCenter.ActualHeight / 2.0);
			PartCanvas.Visibility = Visibility.Visible;
		}
	}
}
