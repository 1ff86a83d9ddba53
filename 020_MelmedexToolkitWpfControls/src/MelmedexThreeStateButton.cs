using Melmedex.Toolkit.Wpf.Controls.Automation;
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Defines an <see cref="MelmedexButton"/> control that wraps a three state button.
    /// </summary>
    /// <seealso cref="MelmedexButton" />
    public class MelmedexThreeStateButton : MelmedexButton
    {
        #region Dependency Properties

        /// <summary>
        /// Identifies the <see cref="IsChecked"/> property.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register("IsChecked", typeof(bool?), typeof(MelmedexThreeStateButton), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, IsCheckedPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="IndicatorOpacity"/> property.
        /// </summary>
        public static readonly DependencyProperty IndicatorOpacityProperty =
            DependencyProperty.Register(nameof(IndicatorOpacity), typeof(double), typeof(MelmedexThreeStateButton), new FrameworkPropertyMetadata(1.0));

        /// <summary>
        /// Identifies the <see cref="IndicatorPosition"/> property.
        /// </summary>
        public static readonly DependencyProperty IndicatorPositionProperty =
            DependencyProperty.Register(nameof(IndicatorPosition), typeof(Dock), typeof(MelmedexThreeStateButton), new FrameworkPropertyMetadata(Dock.Left));

        /// <summary>
        /// Identifies the <see cref="IndicatorBackground"/> property.
        /// </summary>
        public static readonly DependencyProperty IndicatorBackgroundProperty =
            DependencyProperty.Register(nameof(IndicatorBackground), typeof(Brush), typeof(MelmedexThreeStateButton), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="IndicatorBorderBrush"/> property.
        /// </summary>
        public static readonly DependencyProperty IndicatorBorderBrushProperty =
            DependencyProperty.Register(nameof(IndicatorBorderBrush), typeof(Brush), typeof(MelmedexThreeStateButton), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="IndicatorBorderThickness"/> property.
        /// </summary>
        public static readonly DependencyProperty IndicatorBorderThicknessProperty =
            DependencyProperty.Register(nameof(IndicatorBorderThickness), typeof(Thickness), typeof(MelmedexThreeStateButton), new FrameworkPropertyMetadata(new Thickness()));

        /// <summary>
        /// Identifies the <see cref="IndicatorSize"/> property.
        /// </summary>
        public static readonly DependencyProperty IndicatorSizeProperty =
            DependencyProperty.Register(nameof(IndicatorSize), typeof(double), typeof(MelmedexThreeStateButton), new FrameworkPropertyMetadata(5.0));

        /// <summary>
        /// Identifies the <see cref="IndicatorTreatment"/> property.
        /// </summary>
        public static readonly DependencyProperty IndicatorTreatmentProperty =
            DependencyProperty.Register(nameof(IndicatorTreatment), typeof(MelmedexIndicatorTreatment), typeof(MelmedexThreeStateButton), new PropertyMetadata(MelmedexIndicatorTreatment.Default));

        /// <summary>
        /// Identifies the <see cref="BackgroundOpacity"/> property.
        /// </summary>
        public static readonly DependencyProperty BackgroundOpacityProperty =
            DependencyProperty.Register(nameof(BackgroundOpacity), typeof(double), typeof(MelmedexThreeStateButton), new FrameworkPropertyMetadata(1.0));

        /// <summary>
        /// Identifies the <see cref="IsNullStateToggle"/> property.
        /// </summary>
        public static readonly DependencyProperty IsThirdStateToggleProperty =
            DependencyProperty.Register(nameof(IsNullStateToggle), typeof(bool), typeof(MelmedexThreeStateButton), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="IsIndicatorShownWhenChecked"/> property.
        /// </summary>
        public static readonly DependencyProperty IsThirdStateTrueProperty =
            DependencyProperty.Register(nameof(IsIndicatorShownWhenChecked), typeof(bool), typeof(MelmedexThreeStateButton), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="IndicatorMargin"/> property.
        /// </summary>
        public static readonly DependencyProperty IndicatorMarginProperty =
            DependencyProperty.Register(nameof(IndicatorMargin), typeof(Thickness), typeof(MelmedexThreeStateButton), new FrameworkPropertyMetadata(new Thickness()));

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the outer margin of the indicator.
        /// </summary>
        public Thickness IndicatorMargin
        {
            get { return (Thickness)GetValue(IndicatorMarginProperty); }
            set { SetValue(IndicatorMarginProperty, value); }
        }

        /// <summary>
        /// Gets or sets the opacity of the toggle indicator.
        /// </summary>
        public double IndicatorOpacity
        {
            get { return (double)GetValue(IndicatorOpacityProperty); }
            set { SetValue(IndicatorOpacityProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the indicator will be shown when sets to true
        /// </summary>
        public bool IsIndicatorShownWhenChecked
        {
            // The field is named IsThirdStateTrueProperty, but the property is registered as
            // IsIndicatorShownWhenChecked, and that is the name styles, triggers and bindings must
            // use.
            get { return (bool)GetValue(IsThirdStateTrueProperty); }
            set { SetValue(IsThirdStateTrueProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the toggle meant to be third state
        /// </summary>
        public bool IsNullStateToggle
        {
            // The property is registered as IsNullStateToggle, and the field is
            // IsThirdStateToggleProperty. The default of false selects the two-state cycle in
            // OnToggle.
            get { return (bool)GetValue(IsThirdStateToggleProperty); }
            set { SetValue(IsThirdStateToggleProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the state of the toggle button.
        /// </summary>
        public bool? IsChecked
        {
            // Defaults to false. Null is the third state; OnToggle only reaches it when
            // IsNullStateToggle is true, though it can also be set directly or through a binding.
            get { return (bool?)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the dock pstoion of the indicator.
        /// </summary>
        public Dock IndicatorPosition
        {
            get { return (Dock)GetValue(IndicatorPositionProperty); }
            set { SetValue(IndicatorPositionProperty, value); }
        }

        /// <summary>
        /// Gets or sets a brush that describes the indicator background.
        /// </summary>
        public Brush IndicatorBackground
        {
            get { return (Brush)GetValue(IndicatorBackgroundProperty); }
            set { SetValue(IndicatorBackgroundProperty, value); }
        }

        /// <summary>
        /// Gets or sets a brush that describes the indicator border color.
        /// </summary>
        public Brush IndicatorBorderBrush
        {
            get { return (Brush)GetValue(IndicatorBorderBrushProperty); }
            set { SetValue(IndicatorBorderBrushProperty, value); }
        }

        /// <summary>
        /// Gets or sets the border thickness of the indicator.
        /// </summary>
        public Thickness IndicatorBorderThickness
        {
            get { return (Thickness)GetValue(IndicatorBorderThicknessProperty); }
            set { SetValue(IndicatorBorderThicknessProperty, value); }
        }

        /// <summary>
        /// Gets or sets the size of the indicator.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(System.Windows.LengthConverter))]
        public double IndicatorSize
        {
            // LengthConverter lets XAML give this as a length with a unit such as px, in, cm or
            // pt, or as Auto, which becomes NaN. Plain numbers are device-independent units, and
            // the default is 5.
            get { return (double)GetValue(IndicatorSizeProperty); }
            set { SetValue(IndicatorSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the indicator treatment.
        /// </summary>
        public MelmedexIndicatorTreatment IndicatorTreatment
        {
            get { return (MelmedexIndicatorTreatment)GetValue(IndicatorTreatmentProperty); }
            set { SetValue(IndicatorTreatmentProperty, value); }
        }

        /// <summary>
        /// Gets or sets the background opacity.
        /// </summary>
        public double BackgroundOpacity
        {
            get { return (double)GetValue(BackgroundOpacityProperty); }
            set { SetValue(BackgroundOpacityProperty, value); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Handles the <see cref="MelmedexThreeStateButton.IsCheckedProperty"/> dependency property changed event.
        /// </summary>
        /// <param name="d">A dependency object that represents the <see cref="MelmedexThreeStateButton"/> control.</param>
        /// <param name="e"> An event data that represents the <see cref="DependencyPropertyChangedEventArgs"/>.</param>
        private static void IsCheckedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameworkElement fwElement)
            {
                // Convert.ToBoolean returns false for null, so both false and the null third state
                // raise UncheckedEvent, and only true raises CheckedEvent. The callback runs only
                // when the value actually changes, so going from false to null raises
                // UncheckedEvent a second time in a row.
                fwElement.RaiseEvent(Convert.ToBoolean(e.NewValue) == false ? new RoutedEventArgs(MelmedexButton.UncheckedEvent) : new RoutedEventArgs(MelmedexButton.CheckedEvent));
            }
        }

        /// <summary>
        /// Creates and returns an object that provides UI Automation support for the <see cref="MelmedexThreeStateButton"/>.
        /// </summary>
        /// <returns>
        /// The <see cref="MelmedexThreeStateButton"/> object that provides UI Automation support.
        /// </returns>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            // Automation clients get a peer of the type defined for this control instead of the
            // base peer.
            return new MelmedexThreeStateButtonAutomationPeer(this);
        }

        /// <summary>
        /// Responds to a toggle being invoked. Called by the Automation peer.
        /// </summary>
        protected override void OnToggle()
        {
            // IsToggle comes from MelmedexButton. When it is false, toggle requests leave
            // IsChecked unchanged.
            if (!IsToggle)
            {
                return;
            }

            // In this mode the cycle runs between false and null. False goes to null, null goes to
            // false, and true also goes to false, so toggling never produces true.
            if (IsNullStateToggle)
            {
                // IsChecked binds two-way by default, so this assignment is written back to a
                // bound source and the binding stays in place.
                IsChecked = (IsChecked == false) ? (bool?)null : false;
            }
            else
            {
                // In two-state mode, true goes to false and false goes to true. A null value stays
                // null, so once IsChecked is null it leaves that state only by being set directly
                // or through a binding.
                IsChecked = (IsChecked == null) ? (bool?)null : IsChecked != true;
            }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes static members of the <see cref="MelmedexThreeStateButton"/> class.
        /// </summary>
        static MelmedexThreeStateButton()
        {
            // Without this the control keeps MelmedexButton's default style key, and a theme style
            // keyed by this type is never applied.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexThreeStateButton), new FrameworkPropertyMetadata(typeof(MelmedexThreeStateButton)));
        }

        #endregion
    }
}
