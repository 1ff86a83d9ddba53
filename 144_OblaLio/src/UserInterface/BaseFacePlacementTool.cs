/*
 * Face placement tools build on this class and pass most of their behaviour to a placement handler
 * that subclasses set through Handler. Enabling the tool enables the handler, pushes the tool as a
 * selection post-filter and subscribes to the window's section-mode and show-section events, which
 * ask the handler to update its mode. Disabling the tool undoes each of these steps. Outside grid
 * placement mode, contexts come from a nested factory. It keeps the base context only if that
 * context is a native-space design context, and otherwise prefers the window's active model-space
 * design context. Selection checks, escape, hints, tool guide and options also go to the handler,
 * and completion runs a UI command whose name subclasses supply.
 */
#region Using Directives

using System;
using Unity;
using System.Windows.Forms;
using OblaLio.UICommands;
using OblaLio.Core;
#endregion

namespace OblaLio.UserInterface
{
    internal abstract class BaseFacePlacementTool: DynamicGridSketchTool, ISelectionPostFilter, IToolGuide, IHasToolHints, IHasToolOptions, ISupportToolComplete
    {
        /// <summary>
        /// Created once in the constructor and holding a back-reference to this tool; it is used
        /// only while the handler is not in grid placement.
        /// </summary>
        readonly BaseFacePlacementToolContextFactory contextFactory;

        /// <summary>
        /// Subclasses assign it through Handler. OnMouseMove checks it for null, but the other
        /// members that use it expect it to be set already.
        /// </summary>
        BaseFacePlacementToolHandler handler;

        public abstract string OptionsPanelName { get; }

        protected override IContextFactory CurrentContextFactory
        {
            get
            {
                //This case happens when we enter the base grid placement tool. So we should return the default factory.
                if (this.handler.Mode == BaseFacePlacementToolHandler.ToolMode.GridPlacement)
                    return base.CurrentContextFactory;
                else
                    return contextFactory;
            }
        }

        /// <summary>
        /// Directly access the base so that the decorator pattern in the underlying access is blown away.
        /// </summary>
        private IContextFactory GetBaseCurrentContextFactory()
        {
            // The nested factory calls this instead of CurrentContextFactory, because outside grid
            // placement the override would return that same factory and recurse without end.
            return base.CurrentContextFactory;
        }

        protected BaseFacePlacementTool(IInteractionWindow window)
            : base(window)
        {
            contextFactory = new BaseFacePlacementToolContextFactory(this);
        }

        protected BaseFacePlacementToolHandler Handler
        {
            get { return handler; }
            set { handler = value; }
        }

