/*
 * Base for dialogs drawn on a graphics scene that follow the active tool, the active view and the
 * scene's size. The constructor creates a tool watcher and a view watcher and hooks SizeChanged,
 * all wired to virtual callbacks that subclasses override; Dispose releases all three. Refresh
 * reruns ViewLocationOrSizeChanged and repaints only while Visible reports true, and the Visible
 * setter calls it each time the dialog turns visible. Because Visible and ToolActive are virtual,
 * subclasses decide when a refresh actually happens.
 */
using System;
using OblaLio.UserInterface;
using OblaLio.UICommands;
using System.Windows.Forms;
using OblaLio;

namespace OblaLio.UserInterface.DxUI
{
    public abstract class ToolWatchDialog : Dialog
    {

        #region constructors
        public ToolWatchDialog(GraphicsScene parent) : base(parent)
        {
            watchTool = new WatchActiveTool(ActiveToolChanged, false);
            watchView = new WatchActiveView(ActiveViewChanged);

            // Detached in Dispose, because the parent scene can outlive the dialog.
            Parent.SizeChanged += ViewLocationOrSizeChanged;
        }

        public ToolWatchDialog(GraphicsScene parent, string name) : this(parent)
        {
            Name = name;
        }
        #endregion constructors

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    Parent.SizeChanged -= ViewLocationOrSizeChanged;

                    watchTool.Dispose();
                    watchView.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        #endregion Dispose

        #region watchers
        private readonly WatchActiveTool watchTool;
        private readonly WatchActiveView watchView;
        #endregion watchers

        #region properties

        public override bool Visible
        {
            get { return base.Visible; }
            set
            {
                // Only a real change reaches the base, and only a change to visible triggers
                // Refresh.
                if (base.Visible != value)
                {
                    base.Visible = value;
                    if (value)
                    {
                        Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Defaults to true; subclasses narrow it.
        /// </summary>
        protected virtual bool ToolActive
        {
            get { return true; }
        }

        protected void Refresh()
        {
            // Visible is virtual, so a subclass's stricter visibility rules can suppress the
            // relayout.
            if (!Visible) return;
            ViewLocationOrSizeChanged(this, EventArgs.Empty);
            Invalidate();
        }
        #endregion properties
        #region watch methods
        protected virtual void ActiveToolChanged(object sender, ToolChangedEventArgs e)
        {
            Refresh();
        }


        /// <summary>
        /// Shown only while the new active view is this dialog's own scene; the view that lost
        /// focus is asked to update its scene with ExternalDisplay.
        /// </summary>
        protected virtual void ActiveViewChanged(object sender, ValueChangedEventArgs<GraphicsScene> e)
        {
            if (e.NewValue != null)
                Visible = e.NewValue == Parent;
            if (e.OldValue != null)
                e.OldValue.UpdateScene(UpdateSceneType.ExternalDisplay, false, false);
        }
        #endregion watch methods

        /// <summary>
        /// Empty here; overriding it is how a subclass redoes its layout on resize and on Refresh.
        /// </summary>
        protected virtual void ViewLocationOrSizeChanged(object sender, System.EventArgs e)
        {

        }
    }
}
