using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Melmedex.Toolkit.Wpf.Controls.Primitives;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls
{
	/// <summary>
	/// A layout control that is used within an Melmedex dropdown button.
	/// </summary>
	public class MelmedexFlyoutLayout : ContentControl, IMelmedexLockOpen
	{
		/// <summary>
		/// Identifies the <see cref="Geometry"/> dependency property.
		/// </summary>
		/// <remarks>Returns the background geometry of the layout control.</remarks>
		public static readonly DependencyProperty GeometryProperty;

		/// <summary>
		/// Identifies the <see cref="Target"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty TargetProperty;

		/// <summary>
		/// Identifies the <see cref="IsPreview"/> dependency property.
		/// </summary>
		/// <remarks>Returns whether or not the popup determines if the layout is open.</remarks>
		public static readonly DependencyProperty IsPreviewProperty;

		/// <summary>
		/// Identifies the <see cref="Standoff"/> dependency property.
		/// </summary>
		/// <remarks>Returns the standoff distance between the panel target and flyout layout.</remarks>
		public static readonly DependencyProperty StandoffProperty;

		/// <summary>
		/// Identifies the <see cref="TriangleWidthFactor"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty TriangleWidthFactorProperty;

		/// <summary>
		/// Identifies the <see cref="CornerRadius"/> dependency property.
		/// </summary>
		/// <remarks>Returns the corner radius of the flyout layout.</remarks>
		public static readonly DependencyProperty CornerRadiusProperty;

		/// <summary>
		/// Identifies the <see cref="LayoutCutout"/> dependency property.
		/// </summary>
		/// <remarks>Returns how deep the cutout extends into the rectangular shape of the layout.</remarks>
		public static readonly DependencyProperty LayoutCutoutProperty;

		/// <summary>
		/// Identifies the <see cref="FlyoutShape"/> dependency property.
		/// </summary>
		/// <remarks>The geometry of the layout shape.</remarks>
		public static readonly DependencyProperty FlyoutShapeProperty;

		/// <summary>
		/// Identifies the <see cref="FlyoutLayoutTreatment"/> dependency property.
		/// </summary>
		/// <remarks>The treatment of the layout that determines if the layout has a drop shadow or not.</remarks>
		public static readonly DependencyProperty FlyoutLayoutTreatmentProperty;

		/// <summary>
		/// Identifies the <see cref="HorizontalScrollPosition"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty HorizontalScrollPositionProperty;

		/// <summary>
		/// Identifies the <see cref="VerticalScrollPosition"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty VerticalScrollPositionProperty;

		/// <summary>
		/// Identifies the <see cref="HorizontalScrollBarVisibility"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty HorizontalScrollBarVisibilityProperty;

		/// <summary>
		/// Identifies the <see cref="VerticalScrollBarVisibility"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty VerticalScrollBarVisibilityProperty;

		/// <summary>
		/// Identifies the <see cref="LockOpen"/> dependency property.
		/// </summary>
		/// <remarks>Flyout will remain open till explicitly set to false.</remarks>
		public static readonly DependencyProperty LockOpenProperty;

		/// <summary>
		/// Only this class can set Geometry; outside code reads it through GeometryProperty and
		/// triggers a rebuild by coercing it.
		/// </summary>
		private static readonly DependencyPropertyKey GeometryPropertyKey;

		static MelmedexFlyoutLayout()
		{
			// The shape is computed in the coerce callback, so every CoerceValue(GeometryProperty)
			// rebuilds it from the current size, standoff, target and shape.
			GeometryPropertyKey = DependencyProperty.RegisterReadOnly(
				"Geometry",
				typeof(System.Windows.Media.Geometry),
				typeof(MelmedexFlyoutLayout),
				new FrameworkPropertyMetadata(null, null, GeometryPropertyCoerceValue));

			GeometryProperty = GeometryPropertyKey.DependencyProperty;

			// Changing Target moves the Opened handler from the old element to the new one, so
			// only the current target refreshes the geometry.
			TargetProperty = DependencyProperty.Register(
				"Target",
				typeof(FrameworkElement),
				typeof(MelmedexFlyoutLayout),
				new FrameworkPropertyMetadata(null, TargetPropertyChanged));

			IsPreviewProperty = DependencyProperty.Register(
				"IsPreview",
				typeof(bool),
				typeof(MelmedexFlyoutLayout),
				new FrameworkPropertyMetadata(false));

			// The 15-unit default is shaved off each side, leaving a margin for the pointer to sit
			// in; a 200 by 100 layout draws a 170 by 70 box.
			StandoffProperty = DependencyProperty.Register(
				"Standoff",
				typeof(Thickness),
				typeof(MelmedexFlyoutLayout),
				new FrameworkPropertyMetadata(new Thickness(15)));

			TriangleWidthFactorProperty = DependencyProperty.Register(
				"TriangleWidthFactor",
				typeof(double),
				typeof(MelmedexFlyoutLayout),
				new FrameworkPropertyMetadata(1.0));

			CornerRadiusProperty = DependencyProperty.Register(
				"CornerRadius",
				typeof(CornerRadius),
				typeof(MelmedexFlyoutLayout),
				new FrameworkPropertyMetadata(new CornerRadius(4.0)));

			// Callout treatments clamp this depth to a quarter of the relevant layout side, so a
			// large value cannot cut past the box.
			LayoutCutoutProperty = DependencyProperty.Register(
				"LayoutCutout",
				typeof(double),
				typeof(MelmedexFlyoutLayout),
				new FrameworkPropertyMetadata(10.0));

			// This default is a single instance held in the metadata, so every layout that leaves
			// FlyoutShape unset uses the same shape object.
			FlyoutShapeProperty = DependencyProperty.Register(
				"FlyoutShape",
				typeof(IMelmedexFlyoutShape),
				typeof(MelmedexFlyoutLayout),
				new FrameworkPropertyMetadata(new MelmedexFlyoutShape()));

			FlyoutLayoutTreatmentProperty = DependencyProperty.Register(
				"FlyoutLayoutTreatment",
				typeof(MelmedexFlyoutLayoutTreatment),
				typeof(MelmedexFlyoutLayout),
				new FrameworkPropertyMetadata(MelmedexFlyoutLayoutTreatment.Default));

			HorizontalScrollPositionProperty = DependencyProperty.Register(
				"HorizontalScrollPosition",
				typeof(MelmedexHorizontalScrollPosition),
				typeof(MelmedexFlyoutLayout),
				new FrameworkPropertyMetadata(MelmedexHorizontalScrollPosition.Bottom));

			VerticalScrollPositionProperty = DependencyProperty.Register(
				"VerticalScrollPosition",
				typeof(MelmedexVerticalScrollPosition),
				typeof(MelmedexFlyoutLayout),
				new FrameworkPropertyMetadata(MelmedexVerticalScrollPosition.Right));

			HorizontalScrollBarVisibilityProperty = DependencyProperty.Register(
				"HorizontalScrollBarVisibility",
				typeof(ScrollBarVisibility),
				typeof(MelmedexFlyoutLayout),
				new FrameworkPropertyMetadata(ScrollBarVisibility.Disabled));

			VerticalScrollBarVisibilityProperty = DependencyProperty.Register(
				"VerticalScrollBarVisibility",
				typeof(ScrollBarVisibility),
				typeof(MelmedexFlyoutLayout),
				new FrameworkPropertyMetadata(ScrollBarVisibility.Disabled));

			// The metadata carries only a change callback, so the default stays false and a
			// LockOpen change is passed on to the button that opened the popup.
			LockOpenProperty = DependencyProperty.Register(
				"LockOpen",
				typeof(bool),
				typeof(MelmedexFlyoutLayout),
				new FrameworkPropertyMetadata(LockOpenChanged));

			DefaultStyleKeyProperty.OverrideMetadata(
				typeof(MelmedexFlyoutLayout),
				new FrameworkPropertyMetadata(typeof(MelmedexFlyoutLayout)));
		}

		public MelmedexFlyoutLayout()
		{
			// Coercion returns the base value until the control is loaded, so the shape is built
			// once here when ActualWidth and TranslatePoint give real numbers.
			Loaded += (s, e) =>
			{
				CoerceValue(GeometryProperty);
			};
		}

		/// <summary>
		/// Gets or sets the shape of the flyout.
		/// </summary>
		public IMelmedexFlyoutShape FlyoutShape
		{
			get { return (IMelmedexFlyoutShape)GetValue(FlyoutShapeProperty); }
			set { SetValue(FlyoutShapeProperty, value); }
		}

		/// <summary>
		/// Get or sets the width of the layout cutout.
		/// </summary>
		public double LayoutCutout
		{
			get { return (double)GetValue(LayoutCutoutProperty); }
			set { SetValue(LayoutCutoutProperty, value); }
		}

		/// <summary>
		/// Gets or sets the corner radius of the flyout.
		/// </summary>
		public CornerRadius CornerRadius
		{
			get { return (CornerRadius)GetValue(CornerRadiusProperty); }
			set { SetValue(CornerRadiusProperty, value); }
		}

		/// <summary>
		/// Gets the background geometry of the flyout.
		/// </summary>
		public System.Windows.Media.Geometry Geometry
		{
			get { return (System.Windows.Media.Geometry)GetValue(GeometryProperty); }
		}

		/// <summary>
		/// Gets or sets the standoff distance between the panel target and flyout.
		/// </summary>
		public Thickness Standoff
		{
			get { return (Thickness)GetValue(StandoffProperty); }
			set { SetValue(StandoffProperty, value); }
		}

		/// <summary>
		/// Gets or sets the factor applied to the width of the pointer triangle.
		/// </summary>
		public double TriangleWidthFactor
		{
			get { return (double)GetValue(TriangleWidthFactorProperty); }
			set { SetValue(TriangleWidthFactorProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether or not the flyout layout is in preview.
		/// </summary>
		public bool IsPreview
		{
			get { return (bool)GetValue(IsPreviewProperty); }
			set { SetValue(IsPreviewProperty, value); }
		}

		/// <summary>
		/// Gets or sets the element the flyout points to.
		/// </summary>
		public FrameworkElement Target
		{
			get { return (FrameworkElement)GetValue(TargetProperty); }
			set { SetValue(TargetProperty, value); }
		}

		/// <summary>
		/// Gets or sets the treatment of flyout layout.
		/// </summary>
		public MelmedexFlyoutLayoutTreatment FlyoutLayoutTreatment
		{
			get { return (MelmedexFlyoutLayoutTreatment)GetValue(FlyoutLayoutTreatmentProperty); }
			set { SetValue(FlyoutLayoutTreatmentProperty, value); }
		}

		/// <summary>
		/// Gets or sets the horizontal position of the scrolling content.
		/// </summary>
		public MelmedexHorizontalScrollPosition HorizontalScrollPosition
		{
			get { return (MelmedexHorizontalScrollPosition)GetValue(HorizontalScrollPositionProperty); }
			set { SetValue(HorizontalScrollPositionProperty, value); }
		}

		/// <summary>
		/// Gets or sets the vertical position of the scrolling content.
		/// </summary>
		public MelmedexVerticalScrollPosition VerticalScrollPosition
		{
			get { return (MelmedexVerticalScrollPosition)GetValue(VerticalScrollPositionProperty); }
			set { SetValue(VerticalScrollPositionProperty, value); }
		}

		/// <summary>
		/// Gets or sets the visibility of the horizontal scroll bar.
		/// </summary>
		public ScrollBarVisibility HorizontalScrollBarVisibility
		{
			get { return (ScrollBarVisibility)GetValue(HorizontalScrollBarVisibilityProperty); }
			set { SetValue(HorizontalScrollBarVisibilityProperty, value); }
		}

		/// <summary>
		/// Gets or sets the visibility of the vertical scroll bar.
		/// </summary>
		public ScrollBarVisibility VerticalScrollBarVisibility
		{
			get { return (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty); }
			set { SetValue(VerticalScrollBarVisibilityProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether the flyout is locked open.
		/// </summary>
		public bool LockOpen
		{
			get { return (bool)GetValue(LockOpenProperty); }
			set { SetValue(LockOpenProperty, value); }
		}

		/// <summary>
		/// Without a target, a shape or a loaded control this returns the base value, which is
		/// null, and no background is drawn.
		/// </summary>
		private static object GeometryPropertyCoerceValue(DependencyObject d, object baseValue)
		{
			var obj = d as MelmedexFlyoutLayout;
			if (obj != null)
			{
				if (obj.Target != null && obj.FlyoutShape != null && obj.IsLoaded)
				{
					var size = new Size(obj.ActualWidth, obj.ActualHeight);
					Rect rect = new Rect(size);
					rect = rect.Shrink(obj.Standoff);

					// The target's top-right and bottom-left corners are mapped into this
					// control's coordinates; Rect takes any two opposite corners, so the result is
					// the target's full bounds.
					var tl = obj.Target.TranslatePoint(new Point(obj.Target.ActualWidth, 0), obj);
					var br = obj.Target.TranslatePoint(new Point(0, obj.Target.ActualHeight), obj);
					var targetRect = new Rect(tl, br);

					var layoutTreatment = obj.FlyoutLayoutTreatment;

					// Only the Callout treatments use the cut-out shape; every other treatment
					// uses the triangle pointer scaled by TriangleWidthFactor.
					if (layoutTreatment.Equals(MelmedexFlyoutLayoutTreatment.Callout) ||
						layoutTreatment.Equals(MelmedexFlyoutLayoutTreatment.CalloutOutline))
					{
						return obj.FlyoutShape.GetGeometry(rect, obj.CornerRadius, obj.LayoutCutout, targetRect);
					}
					else
					{
						return obj.FlyoutShape.GetGeometry(rect, obj.CornerRadius, targetRect, obj.TriangleWidthFactor);
					}
				}
			}

			return baseValue;
		}

		private static void LockOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var obj = d as MelmedexFlyoutLayout;
			if (obj != null)
			{
				var value = e.NewValue;
				if (value is bool)
				{
					var lockOpen = (bool)value;
					// The button is reached only when this layout is the direct child of a Popup
					// placed on a MelmedexFlyoutButton; otherwise the change stops here.
					var popup = obj.Parent as Popup;
					if (popup != null)
					{
						var flyoutButton = popup.PlacementTarget as MelmedexFlyoutButton;
						if (flyoutButton != null)
						{
							flyoutButton.IsFlyoutLocked = lockOpen;
						}
					}
				}
			}
		}

		/// <summary>
		/// Handlers are added with AddHandler, so the dropdown's Opened routed event reaches this
		/// layout even when the target is not its ancestor.
		/// </summary>
		private static void TargetPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var obj = d as MelmedexFlyoutLayout;
			if (obj != null)
			{
				var oldValue = e.OldValue as FrameworkElement;
				if (oldValue != null)
				{
					oldValue.RemoveHandler(MelmedexDropdownButton.OpenedEvent, new RoutedEventHandler(obj.OnDropdownOpened));
				}

				var newValue = e.NewValue as FrameworkElement;
				if (newValue != null)
				{
					newValue.AddHandler(MelmedexDropdownButton.OpenedEvent, new RoutedEventHandler(obj.OnDropdownOpened));
				}
			}
		}

		/// <summary>
		/// The target may have moved since the last layout pass, so opening the dropdown recomputes
		/// the pointer position.
		/// </summary>
		private void OnDropdownOpened(object sender, RoutedEventArgs e)
		{
			CoerceValue(GeometryProperty);
		}

		/// <summary>
		/// Called when a dependency property on this control has changed
		/// </summary>
		/// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> arguments.</param>
		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			// These are the inputs the geometry is built from; a new input property must be added
			// here or the shape will not follow it.
			if (e.Property == ActualWidthProperty ||
				e.Property == ActualHeightProperty ||
				e.Property == StandoffProperty ||
				e.Property == TargetProperty ||
				e.Property == CornerRadiusProperty ||
				e.Property == LayoutCutoutProperty ||
				e.Property == FlyoutShapeProperty ||
				e.Property == FlyoutLayoutTreatmentProperty ||
				e.Property == TriangleWidthFactorProperty)
			{
				CoerceValue(GeometryProperty);
			}

			// The geometry is coerced before the base call, so handlers raised by the base class
			// see the updated shape.
			base.OnPropertyChanged(e);
		}
	}
}
