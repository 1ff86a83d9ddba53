/*
 * Base for pattern tools that work in sketch mode only. It supplies its own current-context
 * factory, so the tool operates in the space of the geometry being patterned. The factory looks in
 * order for a 2D drawing-sheet context from the handler's defining evaluations, then from the
 * preselection or the first live selected object. It next accepts the inherited factory's result
 * only if it is both a design and a native-space context, and otherwise uses the window's active
 * model-space design context. Subclasses register a pickbox plugin whose visibility is asked of
 * the handler. Selection-bucket behaviour is forwarded to the handler, and note-tool activation is
 * refused.
 */
using OblaLio.Drawing;

namespace OblaLio.UserInterface
{
    internal abstract class BasePatternTool : BaseTool<BasePatternHandler>, ICustomSelectionBucket, IOverrideNoteToolActivation
    {

        /// <summary>
        /// Adds no behaviour of its own; it only gives the pickbox plugin a private type for this
        /// tool.
        /// </summary>
        private sealed class BasePatternToolPickboxPlugin : PickboxPlugin
        {
            public BasePatternToolPickboxPlugin(BasePatternTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate) :
                base(tool, pickBoxFilter, showDelegate)
            {
            }
        }

        /// <summary>
        /// Created once in the constructor and returned by the CurrentContextFactory override for
        /// the tool's lifetime.
        /// </summary>
        private readonly BasePatternToolContextFactory contextFactory;

        private sealed class BasePatternToolContextFactory : IContextFactory
        {
            private readonly BasePatternTool tool;

            public BasePatternToolContextFactory(BasePatternTool tool)
            {
                this.tool = tool;
            }

            /// <summary>
            /// Returns null when there is no window or no handler, or when nothing yields an
            /// IDrawingSheet2DOnlyContext. Defining evaluations are checked before the selection,
            /// so the patterned geometry decides the context.
            /// </summary>
            private IInteractionContext TryGetDrawingSheetContext(IInteractionWindow window)
            {
                if (window == null)
                    return null;

                var rootContext = window.RootContext;

                var handler = tool.Handler;
                if (handler == null)
                    return null;

                foreach (var targetInstance in handler.WalkDefiningEvaluations)
                {
                    var context = NativeContextHelper.GetNativeContext(rootContext, targetInstance) as IDrawingSheet2DOnlyContext;
                    if (context != null)
                        return context;
                }

                var preselection = rootContext.Preselection;
                // A dead preselection is replaced by the first live object in the selection; if
                // none is live, the original preselection is still passed to the deleted check.
                if (!preselection.IsAlive())
                {
                    foreach (var instance in rootContext.Selection)
                    {
                        if (instance.IsAlive())
                        {
                            preselection = instance;
                            break;
                        }
                    }
                }

                if (preselection != null && !preselection.IsDeleted)
                {
                    var context = NativeContextHelper.GetNativeContext(rootContext, preselection) as IDrawingSheet2DOnlyContext;
                    if (context != null)
                        return context;
                }

                return null;
            }

            /// <summary>
            /// Falls back in three steps: drawing-sheet context, then the inherited factory's
            /// context when it is both IDesignContext and INativeSpaceInteractionContext, then the
            /// active model-space design context, and finally the inherited context itself if no
            /// model-space context is active.
            /// </summary>
            public IInteractionContext GetCurrentContext(IInteractionWindow window)
            {
                if (window == null)
                    return null;

                var context = TryGetDrawingSheetContext(window);
                if (context != null)
                    return context;

                // The inherited factory is reached through a helper, because reading
                // CurrentContextFactory on the tool would return this same factory and recurse.
                context = tool.GetBaseCurrentContextFactory().GetCurrentContext(window);
                if (context is IDesignContext && context is INativeSpaceInteractionContext)
                {
                    return context;
                }

                return window.GetActiveContext<IModelSpaceDesignContext>() ?? context;
            }

            /// <summary>
            /// Fails with both outputs cleared when no context is found; otherwise it succeeds only
            /// if the window object converts into that context.
            /// </summary>
            public bool TryConvertToPreferredContext(IInteractionWindow window, IEvaluation windowObj, out IEvaluation contextObj, out IInteractionContext context)
            {
                context = GetCurrentContext(window);
                if (context == null)
                    return TryGetHelper.Failed(out contextObj, out context);

                contextObj = context.ConvertToContext<IEvaluation>(windowObj);
                return contextObj != null;
            }
        }

        protected BasePatternTool(IInteractionWindow window) : base(window)
        {
            contextFactory = new BasePatternToolContextFactory(this);
        }

        protected void RegisterPickboxPlugin(BasePatternHandler handler, PickBoxFilter filter)
        {
            // Graphics is always added to the caller's filter. The show delegate ignores its
            // sticky argument and reads handler.CanShowPickbox on each call, so visibility follows
            // the handler's live state.
            var plugin = new BasePatternToolPickboxPlugin(this, filter | PickBoxFilter.Graphics, isSticky => handler.CanShowPickbox);
            RegisterPlugin(plugin);
        }

        public override SectionMode GetInitialMode(SectionMode sectionMode, ToolChangeInfo changeInfo)
        {
            return base.GetInitialMode(sectionMode, changeInfo);
        }

        protected override IContextFactory CurrentContextFactory
        {
            get { return contextFactory; }
        }

        /// <summary>
        /// Exists so the nested factory can call the base implementation that this class overrides.
        /// </summary>
        private IContextFactory GetBaseCurrentContextFactory()
        {
            return base.CurrentContextFactory;
        }

        protected override string CompleteCommandNameInternal
        {
            get
            {
                return "ToolGuidePatternComplete";
            }
        }

        /// <summary>
        /// Returning false keeps the tool running when undo is performed.
        /// </summary>
        public override bool UndoCancelsInteraction
        {
            get { return false; }
        }

        public override ToolSectionRequirement SectionRequirement
        {
            get { return ToolSectionRequirement.None; }
        }

        public override SectionMode SupportedModes
        {
            get
            {
                return SectionMode.Sketch; // this is the only supported mode at the moment.
            }
        }

        public virtual void UpdateHudPanel()
        {

        }

        public virtual void UpdateHudInputs()
        {

        }
        /// <summary>
        /// Optional count Y input tool tip only for the rectangular patten 
        /// </summary>
        public virtual INumericInputOption CountInputY { get; }

        /// <summary>
        /// Both selection-bucket members forward to Handler on each read, so they require a handler
        /// to be set.
        /// </summary>
        SelectionBucket ICustomSelectionBucket.NextSelectionBucket => Handler.NextSelectionBucket;

        bool? ICustomSelectionBucket.ControlSelection => Handler.ControlSelection;

        bool IOverrideNoteToolActivation.AllowNoteToolActivation => false;
    }
}
