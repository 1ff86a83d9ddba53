/*
 * Hosts the active tool's options UI in a dock item. A WatchActiveView calls OnActiveSceneChanged
 * on each change of the active scene, which moves the ToolChanging and ToolChanged subscriptions
 * to the provider of the active window and rebuilds the panel. ToolChanging suspends layout and
 * drops the current UI. ToolChanged then fetches the new UI, resets the title and resumes layout.
 * In embedded mode the UI sits inside a fixed Panel through ToolOptionsControl, with a shared
 * empty panel when a tool has none; otherwise the UI replaces Control itself.
 */
namespace OblaLio
{
    using Unity;
    using OblaLio.IoC;
    using OblaLio.Properties;
    using OblaLio.UserInterface;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    internal class ToolOptionsDockItem : PanelDockItem
    {
        /// <summary>
        /// Static, so one empty panel is shared by every instance.
        /// </summary>
        private static readonly EmptyToolOptionsPanel emptyControl = new EmptyToolOptionsPanel();

        private readonly WatchActiveView watchView;
        /// <summary>
        /// Set by UpdateControl and read by UpdateTitle, which is why SetupOptionsPanel runs them
        /// in that order.
        /// </summary>
        private bool hasOptionsUI;
        private IToolOptionsProvider provider;
        private Control toolOptionsControl;

        /// <summary>
        /// Follows the active view, whose tool provider tells of tool changes. In embedded mode
        /// Control is a plain host for the options UI.
        /// </summary>
        public ToolOptionsDockItem()
            : base("toolOptionsDockItem")
        {
            watchView = new WatchActiveView(OnActiveSceneChanged);
            if (ApplicationHelper.Instance.IsEmbedded)
                Control = new System.Windows.Forms.Panel();
            // Picks up a window that was already active before this item existed, since the
            // watcher only reports later changes.
            if (InteractionWindow.ActiveWindow != null)
                OnActiveSceneChanged(this, null);
        }

        public Control ToolOptionsControl
        {
            get
            {
                return toolOptionsControl;
            }
            // A null value empties the host panel, because WinForms ignores a null passed to
            // Controls.Add. If Control is null or disposed, only the field is stored.
            set
            {
                toolOptionsControl = value;

                if (toolOptionsControl != null)
                    toolOptionsControl.Dock = DockStyle.Fill;

                if (Control != null && !Control.IsDisposed)
                {
                    if (toolOptionsControl != null)
                        Control.BackColor = toolOptionsControl.BackColor;
                    Control.Controls.Clear();
                    Control.Controls.Add(toolOptionsControl);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
                watchView.Dispose();
        }
        private void Provider_ToolChanged(object sender, EventArgs e)
        {
            SetupOptionsPanel();
            SuspendLayout = false;
        }

        private void Provider_ToolChanging(object sender, EventArgs e)
        {
            // Layout stays suspended from here until ToolChanged sets it back to false.
            SuspendLayout = true;
            if (ApplicationHelper.Instance.IsEmbedded)
            {
                ToolOptionsControl = null;
            }
            else
            {
                Control = null;
            }
        }

        /// <summary>Gets the title.</summary>
        protected override string TitleText =>
            Resources.DockingBarOptionsTitle;

        /// <summary>
        /// Gets the control padding.
        /// </summary>
        protected override Size ExtraControlPadding =>
            new Size(1, 1);

        public override void UpdateLanguage()
        {
            UpdateTitle();

            //update the control if it supports language changing
            if (Control is ISupportLanguageChange supportLanguageChange)
                supportLanguageChange.UpdateLanguage();
        }

        private void SetupOptionsPanel()
        {
            UpdateControl();
            UpdateTitle();
        }
        private void UpdateControl()
        {
            // With a window and a UI, that UI is used. With a window but no UI, embedded mode
            // shows the empty panel and normal mode falls through. Without a window, the fallback
            // below runs, and Control becomes null when there is no active window.
            IInteractionWindow window = Window;
            if (window != null)
            {
                var toolOptionsUI = window.GetToolOptionsUI();
                hasOptionsUI = toolOptionsUI != null;
                if (toolOptionsUI != null)
                {
                    if (ApplicationHelper.Instance.IsEmbedded)
                        ToolOptionsControl = toolOptionsUI;
                    else
                        Control = toolOptionsUI;
                    return;
                }
                else if (ApplicationHelper.Instance.IsEmbedded)
                {
                    ToolOptionsControl = emptyControl;
                    return;
                }
            }

            if (ApplicationHelper.Instance.IsEmbedded)
                ToolOptionsControl = emptyControl;
            else
                Control = InteractionWindow.ActiveWindow?.ClearToolOptionsUI();
        }

        private void UpdateTitle()
        {
            IInteractionWindow window = Window;
            // The suffix needs a window, an active tool with options and a UI found by
            // UpdateControl. For example, TitleText "T" with panel name "P" gives "T - P", and an
            // empty name leaves just "T".
            if (window != null &&
                (window.ActiveTool as IHasToolOptions) is IHasToolOptions hasOptions &&
                hasOptionsUI)
            {
                string optionsPanelName = hasOptions.OptionsPanelName;
                if (!string.IsNullOrEmpty(optionsPanelName))
                {
                    Text = string.Format("{0} - {1}", TitleText, optionsPanelName);
                    return;
                }
            }
            Text = TitleText;
        }

        void OnActiveSceneChanged(object sender, ValueChangedEventArgs<GraphicsScene> args)
        {
            // Unsubscribes from the old provider first, so switching scenes never leaves a
            // provider with two subscriptions. The new provider may be null, in which case no tool
            // events arrive until the next scene change.
            if (provider != null)
            {
                provider.ToolChanging -= new EventHandler(Provider_ToolChanging);
                provider.ToolChanged -= new EventHandler(Provider_ToolChanged);
            }
            provider = ToolContext.Instance.GetProvider(InteractionWindow.ActiveWindow);
            if (provider != null)
            {
                provider.ToolChanging += new EventHandler(Provider_ToolChanging);
                provider.ToolChanged += new EventHandler(Provider_ToolChanged);
            }
            SetupOptionsPanel();
        }
    }
}
