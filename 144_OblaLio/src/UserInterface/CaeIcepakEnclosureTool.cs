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
    /// This class defines the Enclosure Tool for Icepak.
    /// </summary>
    internal class CaeIcepakEnclosureTool : BaseTool<CaeIcepakEnclosureHandler>, IHasHudViewModelInfo, ICustomCursor, IContextFactory, ISelectionPostFilter
    {
        #region private variables

        /// <summary>
        /// Pick box plugin that passes the targets of every box-selected point to the tool, which
        /// then keeps only bodies.
        /// </summary>
        private class IcepakEnclosurePickboxPlugin : PickboxPlugin
        {
            #region Private Variables

            private readonly CaeIcepakEnclosureTool tool;

            #endregion

            #region Constructor

            public IcepakEnclosurePickboxPlugin(CaeIcepakEnclosureTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate)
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
        /// Name of the tool
        /// </summary>
        public string CommandName => "CaeIcepakEnclosureTool";

        /// <summary>
        /// State of the tool 
        /// </summary>
        public string ToolState => string.Empty;

        /// <summary>
        /// Gestures the hints.
        /// </summary>
        public IList<UICommand> GestureHints => EmptyList<UICommand>.Default;
        
        /// <summary>
        /// Shown when the preselection passes IsValid; the disabled cursor below is shown
        /// otherwise.
        /// </summary>
        private ColorCursor targetCursor;
        private ColorCursor targetCursorDisabled;

        #endregion

        public CaeIcepakEnclosureTool(IInteractionWindow window)
            : base(window)
        {
            Handler = new CaeIcepakEnclosureHandler(window);
            RegisterPlugin(new IcepakEnclosurePickboxPlugin(this, PickBoxFilter.Bodies, null));
            InitializeCursors();
        }

        #region Public methods and properties

        /// <summary>
        /// This method initializes the extended options.
        /// </summary>
        /// <param name="extended">The extended.</param>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            // Option panel contents are owned by the handler, so both enabling and disabling are
            // passed on.
            Handler.InitializeToolOptions(extended, enable);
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
        /// This function passes the selection to the handler based on the selection point.
        /// </summary>
        /// <param name="selection">The selection.</param>
        public void OnPickboxSelect(ICollection<IEvaluation> selection)
        {
            // Box selection passes bodies only; faces and other picks are dropped.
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
        /// This Method Initializes the cursors.
        /// </summary>
        private void InitializeCursors()
        {
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            targetCursor = new ColorCursor(assembly, "OblaLio.Resources.IntersectTarget.cur");
            targetCursorDisabled =
                new ColorCursor(assembly, "OblaLio.Resources.IntersectTargetDisabled.cur");
        }

        /// <summary>
        /// Is valid body selection
        /// </summary>
        /// <param name="target">
        /// The target
        /// </param>
        /// <param name="preselection">
        /// if preselection
        /// </param>
        /// <returns>
        /// True if it is a valid one
        /// </returns>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            // Objects that cannot be mapped into a design or native context are rejected,
            // including a null or deleted preselection.
            if (!TryConvertToPreferredContext(Window, target, out var obj, out var context))
            {
                return false;
            }

            // A face is valid only if its parent body is closed, and a body only if it is closed;
            // unlike the simplify tool, no level relaxes this rule.
            return obj is INominalFace nominalFace &&
                ((IBodyWithFacesInternal)nominalFace.Parent.Form.Body).IsClosedBody ||
                obj is INominalBody nominalBody &&
                ((IBodyWithFacesInternal)nominalBody.Form.Body).IsClosedBody;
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

        /// <summary>
        /// Tries the convert to preferred context.
        /// </summary>
        /// <param name="window">The window.</param>
        /// <param name="windowObj">Current selected object.</param>
        /// <param name="contextObj">The context object.</param>
        /// <param name="context">The context.</param>
        /// <returns></returns>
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

        /// <summary>
        /// Gets the preferred context.
        /// </summary>
        /// <param name="window">The window.</param>
        /// <returns></returns>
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
        /// Gets the element of the cursor.
        /// </summary>
        /// <value>
        /// The cursor.
        /// </value>
        public Cursor Cursor => this.IsValid(((IHasSelection)this.CurrentContext).Preselection, true) ? targetCursor.Cursor : targetCursorDisabled.Cursor;
        #endregion
    }
}
