using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;

using Melmedex.Toolkit.Wpf.Controls.Automation;
using Melmedex.Toolkit.Wpf.Extensions.Events;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// This is an melmedex stylesheet-able popup control.
    ///
    /// Note the epic hackery with the _openChild and TemplateParts - This needs to be done
    /// so that when opening a child popup, this parent doesn't close since we treat the
    /// global window as "External". As an added bonus, we can know when a parent is ready to close
    /// by checking if the _openChild is not null.
    /// </summary>
    [TemplatePart(Name = "PART_Presenter", Type = typeof(ContentPresenter))]
    public class MelmedexInlinePopup : ContentControl
    {
        #region Fields

        /// <summary>
        /// Property Definition for IsOpen - Describing whether this inline popup is open.
        /// </summary>
        public static readonly DependencyProperty IsOpenProperty;

        /// <summary>
        /// Event definition for Opened - Fires whenever this popup is opened.
        /// </summary>
        public static readonly RoutedEvent OpenedEvent;

        /// <summary>
        /// Event definition for Closed - Fires whenever this popup is closed.
        /// </summary>
        public static readonly RoutedEvent ClosedEvent;

        /// <summary>
        /// Property Definition for StaysOpen - Describing whether this popup always stays open.
        /// When true, we do not subscribe to callbacks for Mouse and Keyboard events.
        /// </summary>
        public static readonly DependencyProperty StaysOpenProperty;

        /// <summary>
        /// Property Definition for HitTestTarget - allows for a separate visual to be checked
        /// for hit test visibility and determine whether this popup closes on mouse leave or not
        /// </summary>
        public static readonly DependencyProperty HitTestTargetProperty;

        /// <summary>
        /// Property Definition for IsClosedOnWindowDeactivated - describes if the popup should
        /// automatically close when the parent window loses focus.
        /// </summary>
        public static readonly DependencyProperty IsClosedOnWindowDeactivatedProperty;

        private ContentPresenter _presenter;

        private MelmedexDropdownButton _openChild;

        private UIElement _subscribedTarget;

        #endregion Fields

        static MelmedexInlinePopup()
        {
            // The default of false means a popup starts closed, and its presenter is collapsed
            // when the template is applied.
            IsOpenProperty = DependencyProperty.Register(nameof(IsOpen),
                typeof(bool),
                typeof(MelmedexInlinePopup),
                new PropertyMetadata(false, IsOpenPropertyChanged));

            OpenedEvent = EventManager.RegisterRoutedEvent("Opened",
                RoutingStrategy.Bubble,
                typeof(RoutedEventHandler),
                typeof(MelmedexInlinePopup));

            ClosedEvent = EventManager.RegisterRoutedEvent("Closed",
                RoutingStrategy.Bubble,
                typeof(RoutedEventHandler),
                typeof(MelmedexInlinePopup));

            // The default of false means a popup closes on outside clicks unless told to stay
            // open.
            StaysOpenProperty = DependencyProperty.Register(nameof(StaysOpen),
                typeof(bool),
                typeof(MelmedexInlinePopup),
                new PropertyMetadata(false, StaysOpenPropertyChanged));

            HitTestTargetProperty = DependencyProperty.Register(nameof(HitTestTarget),
                typeof(UIElement),
                typeof(MelmedexInlinePopup),
                new PropertyMetadata(null));

            // The default of true means a popup closes when its window is deactivated unless this
            // is turned off.
            IsClosedOnWindowDeactivatedProperty = DependencyProperty.Register(nameof(IsClosedOnWindowDeactivated),
                typeof(bool),
                typeof(MelmedexInlinePopup),
                new PropertyMetadata(true));

            // Points the default style lookup at this type, so the theme must supply a template
            // containing PART_Presenter.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(MelmedexInlinePopup),
                new FrameworkPropertyMetadata(typeof(MelmedexInlinePopup)));
        }

        public MelmedexInlinePopup()
        {
            // The handlers are attached to this control, so Opening and Closed events from
            // dropdown buttons inside the content are received here as they pass through.
            AddHandler(MelmedexDropdownButton.OpeningEvent, new RoutedEventHandler(DropdownOpening));
            AddHandler(MelmedexDropdownButton.ClosedEvent, new RoutedEventHandler(DropdownClosed));
        }

        #region Events

        /// <summary>
        /// Event which is raised whenever the IsOpen property turns true
        /// </summary>
        public event RoutedEventHandler Opened
        {
            add => AddHandler(OpenedEvent, value);
            remove => RemoveHandler(OpenedEvent, value);
        }

        /// <summary>
        /// Event which is raised whenever the IsOpen property turns false
        /// </summary>
        public event RoutedEventHandler Closed
        {
            add => AddHandler(ClosedEvent, value);
            remove => RemoveHandler(ClosedEvent, value);
        }

        #endregion Events

        #region Properties

        /// <summary>
        /// Returns or sets a value whether this control closes itself when
        /// the parent window loses focus.
        /// </summary>
        /// <remarks>
        /// As per standard Melmedex UX practices, if mouse movement away from the inline popup
        /// (i.e. moving to a new window of the application) IsClosedOnWindowDeactivated
        /// automatically closes the popup.
        /// </remarks>
        public bool IsClosedOnWindowDeactivated
        {
            get => (bool)GetValue(IsClosedOnWindowDeactivatedProperty);
            set => SetValue(IsClosedOnWindowDeactivatedProperty, value);
        }

        /// <summary>
        /// Returns if the popup is open (i.e. visible to user) or closed (inaccessible).
        /// </summary>
        public bool IsOpen
        {
            get => (bool)GetValue(IsOpenProperty);
            set => SetValue(IsOpenProperty, value);
        }

        /// <summary>
        /// Returns or sets a value whether this control closes itself when it loses focus.
        /// </summary>
        /// <remarks>
        /// As per standard Melmedex UX practices, if mouse movement away from the popup,
        /// or input from other controls, the popup closes itself.
        /// </remarks>
        public bool StaysOpen
        {
            get => (bool)GetValue(StaysOpenProperty);
            set => SetValue(StaysOpenProperty, value);
        }

        /// <summary>
        /// Returns or sets a value for the UIElement that will be looked at to determine whether
        /// or not this popup closes itself. If not specified, it defaults to this control.
        /// </summary>
        public UIElement HitTestTarget
        {
            get => (UIElement)GetValue(HitTestTargetProperty);
            set => SetValue(HitTestTargetProperty, value);
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Private handler - Invokes on change to property in XAML code. This sets whether the
        /// popup should always be visible (or behave like a normal popup, disappearing on mouse-away)
        /// </summary>
        /// <param name="d"> The current MelmedexPopup to check</param>
        /// <param name="a">The current state of the StaysOpen event </param>
        private static void StaysOpenPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            ((MelmedexInlinePopup)d).StaysOpenPropertyChanged();
        }

        /// <summary>
        /// Private handler - Sets whether the popup behaves as a standard popup.
        /// If StaysOpen is enabled, we want to subscribe/unsubscribe keyboard events, and mouse callbacks.
        /// </summary>
        private void StaysOpenPropertyChanged()
        {
            // The outside-click and deactivation handlers only exist while the popup is open, so a
            // change while closed needs no work. The next opening reads StaysOpen again.
            if (IsOpen)
            {
                if (StaysOpen)
                {
                    UnsubscribeFromClickOutsideOfVisual();
                }
                else
                {
                    SubscribeToClickOutsideOfVisual();
                }
            }
        }

        /// <summary>
        /// Private handler - Occurs whenever IsOpen property changes in XAML code.
        /// Essentially closes or opens this control.
        /// </summary>
        /// <param name="d">The MelmedexInlinePopup in question</param>
        /// <param name="a">The current event state of IsOpen</param>
        private static void IsOpenPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            ((MelmedexInlinePopup)d).IsOpenPropertyChanged();
        }

        /// <summary>
        /// Private handler - Based on IsOpen and StaysOpen, occurs when there has been a change to the
        /// IsOpen property.
        /// </summary>
        private void IsOpenPropertyChanged()
        {
            // control is not fully initialized yet
            if (_presenter == null)
            {
                // IsOpen can change before the template has been applied. OnApplyTemplate calls
                // this method again once the presenter exists, so an early value is applied then.
                return;
            }

            if (IsOpen)
            {
                if (!StaysOpen)
                {
                    SubscribeToClickOutsideOfVisual();
                }

                _presenter.Visibility = Visibility.Visible;
                // Opened is raised after the presenter is made visible, so handlers see the
                // content already shown.
                RaiseEvent(new RoutedEventArgs(OpenedEvent));
            }
            else
            {
                // Subscriptions only exist while the popup is open with StaysOpen false.
                // StaysOpenPropertyChanged keeps that true while open, so this branch matches what
                // opening added.
                if (!StaysOpen)
                {
                    UnsubscribeFromClickOutsideOfVisual();
                }

                _presenter.Visibility = Visibility.Collapsed;
                // Closed is raised after the presenter is collapsed and the outside-click handlers
                // are removed.
                RaiseEvent(new RoutedEventArgs(ClosedEvent));
            }
        }

        /// <summary>
        /// Subscribes to callbacks for launching a generic action whenever there are changes to
        /// mouse or keyboard focus. In practice, this is a trigger for behavior where an inline popup
        /// behaves like a normal popup, disappearing after mouse has left or some input occurred.
        /// </summary>
        private void SubscribeToClickOutsideOfVisual()
        {
            // With no HitTestTarget, the popup itself is the visual that outside clicks and
            // deactivation are measured against.
            var target = HitTestTarget ?? this;
            _subscribedTarget = target;
            var events = ToolkitContainer.Instance.Resolve<IContainerEvents>();
            events.AddClickOutsideOfVisualEventHandler(target, OnCloseControl);
            events.AddWindowDeactivatedEventHandler(target, OnWindowLeave);
        }

        /// <summary>
        /// Unsubscribes from callbacks for launching a generic action whenever there are changes to
        /// mouse or keyboard focus.
        /// </summary>
        private void UnsubscribeFromClickOutsideOfVisual()
        {
            // This must resolve to the same target the subscribe call used. Removal uses the
            // target recorded at subscription, falling back to the current HitTestTarget.
            var target = _subscribedTarget ?? HitTestTarget ?? this;
            _subscribedTarget = null;
            var events = ToolkitContainer.Instance.Resolve<IContainerEvents>();
            events.RemoveClickOutsideOfVisualEventHandler(target, OnCloseControl);
            events.RemoveWindowDeactivatedEventHandler(target, OnWindowLeave);
        }

        /// <summary>
        /// Private handler, to close the control.
        /// </summary>
        private void OnCloseControl()
        {
            // A click reported outside the target is ignored while the mouse is still over this
            // control. It is also ignored while a nested dropdown is open, so using the child does
            // not close the parent.
            if (!IsMouseOver && _openChild == null)
            {
                IsOpen = false;
            }
        }

        /// <summary>
        /// Private handler, occurs when the window that contains this inline popup loses focus.
        /// If a SubPopup is open, do nothing, and expect the user to click on the SubPopup.
        /// </summary>
        private void OnWindowLeave()
        {
            // When a sub popup is open, do nothing
            if (_openChild == null && IsClosedOnWindowDeactivated)
            {
                IsOpen = false;
            }
        }

        /// <summary>
        /// Create AutomationPeer (used in e.g. WinAppDriver tests)
        /// </summary>
        /// <returns>MelmedexInlinePopup Automation Peer</returns>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            return new MelmedexInlinePopupAutomationPeer(this);
        }

        /// <summary>
        /// Event override - Occurs whenever the template is applied/re-applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // FindName searches the template's own namescope, so the part name must match exactly.
            if (Template.FindName("PART_Presenter", this) is ContentPresenter presenter)
            {
                _presenter = presenter;
                // Replays the current IsOpen state onto the new presenter. When IsOpen is false,
                // this still collapses the presenter and raises Closed.
                IsOpenPropertyChanged();
            }
            else
            {
                // The exception is thrown before base.OnApplyTemplate runs, so a template without
                // PART_Presenter fails immediately.
                throw new InvalidOperationException("Missing template part: PART_Presenter");
            }

            base.OnApplyTemplate();
        }

        private void DropdownOpening(object sender, RoutedEventArgs e)
        {
            // This happens if we are loading a subpopup into the current
            // Popup. Ensure we don't close self in that case, and just
            // leave ourselves open to facilitate user data entry.
            if (e.OriginalSource is MelmedexDropdownButton child)
            {
                // Only one child is tracked. A second dropdown opening replaces the first, and the
                // first one's Closed no longer clears the hold.
                _openChild = child;
            }
        }

        private void DropdownClosed(object sender, RoutedEventArgs e)
        {
            // Ensure we're notified when the child closes or else
            // we may never close or may close when we're supposed
            // to close.
            if (e.OriginalSource is MelmedexDropdownButton child)
            {
                // The hold is released only by the same dropdown that set it. A Closed event from
                // any other dropdown leaves _openChild unchanged.
                if (_openChild == child)
                {
                    _openChild = null;
                }
            }
        }

        #endregion Methods
    }
}
