using Melmedex.Toolkit.Wpf.Extensions;
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;

namespace RalvoLio.Controls.Generic
{
    /// <summary>
    /// Represents a topmost popup window whose lifetime 
    /// is coupled to Window the Child is hosted within.
    /// </summary>
    internal class ScopedPopup : Popup
    {
        private IWindowWrapper _Notifier = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public ScopedPopup()
        {
            Opened += ScopedPopup_Opened;
            Closed += ScopedPopup_Closed;
        }

        private void Notifier_PositionChanged(object sender, EventArgs e)
        {
            // Activating the owner window can put it above the popup, so topmost is reapplied each
            // time.
            this.ClearTopmost(); //Reapply topmost WinAPI
        }

        /// <summary>
        /// Swapping the wrapper unhooks and disposes the old one first, so at most one window
        /// subscription is live at a time.
        /// </summary>
        private IWindowWrapper Notifier
        {
            get => _Notifier;
            set
            {
                if (_Notifier != value)
                {
                    if (_Notifier != null)
                    {
                        _Notifier.Activated -= Notifier_PositionChanged;
                        _Notifier.Dispose();
                    }
                    _Notifier = value;
                    if (_Notifier != null)
                    {
                        _Notifier.Activated += Notifier_PositionChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Child must already be in a presentation source when Opened fires; the cast result is
        /// used without a null check.
        /// </summary>
        private void ScopedPopup_Opened(object sender, EventArgs e)
        {
            //Get the parent hwnd.
            HwndSource source = PresentationSource.FromVisual(Child) as HwndSource;

            //Attach the parent window event handlers.
            Notifier = WindowAPIHelper.Wrap(source.Handle);

            this.ClearTopmost();

            //Notify parent popup is opened.
            RaiseEvent(new RoutedEventArgs(PopupOpenedEvent));
        }

        /// <summary>
        /// Setting the notifier to null disposes the window wrapper, so the popup stops tracking
        /// its host after it closes.
        /// </summary>
        private void ScopedPopup_Closed(object sender, EventArgs e)
        {
            //Clear the Notifier
            Notifier = null;

            //Notify popup closed.
            RaiseEvent(new RoutedEventArgs(PopupClosedEvent));
        }

        /// <summary>
        /// Routed event identifying the popup opened event
        /// </summary>
        public static readonly RoutedEvent PopupOpenedEvent = EventManager.RegisterRoutedEvent("PopupOpened", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(ScopedPopup));
        /// <summary>
        /// Event identifying when the popup is opened.
        /// </summary>
        public event RoutedEventHandler PopupOpened
        {
            add { AddHandler(PopupOpenedEvent, value); }
            remove { RemoveHandler(PopupOpenedEvent, value); }
        }
        /// <summary>
        /// Routed event identifying the popup closed event
        /// </summary>
        public static readonly RoutedEvent PopupClosedEvent = EventManager.RegisterRoutedEvent("PopupClosed", RoutingStrategy.Direct, typeof(RoutedEventHandler), typeof(ScopedPopup));

        /// <summary>
        /// Event identifying when the popup is closed.
        /// </summary>
        public event RoutedEventHandler PopupClosed
        {
            add { AddHandler(PopupClosedEvent, value); }
            remove { RemoveHandler(PopupClosedEvent, value); }
        }
    }
}
