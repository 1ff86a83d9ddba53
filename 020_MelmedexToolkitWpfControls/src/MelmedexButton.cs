using Melmedex.Toolkit.Wpf.Controls.Automation;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using MediaGeometry = System.Windows.Media.Geometry;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The toolkit's button: a <see cref="Button"/> that can also act as a toggle (<see cref="IsToggle"/>),
    /// keeping its checked state in <see cref="IsChecked"/>, drawn in a <see cref="Shape"/> with the image
    /// named by <see cref="ImageResourceKey"/>.
    /// </summary>
    public class MelmedexButton : Button
    {
        /// <summary>
        /// Identifies the <see cref="Checked"/> routed event.
        /// </summary>
        public static readonly RoutedEvent CheckedEvent =
            EventManager.RegisterRoutedEvent("Checked", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MelmedexButton));

        /// <summary>
        /// Identifies the <see cref="Unchecked"/> routed event.
        /// </summary>
        public static readonly RoutedEvent UncheckedEvent =
            EventManager.RegisterRoutedEvent("Unchecked", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MelmedexButton));

        /// <summary>
        /// Identifies the <see cref="IsChecked"/> property.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register(nameof(IsChecked), typeof(bool), typeof(MelmedexButton),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsCheckedChanged));

        /// <summary>
        /// Identifies the <see cref="IsToggle"/> property.
        /// </summary>
        public static readonly DependencyProperty IsToggleProperty =
            DependencyProperty.Register(nameof(IsToggle), typeof(bool), typeof(MelmedexButton), new FrameworkPropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="Shape"/> property.
        /// </summary>
        public static readonly DependencyProperty ShapeProperty =
            DependencyProperty.Register(nameof(Shape), typeof(MediaGeometry), typeof(MelmedexButton),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Identifies the <see cref="ImageResourceKey"/> property.
        /// </summary>
        public static readonly DependencyProperty ImageResourceKeyProperty =
            DependencyProperty.Register(nameof(ImageResourceKey), typeof(object), typeof(MelmedexButton),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        static MelmedexButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexButton), new FrameworkPropertyMetadata(typeof(MelmedexButton)));
        }

        /// <summary>
        /// Occurs when <see cref="IsChecked"/> becomes true.
        /// </summary>
        public event RoutedEventHandler Checked
        {
            add { AddHandler(CheckedEvent, value); }
            remove { RemoveHandler(CheckedEvent, value); }
        }

        /// <summary>
        /// Occurs when <see cref="IsChecked"/> becomes false.
        /// </summary>
        public event RoutedEventHandler Unchecked
        {
            add { AddHandler(UncheckedEvent, value); }
            remove { RemoveHandler(UncheckedEvent, value); }
        }

        /// <summary>
        /// Gets or sets whether the button is checked. A click changes it only when <see cref="IsToggle"/> is true.
        /// </summary>
        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether a click toggles <see cref="IsChecked"/>.
        /// </summary>
        public bool IsToggle
        {
            get { return (bool)GetValue(IsToggleProperty); }
            set { SetValue(IsToggleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the outline the button is drawn in.
        /// </summary>
        public MediaGeometry Shape
        {
            get { return (MediaGeometry)GetValue(ShapeProperty); }
            set { SetValue(ShapeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the resource key of the image the button shows.
        /// </summary>
        public object ImageResourceKey
        {
            get { return GetValue(ImageResourceKeyProperty); }
            set { SetValue(ImageResourceKeyProperty, value); }
        }

        /// <summary>
        /// Toggles the button (the automation peer's toggle), as a click does.
        /// </summary>
        internal void Toggle()
        {
            OnToggle();
        }

        /// <summary>
        /// Toggles before the click is raised, so click handlers see the new state.
        /// </summary>
        protected override void OnClick()
        {
            RaiseClickEvents();
            base.OnClick();
        }

        /// <summary>
        /// What a click does to the button's state before the click is raised: toggles it (a derived button may
        /// select instead).
        /// </summary>
        protected virtual void RaiseClickEvents()
        {
            OnToggle();
        }

        /// <summary>
        /// Responds to a toggle: flips <see cref="IsChecked"/> when <see cref="IsToggle"/> is true.
        /// </summary>
        protected virtual void OnToggle()
        {
            if (IsToggle)
            {
                IsChecked = !IsChecked;
            }
        }

        /// <summary>
        /// Creates the automation peer of the button.
        /// </summary>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new MelmedexButtonAutomationPeer(this);
        }

        private static void OnIsCheckedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is MelmedexButton button)
            {
                button.RaiseEvent(new RoutedEventArgs((bool)e.NewValue ? CheckedEvent : UncheckedEvent));
            }
        }
    }
}
