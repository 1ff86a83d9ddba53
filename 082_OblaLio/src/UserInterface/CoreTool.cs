/*
 * Base class for interaction tools that keeps a list of handles, one main interaction handler and
 * a list of plugins, and passes tool events on to those plugins. Mouse events go to plugins in
 * registration order and stop at the first plugin that sets eventArgs.Cancel. Cancel requests stop
 * at the first plugin that reports it handled them, while rendering and radial menu pages collect
 * from every plugin. The main, selected and focused handler references sit in a small struct that
 * swaps a disposed handler for its survivor when read. EnableHandler ties handles to the main
 * handler: enabling one makes it InteractionHandler, and removing or clearing handles disables
 * them first.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    public abstract class CoreTool : IInteractionTool, ITool, IHasCurrentContext, IHandleSite, IMouseHandler,
                                     ICustomRender, IRadialMenuProvider
    {
        public abstract IInteractionContext CurrentContext { get; }
        public abstract bool TryConvertToPreferredContext(IEvaluation windowObj, out IEvaluation contextObj,
                                                          out IInteractionContext context);

        private bool enabled;

        /// <summary>
        /// Setting the flag pushes the same value to every registered plugin; RegisterPlugin does
        /// not hand the current value to a plugin added later.
        /// </summary>
        public virtual bool IsEnabled
        {
            get => this.enabled;
            set
            {
                this.enabled = value;
                foreach (var plugin in this.plugins)
                {
                    plugin.IsEnabled = value;
                }
            }
        }

        /// <summary>
        /// Registration order is dispatch order for mouse, cancel, render and menu calls, and
        /// RegisterPlugin ignores a plugin already listed, so each plugin appears at most once.
        /// </summary>
        private readonly List<IToolPlugin> plugins = new List<IToolPlugin>();

        public void RegisterPlugin(IToolPlugin toolPlugin)
        {
            if (!this.plugins.Contains(toolPlugin))
            {
                this.plugins.Add(toolPlugin);
            }
        }

        public void UnregisterPlugin(IToolPlugin toolPlugin)
        {
            if (this.plugins.Contains(toolPlugin))
            {
                this.plugins.Remove(toolPlugin);
            }
        }

        public event EventHandler Cancel;
        protected virtual void OnCancel(EventArgs e)
        {
            this.Cancel?.Invoke(this, e);
        }

        // i know the textbook standard handlers out there are designed to go in these locations,
        // but i really dont want to have to keep track of all these events or have to revoke
        // them when done executing.
        private struct DisposableInteractionHandlerValue
        {
            /// <summary>
            /// Read only through Handler: if the stored handler is a Disposable that has been
            /// disposed, the getter replaces it with GetSurvivor() and keeps that, so later reads
            /// see the survivor. Because the struct changes itself inside its getter, the three
            /// fields below must stay non-readonly and be used in place; with a copy or a readonly
            /// field the swap would be lost.
            /// </summary>
            private IInteractionHandler handler;
            public IInteractionHandler Handler
            {
                get
                {
                    if ((this.handler is Disposable d) && d.IsDisposed)
                    {
                        this.handler = this.handler.GetSurvivor();
                    }
                    return this.handler;
                }
                set => this.handler = value;
            }
        }

        private DisposableInteractionHandlerValue interactionHandler;
        private DisposableInteractionHandlerValue selectedHandle;
        private DisposableInteractionHandlerValue focusedHandle;

        public IInteractionHandler SelectedHandle
        {
            get => this.selectedHandle.Handler;
            set => this.selectedHandle.Handler = value;
        }
        /// <summary>
        /// OnHandleLoseFocus is raised with the previous handle as sender before the new one is
        /// stored, even when the same handle is assigned again; nothing is raised when there was no
        /// previous handle.
        /// </summary>
        public virtual IInteractionHandler FocusedHandle
        {
            get => this.focusedHandle.Handler;
            set
            {
                var oldHandle = this.focusedHandle.Handler;
                if ((this.OnHandleLoseFocus != null) && (oldHandle != null))
                {
                    this.OnHandleLoseFocus(oldHandle, EventArgs.Empty);
                }
                this.focusedHandle.Handler = value;
            }
        }

        private readonly List<IInteractionHandler> handles = new List<IInteractionHandler>();
        public virtual IList<IInteractionHandler> Handles => this.handles;

        /// <summary>
        /// Adds a handle to the list of available handles. Handles that exist outside the tool,
        /// for example in a preview, must have some way of being created, destroyed, and changing
        /// their bodies during move operations.
        /// </summary>
        /// <param name="handle">The new handle to add to the tool</param>
        /// <returns>True, if the handle was added; false, if it was already in the tool's list.</returns>
        public virtual bool AddHandle(IInteractionHandler handle)
        {
            // Adding neither enables the handle nor makes it the main handler; that happens only
            // through EnableHandler.
            if (!this.handles.Contains(handle))
            {
                this.handles.Add(handle);
                HandleAdded?.Invoke(this, EventArgs.Empty);
                return true;
            }

            return false;
        }
        /// <summary>
        /// Raised when a new handle is added to the tool.
        /// </summary>
        public event EventHandler HandleAdded;
        /// <summary>
        /// Removes a handle from the tool's list.
        /// </summary>
        /// <returns>True, if the handle was in the tool's list; false, otherwise.</returns>
        public virtual bool RemoveHandle(IInteractionHandler handle)
        {
            // The handle is disabled, and dropped as InteractionHandler if it was the main one,
            // even when it is not in the list, so a handle held outside the tool is still switched
            // off.
            this.EnableHandler(handle, false);
            if (this.handles.Remove(handle))
            {
                HandleRemoved?.Invoke(this, EventArgs.Empty);
                return true;
            }

            return false;
        }
        /// <summary>
        /// Raised when a new handle is removed from the tool
        /// </summary>
        public event EventHandler HandleRemoved;

        /// <summary>
        /// Gets or sets the current main handler for the tool.
        /// </summary>
        public IInteractionHandler InteractionHandler
        {
            get => this.interactionHandler.Handler;
            set => this.interactionHandler.Handler = value;
        }

        /// <summary>
        /// Clears the list of current handles.  Does NOT get rid of the handle
        /// objects, though,   This means theat if a handle reference exists outside of the tool,
        /// that reference is still valid and will be handled correctly in other event handling
        /// methods.
        /// </summary>
        public event EventHandler HandlesCleared;
        protected virtual void ClearHandles()
        {
            // Each handle is disabled before the list is cleared so none stays enabled or remains
            // InteractionHandler; HandlesCleared is raised even when the list was already empty.
            foreach (var handle in Walk.InReverse(this.handles))
            {
                this.EnableHandler(handle, false);
            }
            this.handles.Clear();
            HandlesCleared?.Invoke(this, EventArgs.Empty);
        }
        public event EventHandler OnHandleLoseFocus;

        public virtual ToolSectionRequirement SectionRequirement =>
            ToolSectionRequirement.None;

        public virtual SectionMode SupportedModes =>
            SectionMode.Sketch | SectionMode.Section | SectionMode.ThreeD;

        /// <summary>
        /// The requested mode is kept only if all its flag bits are supported; otherwise the first
        /// supported mode in the order ThreeD, Section, Sketch wins. For example, with
        /// SupportedModes = Sketch | Section and a request for ThreeD, the loop skips ThreeD and
        /// returns Section; if none of the three is supported, ThreeD is returned anyway.
        /// </summary>
        public virtual SectionMode GetInitialMode(SectionMode sectionMode, ToolChangeInfo changeInfo)
        {
            if ((this.SupportedModes & sectionMode) == sectionMode)
            {
                return sectionMode;
            }
            foreach (var mode in Walk.Over(SectionMode.ThreeD, SectionMode.Section,
                                           SectionMode.Sketch))
            {
                if ((this.SupportedModes & mode) == mode)
                {
                    return mode;
                }
            }
            return SectionMode.ThreeD;
        }

        public virtual void SelectNewPlane()
        { }

        public virtual bool UndoCancelsInteraction => true;
        /// <summary>
        /// The first plugin that returns true ends the loop, so later plugins are not asked, and
        /// false means no plugin handled it; CancelMode below works the same way.
        /// </summary>
        public virtual bool CancelInteraction()
        {
            foreach (var plugin in this.plugins)
            {
                if (plugin.CancelInteraction())
                {
                    return true;
                }
            }
            return false;
        }
        public virtual bool CancelMode()
        {
            foreach (var plugin in this.plugins)
            {
                if (plugin.CancelMode())
                {
                    return true;
                }
            }
            return false;
        }

        public virtual bool MultiTouchHoldToActivate => true;
        public virtual bool MultiTouchIsFirstTouchIndependent => false;

        public virtual bool AddBodyToHitList => false;

        public virtual bool? CreateLayout => null;

        public virtual SketchCurveContainerType SketchType =>
            SketchCurveContainerType.Default;

        public virtual bool CreateViewOnlyCurves => false;

        public virtual void Initialize()
        { }

        public virtual bool ShowObjectMiniToolbarOnSelection(IEvaluation eval) => false;

        public virtual bool SkipMouseFastMove => false;

        public virtual bool SupportsLightweightFaces => false;

        private IInteractionTool preTool;
        public virtual IInteractionTool PreTool
        {
            get => this.preTool;
            set => this.preTool = value;
        }

        /// <summary>
        /// Only one handler is InteractionHandler at a time: enabling replaces it without disabling
        /// the old one, while disabling clears it only when this handler is the current one, so
        /// disabling some other handle leaves the main handler in place. The handler's own
        /// IsEnabled flag is set last in both cases.
        /// </summary>
        protected void EnableHandler(IInteractionHandler handler, bool enable)
        {
            if (enable)
            {
                this.InteractionHandler = handler;
            }
            else if (this.InteractionHandler == handler)
            {
                this.InteractionHandler = null;
            }
            handler.IsEnabled = enable;
        }

        public virtual void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // A left press hides the radial menu, when the main form can show one, before any
            // plugin sees the event.
            if (eventArgs.Button == MouseButtons.Left && ApplicationHelper.Instance.MainForm is IRadialMenu form)
            {
                form.HideRadialMenu();
            }

            // A plugin that sets eventArgs.Cancel stops delivery to the plugins after it;
            // OnMouseMove and OnMouseUp below follow the same rule.
            foreach (var plugin in this.plugins)
            {
                plugin.OnMouseDown(eventArgs, cursorRay);
                if (eventArgs.Cancel)
                {
                    return;
                }
            }
        }

        public virtual void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            foreach (var plugin in this.plugins)
            {
                plugin.OnMouseMove(eventArgs, cursorRay);
                if (eventArgs.Cancel)
                {
                    return;
                }
            }
        }

        public virtual void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            foreach (var plugin in this.plugins)
            {
                plugin.OnMouseUp(eventArgs, cursorRay);
                if (eventArgs.Cancel)
                {
                    return;
                }
            }
        }

        public virtual bool UpdateSelectionFirst => false;

        /// <summary>
        /// Every plugin renders whatever the others do, and the base result is false regardless of
        /// the plugins.
        /// </summary>
        public virtual bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            foreach (var plugin in this.plugins)
            {
                plugin.Render(render, pixelSize, highLight);
            }
            return false;
        }

        IList<IRadialMenuPage> IRadialMenuProvider.GetPages()
        {
            // Plugins that return no page are skipped, so pages holds one entry per plugin that
            // offers a page, in registration order.
            var pages = new LazyList<IRadialMenuPage>();
            foreach (var plugin in this.plugins)
            {
                var page = plugin.GetRadialMenuPage();
                if (page != null)
                {
                    pages.Add(page);
                }
            }
            return pages.List;
        }

        /// <summary>
        /// Returns the first registered plugin that TypeHelper.IsType&lt;T&gt; accepts, or null if
        /// none does.
        /// </summary>
        public T GetPlugin<T>() where T : class, IToolPlugin
        {
            foreach (var plugin in this.plugins)
            {
                if (TypeHelper.IsType<T>(plugin))
                {
                    return (T)plugin;
                }
            }
            return null;
        }
    }
}