        /// <summary>
        /// After the tool's own processing, the mouse move goes on to the enabled placement
        /// handler, so its drag preview follows the mouse.
        /// </summary>
        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // Base processing comes first, and the handler sees the move only when it is set and
            // enabled.
            base.OnMouseMove(eventArgs, cursorRay);
            if (handler != null && handler.IsEnabled)
                handler.OnMouseMove(eventArgs, cursorRay);
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Returning early on an unchanged value keeps the push and pop of the post-filter
                // and the event subscriptions balanced. Setting true twice therefore does not
                // subscribe twice.
                if (value == this.IsEnabled) return;
                base.IsEnabled = value;
                this.EnableHandler(this.handler, value);
                if (value == true)
                    Window.PushSelectionPostFilter(this, true);
                else
                    Window.PopSelectionPostFilter(this, true);
                if (value)
                    Window.SectionModeChanged += Window_SectionModeChanged;
                else
                    Window.SectionModeChanged -= Window_SectionModeChanged;
                if (value)
                    Window.ShowSectionChanged += Window_ShowSectionChanged;
                else
                    Window.ShowSectionChanged -= Window_ShowSectionChanged;
            }
        }

        void Window_SectionModeChanged(object sender, ValueChangedEventArgs<SectionMode> e)
        {
            handler.UpdateToolMode();
        }

        void Window_ShowSectionChanged(object sender, EventArgs e)
        {
            // Unlike a section-mode change, a show-section change is ignored while dynamic plane
            // mode is active.
            if (DynamicPlaneMode)
                return;
            handler.UpdateToolMode();
        }

        public override bool Require3DContext
        {
            get { return true; }
        }

        public override ToolSectionRequirement SectionRequirement
        {
            get { return ToolSectionRequirement.None; }
        }

        public override SectionMode SupportedModes
        {
            // Only these three modes are supported, and GetInitialMode always starts in None.
            get { return SectionMode.None | SectionMode.Normal | SectionMode.Cap; }
        }

        public override SectionMode GetInitialMode(SectionMode sectionMode, ToolChangeInfo changeInfo)
        {
            return SectionMode.None;
        }

        public override bool CancelInteraction()
        {
            // The handler gets the escape even when the base has already handled it, and the
            // result is true if either one handled it.
            var handled = base.CancelInteraction();
            if (this.handler.ProcessEscape())
                handled = true;
            return handled;
        }

        public override bool CancelMode()
        {
            // The flag is read before the base call because CancelMode can leave dynamic plane
            // mode. The handler updates its mode only on that change from true to false.
            var wasDynamicPlaneMode = DynamicPlaneMode;
            var handled = base.CancelMode();
            if (!DynamicPlaneMode && wasDynamicPlaneMode)
                handler.UpdateToolMode();
            return handled;
        }

        public override bool IsValid(IEvaluation selection,
            bool preselection)
        {
            // In dynamic plane mode the base rules decide; otherwise null or deleted selections
            // are rejected before the handler is asked.
            if (DynamicPlaneMode)
                return base.IsValid(selection, preselection);

            if (selection == null || selection.IsDeleted)
                return false;

            // The handler is always asked with preselection false, whatever the caller passed.
            return handler.IsValid(selection, false);
        }

        #region IToolGuide Members

        void IToolGuide.InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            handler.InitializeToolGuideDialog(dialog);
        }

        #endregion

        public bool Locked
        {
            get { return false; }
        }

        public event EventHandler Reset;

        public void OnReset()
        {
            if (Reset != null)
                Reset(this, EventArgs.Empty);
        }

        #region IHasToolHints Members

        string IHasToolHints.Hint
        {
            get
            {
                return handler.Hint;
            }
        }

        #endregion

        #region IHasToolOptions Members

        UserControl IHasToolOptions.OptionsPanel
        {
            get
            {
                // No fixed panel is supplied; InitializeToolOptions instead passes the dynamic
                // options panel to the handler.
                return null;
            }
        }

        public event EventHandler PanelChanged;

        private void OnPanelChanged(EventArgs e)
        {
            if (this.PanelChanged != null)
                this.PanelChanged(this, e);
        }
        #endregion

        #region ISupportToolComplete

        bool ISupportToolComplete.CanComplete
        {
            get
            {
                var command = CompleteCommandNameInternal;
                // An empty or null command name makes completion unavailable without querying the
                // command manager.
                return !string.IsNullOrEmpty(command) && UICommandManager.Instance.IsUICommandEnabled(command, true);
            }
        }

        void ISupportToolComplete.Complete()
        {
            var command = CompleteCommandNameInternal;
            // With no command name, Complete does nothing.
            if (string.IsNullOrEmpty(command))
                return;

            UICommandManager.Instance.ExecuteUICommand(command, false);
        }

        string ISupportToolComplete.CompleteCommandName
        {
            get { return CompleteCommandNameInternal; }
        }

        protected virtual string CompleteCommandNameInternal
        {
            // The default empty name leaves completion disabled unless a subclass overrides it.
            get { return string.Empty; }
        }


        #endregion
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            handler.InitializeToolOptions(optionsPanel, enable);
        }

        /// <summary>
        ///  Restricted Context Factory to just those supported in the context tool.
        /// </summary>
        class BaseFacePlacementToolContextFactory : IContextFactory
        {
            readonly BaseFacePlacementTool tool;

            public BaseFacePlacementToolContextFactory(BaseFacePlacementTool tool)
            {
                this.tool = tool;
            }

            public IInteractionContext GetCurrentContext(IInteractionWindow window)
            {
                var context = tool.GetBaseCurrentContextFactory().GetCurrentContext(window);

                // A context that is both a design context and a native-space context is returned
                // unchanged.
                if ((context is IDesignContext) && (context is INativeSpaceInteractionContext))
                    return context;

                var newContext = window.GetActiveContext<IModelSpaceDesignContext>();
                // Otherwise the window's active model-space design context is used, falling back
                // to the original context when there is none.
                return newContext ?? context;
            }

            public bool TryConvertToPreferredContext(IInteractionWindow window, IEvaluation windowObj,
                out IEvaluation contextObj, out IInteractionContext context)
            {
                context = GetCurrentContext(window);
                // When no context is found, failure is reported through TryGetHelper.Failed
                // instead of converting.
                if (context == null)
                    return TryGetHelper.Failed(out contextObj, out context);

                contextObj = context.ConvertToContext(windowObj);
                return windowObj != null;
            }
        }
    }
}
