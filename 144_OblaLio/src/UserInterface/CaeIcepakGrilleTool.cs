using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.UserInterface;
using OblaLio.Modeler;
using OblaLio.UICommands;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Tool for Icepak Grille
    /// </summary>
    internal class CaeIcepakGrilleTool : BaseTool<CaeIcepakGrilleHandler>, IHasHudViewModelInfo, ISelectionPostFilter, IContextFactory, ICustomCursor
    {
        #region Private Methods

        /// <summary>
        /// Pick box plugin that passes the targets of every box-selected point to the tool, which
        /// then keeps only bodies.
        /// </summary>
        private class IcepakGrillePickboxPlugin : PickboxPlugin
        {
            #region Private Variables

            private readonly CaeIcepakGrilleTool tool;

            #endregion

            #region Constructor

            public IcepakGrillePickboxPlugin(CaeIcepakGrilleTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate)
              : base(tool, pickBoxFilter, showDelegate, true)
            {
                this.tool = tool;
            }

            #endregion

            #region Protected methods

            protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
            {
                // The original selection is ignored; only points inside the box are forwarded.
                tool.OnPickboxSelect(pickboxSelection.Select(delegate (SelectionPoint selection) { return selection.Target; }).ToList());
            }

            #endregion
        }

        /// <summary>
        /// Tells whether the pick box is shown, as decided by the handler.
        /// </summary>
        /// <param name="show">The requested state.</param>
        /// <returns></returns>
        private bool IsPickboxEnabled(bool show)
        {
            // The requested state is ignored; only the handler decides whether the pick box is
            // shown.
            return Handler.EnablePickBox();
        }

        #endregion

        #region private variables
        private HudCaeIcepakGrilleToolExtendedOptionsGroup extendedOptions;

        public CaeIcepakGrilleTool(IInteractionWindow window)
            : base(window)
        {
            Handler = new CaeIcepakGrilleHandler(window, this);
            RegisterPlugin(new IcepakGrillePickboxPlugin(this, PickBoxFilter.Bodies, IsPickboxEnabled));
            InitializeCursors();
        }

        /// <summary>
        /// This is the target cureor variables
        /// </summary>
        private ColorCursor targetCursor;

        private ColorCursor targetCursorDisabled;

        /// <summary>
        /// This is the face targer cursor variables.
        /// </summary>
        private ColorCursor faceTargetCursor;

        /// <summary>
        /// Name of the tool
        /// </summary>
        public string CommandName => "CaeIcepakGrilleTool";

        /// <summary>
        /// State of the tool 
        /// </summary>
        public string ToolState => string.Empty;

        /// <summary>
        /// Gestures the hints.
        /// </summary>
        public IList<UICommand> GestureHints => EmptyList<UICommand>.Default;
        #endregion

        #region public methods

        /// <summary>
        /// This method initializes the extended options.
        /// </summary>
        /// <param name="extended">The extended.</param>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            // Enabling builds a new options group on the panel; disabling disposes it.
            if (enable)
            {
                var handler = Handler;
                this.extendedOptions = new HudCaeIcepakGrilleToolExtendedOptionsGroup(extended, handler);
                this.extendedOptions.AddInputControls(extended);
            }
            else
            {
                // Assumes an earlier enable call; disabling first would dereference null here.
                this.extendedOptions.Dispose();
                this.extendedOptions = null;
            }
        }

        /// <summary>
        /// This method initializes the primary options.
        /// </summary>
        /// <param name="primaryOptionsPanel">The primary options panel.</param>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }

        /// <summary>
        /// This method invokes when there is a change in selection point.
        /// </summary>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        public void EnablePreserveOpeningsCheckBox(bool enable)
        {
            // The null-conditional makes this a no-op while the extended options are not shown.
            this.extendedOptions?.EnablePreserveOpeningsCheckBox(enable);
        }

        /// <summary>
        /// This function passes the selection to the handler based on the selection point.
        /// </summary>
        /// <param name="selection">The selection.</param>
        public void OnPickboxSelect(ICollection<IEvaluation> selection)
        {
            // Box selection passes bodies only; other picked items are dropped.
            List<IEvaluation> list = selection.Where(delegate (IEvaluation topo) { return topo is INominalBody; }).ToList();
            // An empty filtered list returns early, so the handler is never called with zero
            // bodies.
            if (!list.Any())
            {
                return;
            }

            Handler.BodiesBoxSelected(list);
        }

        /// <summary>
        /// Gets the current context.
        /// </summary>
        /// <param name="window">The window.</param>
        /// <returns></returns>
        public IInteractionContext GetCurrentContext(IInteractionWindow window)
        {
            if (window == null)
            {
                return null;
            }

            // The design context of a live preselection takes precedence over the root context.
            var context = GetPreferredContext(window);
            if (context != null)
            {
                return context;
            }

            return window.RootContext;
        }

        public bool TryConvertToPreferredContext(IInteractionWindow window, IEvaluation windowObj, out IEvaluation contextObj, out IInteractionContext context)
        {
            context = GetPreferredContext(window);
            if (context != null)
            {
                // When a preferred context exists the result depends only on conversion into it.
                contextObj = ((IHasSelection)context).ConvertToContext(windowObj);
                return contextObj != null;
            }

            // Fallback: needs both a native context and a converted object.
            context = NativeContextHelper.GetNativeContextAndNativeEval(window, windowObj, out contextObj);
            return contextObj != null && context != null;
        }

        private IInteractionContext GetPreferredContext(IInteractionWindow window)
        {
            if (window == null)
            {
                return null;
            }

            var context = window.RootContext;

            var current = ((IHasSelection)context).Preselection;
            // A deleted preselection is skipped so no context comes from a stale object.
            if (current != null && !current.IsDeleted)
            {
                var nativeContext = NativeContextHelper.GetNativeContext(context, current);
                if (nativeContext is IDesignContext design)
                {
                    return design;
                }
            }

            return null;
        }

        /// <summary>
        /// This function initializes all the cursors.
        /// </summary>
        private void InitializeCursors()
        {
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            targetCursor = new ColorCursor(assembly, "OblaLio.Resources.IntersectTarget.cur");
            targetCursorDisabled =
                new ColorCursor(assembly, "OblaLio.Resources.IntersectTargetDisabled.cur");

            // Used only while the handler is in the face-selection state.
            faceTargetCursor = new ColorCursor(assembly, "OblaLio.Resources.SplitFaceTarget.cur");
        }

        /// <summary>
        /// Gets the cursor.
        /// </summary>
        /// <value>
        /// The cursor.
        /// </value>
        public Cursor Cursor
        {
            get
            {
                // Outside face selection the cursor reflects whether the current preselection is
                // valid.
                if (Handler.HandlerState != CaeIcepakGrilleHandler.IcepakGrilleState.SelectFace)
                {
                    return this.IsValid
                        (
                            ((IHasSelection)CurrentContext).Preselection,
                            true
                        )
                        ? targetCursor.Cursor
                        : targetCursorDisabled.Cursor;
                }
                // In face selection the face cursor is shown regardless of validity.
                return faceTargetCursor.Cursor;
            }
        }

        public bool IsValid(IEvaluation target, bool preselection)
        {
            if (!TryConvertToPreferredContext(Window, target, out var convertedTarget, out var _))
            {
                return false;
            }

            // Validity depends on the handler and its current state, and the preselection flag is
            // passed on to it.
            return Handler.IsValidSelection(convertedTarget, preselection);
        }
        #endregion
    }
}
