/*
 * Keeps a window's custom rendering in step with the design: the constructor hooks the window's
 * selection and active-context events, the session's Updated event and a current-part watcher,
 * then calls the abstract Update and refreshes the scenes. The hooked context, session and
 * current-part events call Update again. The two display flags call Update and refresh the scenes
 * only when their value changes. Dispose unhooks everything through the same SetHandlers routine,
 * so subclasses that override it must keep the add and remove sides paired.
 */
namespace OblaLio.UserInterface
{
    using System;

    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.SessionCore;

    /// <summary>
    /// custom rendering associated with a window
    /// </summary>
    internal abstract class BaseRenderer : Disposable, ICustomRender
    {
        /// <summary>
        /// custom rendering associated with a window
        /// </summary>
        public BaseRenderer(IInteractionWindow window)
        {
            // A null window throws here, before any handler is attached.
            Argument.IsNotNull("window", window);

            this.window = window;
            // Handlers are attached before the first Update, so changes raised from here on reach
            // the renderer; the window must be an IHostWindow whose Session is an ISessionCore, or
            // the casts in SetHandlers throw.
            this.SetHandlers(true);
            this.Update();
            ((IHostWindow)this.Window).UpdateScenes();
        }

        private readonly IInteractionWindow window;
        /// <summary>
        /// Null until handlers are attached, and set back to null when they are removed.
        /// </summary>
        private WatchCurrentPart watchCurrentPart;

        /// <summary>
        /// whether to show the selected object
        /// </summary>
        public bool ShowSelected
        {
            get { return this.showSelected; }
            set
            {
                // Assigning the current value returns early, so neither Update nor a scene refresh
                // runs.
                if (value == this.showSelected)
                {
                    return;
                }
                this.showSelected = value;

                this.Update();
                ((IHostWindow)this.Window).UpdateScenes();
            }
        }
        private bool showSelected;

        /// <summary>
        /// whether to show all 
        /// </summary>
        public virtual bool ShowAll
        {
            get
            {
                return this.showAll;
            }
            set
            {
                if (value == this.showAll)
                {
                    return;
                }
                this.showAll = value;
                this.Update();

                ((IHostWindow)this.Window).UpdateScenes();
            }
        }
        private bool showAll;

        /// <summary>
        /// update the renderer
        /// </summary>
        protected abstract void Update();

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Handlers are removed only on explicit disposal; the finally block keeps base
                // disposal running even if unhooking throws.
                if (disposing)
                {
                    this.SetHandlers(false);
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        protected IDesignContext Context
        {
            get { return this.window.GetActiveContext<IDesignContext>(); }
        }

        protected IInteractionWindow Window
        {
            get { return this.window; }
        }

        /// <summary>
        /// Each add has a matching remove with the same delegate, so a call with false after a call
        /// with true detaches what was attached.
        /// </summary>
        protected virtual void SetHandlers(bool add)
        {
            if (add)
            {
                this.window.SelectionChanged += this.window_SelectionChanged;
            }
            else
            {
                this.window.SelectionChanged -= this.window_SelectionChanged;
            }

            if (add)
            {
                ((ISessionCore)((IHostWindow)this.window).Session).Updated += this.session_Updated;
            }
            else
            {
                ((ISessionCore)((IHostWindow)this.window).Session).Updated -= this.session_Updated;
            }

            if (add)
            {
                this.window.ActiveContextChanged += this.window_ActiveContextChanged;
            }
            else
            {
                this.window.ActiveContextChanged -= this.window_ActiveContextChanged;
            }

            if (add)
            {
                this.watchCurrentPart = new WatchCurrentPart(this.window_CurrentPartChanged);
            }
            else
            {
                // The null check lets removal run when no watcher was created, and clearing the
                // field makes a repeated removal do nothing.
                if (this.watchCurrentPart != null)
                {
                    this.watchCurrentPart.Dispose();
                    this.watchCurrentPart = null;
                }
            }
        }

        /// <summary>
        /// Context changes, session updates and current-part changes call Update only; unlike the
        /// property setters they do not refresh the scenes.
        /// </summary>
        protected virtual void window_ActiveContextChanged(object sender, EventArgs e)
        {
            this.Update();
        }

        protected virtual void window_SelectionChanged(object sender, SelectionEventArgs e)
        {
        }

        protected virtual void session_Updated(object sender, EventArgs e)
        {
            this.Update();
        }

        protected virtual void window_CurrentPartChanged(object sender, EventArgs e)
        {
            this.Update();
        }

        #region ICustomRender Members

        /// <summary>
        /// The default draws nothing and returns true, the documented flag that custom rendering
        /// replaces the standard rendering.
        /// </summary>
        public virtual bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            return true;
        }

        #endregion
    }
}
