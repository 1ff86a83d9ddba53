/*
 * Reports changes of the active window's section mode. SectionModeChanged, ShowSectionChanged and
 * every active-window change all lead to the same check. The mode is read from the active window
 * as IHostWindow, with Off used when there is no window, and the handler is called only when the
 * mode read differs from the stored one.
 */
using System;

namespace OblaLio.UserInterface
{
    public class WatchSectionMode : WatchActiveWindowPropertyBase
    {
        private readonly EventHandler<ValueChangedEventArgs<SectionMode>> handler;
        private SectionMode sectionMode;

        public WatchSectionMode(EventHandler<ValueChangedEventArgs<SectionMode>> handler)
            : base()
        {
            // The handler must not be null. The stored mode starts from the active window at
            // construction, or Off if there is none.
            Argument.IsNotNull("handler", handler);
            this.handler = handler;
            sectionMode = InteractionWindow.ActiveWindow == null
                              ? SectionMode.Off
                              : ((IHostWindow)InteractionWindow.ActiveWindow).SectionMode;
        }
        protected override void AddWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null)
            {
                // ShowSectionChanged is reached through IHasSectionSiteReadOnly, so the window
                // must implement that interface too, or the cast throws.
                window.SectionModeChanged += this.window_SectionModeMayHaveChanged;
                ((IHasSectionSiteReadOnly)window).ShowSectionChanged += this.window_SectionModeMayHaveChanged;
            }
        }

        protected override void RemoveWindowPropertyHandler(IInteractionWindow window)
        {
            if (window != null)
            {
                window.SectionModeChanged -= this.window_SectionModeMayHaveChanged;
                ((IHasSectionSiteReadOnly)window).ShowSectionChanged -= this.window_SectionModeMayHaveChanged;
            }
        }

        protected override void OnWindowChangedOrEventsResumed(IInteractionWindow window, bool windowChanged)
        {
            window_SectionModeMayHaveChanged(window, EventArgs.Empty);
        }

        /// <summary>
        /// When both events fire for a single change of mode, only the first sees a difference, so
        /// the handler runs once.
        /// </summary>
        private void window_SectionModeMayHaveChanged(object sender, EventArgs e)
        {
            if (handler == null)
            {
                return;
            }
            var window = InteractionWindow.ActiveWindow;
            SectionMode oldMode = sectionMode;
            var newMode = window == null ? SectionMode.Off : ((IHostWindow)window).SectionMode;
            sectionMode = newMode;
            if (oldMode != newMode)
            {
                handler(this, new ValueChangedEventArgs<SectionMode>(oldMode, newMode));
            }
        }
    }
}
