using System.Windows;
using System.Windows.Controls.Primitives;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// A <see cref="MelmedexButton"/> that opens its <see cref="DropdownContent"/> when clicked, in the template's
    /// popup (PART_Popup) or, when the content is a <see cref="System.Windows.Window"/>, in that window.
    /// </summary>
    [TemplatePart(Name = "PART_Popup", Type = typeof(Popup))]
    public class MelmedexDropdownButton : MelmedexButton
    {
        /// <summary>
        /// Identifies the <see cref="Opening"/> routed event.
        /// </summary>
        public static readonly RoutedEvent OpeningEvent =
            EventManager.RegisterRoutedEvent(nameof(Opening), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MelmedexDropdownButton));

        /// <summary>
        /// Identifies the <see cref="Opened"/> routed event.
        /// </summary>
        public static readonly RoutedEvent OpenedEvent =
            EventManager.RegisterRoutedEvent(nameof(Opened), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MelmedexDropdownButton));

        /// <summary>
        /// Identifies the <see cref="Closed"/> routed event.
        /// </summary>
        public static readonly RoutedEvent ClosedEvent =
            EventManager.RegisterRoutedEvent(nameof(Closed), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MelmedexDropdownButton));

        /// <summary>
        /// Identifies the <see cref="IsOpen"/> property.
        /// </summary>
        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.Register(nameof(IsOpen), typeof(bool), typeof(MelmedexDropdownButton),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsOpenChanged));

        /// <summary>
        /// Identifies the <see cref="DropdownContent"/> property.
        /// </summary>
        public static readonly DependencyProperty DropdownContentProperty =
            DependencyProperty.Register(nameof(DropdownContent), typeof(object), typeof(MelmedexDropdownButton), new FrameworkPropertyMetadata(null));

        static MelmedexDropdownButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexDropdownButton), new FrameworkPropertyMetadata(typeof(MelmedexDropdownButton)));
        }

        /// <summary>
        /// Occurs before the dropdown opens.
        /// </summary>
        public event RoutedEventHandler Opening
        {
            add { AddHandler(OpeningEvent, value); }
            remove { RemoveHandler(OpeningEvent, value); }
        }

        /// <summary>
        /// Occurs after the dropdown has opened.
        /// </summary>
        public event RoutedEventHandler Opened
        {
            add { AddHandler(OpenedEvent, value); }
            remove { RemoveHandler(OpenedEvent, value); }
        }

        /// <summary>
        /// Occurs after the dropdown has closed.
        /// </summary>
        public event RoutedEventHandler Closed
        {
            add { AddHandler(ClosedEvent, value); }
            remove { RemoveHandler(ClosedEvent, value); }
        }

        /// <summary>
        /// Gets or sets whether the dropdown is open.
        /// </summary>
        public bool IsOpen
        {
            get { return (bool)GetValue(IsOpenProperty); }
            set { SetValue(IsOpenProperty, value); }
        }

        /// <summary>
        /// Gets or sets what the dropdown shows.
        /// </summary>
        public object DropdownContent
        {
            get { return GetValue(DropdownContentProperty); }
            set { SetValue(DropdownContentProperty, value); }
        }

        /// <summary>
        /// Gets the template's popup (PART_Popup), null before the template is applied or when it has none.
        /// </summary>
        public Popup Popup { get; private set; }

        /// <summary>
        /// Gets the window the dropdown opens in: the <see cref="DropdownContent"/> when it is a window, else null.
        /// </summary>
        public Window Window => DropdownContent as Window;

        /// <summary>
        /// Finds the popup part.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            Popup = GetTemplateChild("PART_Popup") as Popup;
        }

        /// <summary>
        /// A click opens a closed dropdown and closes an open one.
        /// </summary>
        protected override void OnClick()
        {
            base.OnClick();
            IsOpen = !IsOpen;
        }


        private static void OnIsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var button = (MelmedexDropdownButton)d;
            if ((bool)e.NewValue)
            {
                button.RaiseEvent(new RoutedEventArgs(OpeningEvent, button));
                if (button.Window != null)
                {
                    button.Window.Show();
                }
                button.RaiseEvent(new RoutedEventArgs(OpenedEvent, button));
            }
            else
            {
                if (button.Window != null)
                {
                    button.Window.Hide();
                }
                button.RaiseEvent(new RoutedEventArgs(ClosedEvent, button));
            }
        }
    }
}
