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
    /// Tool for Icepak Simplify
    /// </summary>
    internal class CaeIcepakSimplifyTool : BaseTool<CaeIcepakSimplifyHandler>, IHasHudViewModelInfo, ISelectionPostFilter, IContextFactory, ICustomCursor
    {
        #region private variables

        /// <summary>
        /// The name of the tool
        /// </summary>
        /// <value>
        /// The name of the command.
        /// </value>
        public string CommandName => "CaeIcepakSimplifyTool";

        /// <summary>
        /// Gets the state of the tool.
        /// </summary>
        /// <value>
        /// The state of the tool.
        /// </value>
        public string ToolState => string.Empty;

        /// <summary>
        /// Gets the gesture hints.
        /// </summary>
        /// <value>
        /// The gesture hints.
        /// </value>
        public IList<UICommand> GestureHints => EmptyList<UICommand>.Default;

        /// <summary>
        /// Shown when the preselection passes IsValid; the disabled cursor below is shown
        /// otherwise.
        /// </summary>
        private ColorCursor targetCursor;
        private ColorCursor targetCursorDisabled;
        #endregion

        public CaeIcepakSimplifyTool(IInteractionWindow window)
            : base(window)
        {
            Handler = new CaeIcepakSimplifyHandler(window);
            RegisterPlugin(new IcepakSimplifyPickboxPlugin(this, PickBoxFilter.Bodies, null));
            InitializeCursors();
        }

        #region Public methods and properties
        /// <summary>
        /// This Method Initializes the extended options.
        /// </summary>
        /// <param name="extended">The extended.</param>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            // Option panel contents are owned by the handler, so enabling and disabling are both
            // passed straight through.
            Handler.InitializeToolOptions(extended, enable);
        }

        /// <summary>
        /// This Method Initializes the primary options.
        /// </summary>
        /// <param name="primaryOptionsPanel">The primary options panel.</param>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }

        /// <summary>
        /// This function initializes the cursors when the tool gets loaded.
        /// </summary>
        private void InitializeCursors()
        {
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            targetCursor = new ColorCursor(assembly, "OblaLio.Resources.IntersectTarget.cur");
            targetCursorDisabled =
                new ColorCursor(assembly, "OblaLio.Resources.IntersectTargetDisabled.cur");
        }

        /// <summary>
        /// Is valid body or face selection.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="preselection">if set to <c>true</c> [preselection].</param>
        /// <returns></returns>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            // A target that cannot be mapped into a design or native context is never valid, which
            // also covers a null or deleted preselection.
            if (!TryConvertToPreferredContext(Window, target, out var obj, out var _))
            {
                return false;
            }

            var nominalBody = obj as INominalBody;
            var nominalFace = obj as INominalFace;
            // Without Level 3, a face counts only if its parent body is closed, and a body only if
            // it is itself closed; && binds tighter than ||, so each cast runs only after its own
            // null check.
            bool isValid = nominalFace != null &&
                ((IBodyWithFacesInternal)nominalFace.Parent.Form.Body).IsClosedBody ||
                nominalBody != null &&
                ((IBodyWithFacesInternal)nominalBody.Form.Body).IsClosedBody;
            // At Level 3 the closed-body rule is dropped and any face or body is accepted,
            // replacing the result computed above.
            if (Handler.IsLevel3())
            {
                isValid = nominalFace != null || nominalBody != null;
            }

            return isValid;
        }

        /// <summary>
        /// This function passes the selected bodies to the handler.
        /// </summary>
        /// <param name="selection">The selection.</param>
        public void OnPickboxSelect(ICollection<IEvaluation> selection)
        {
            // Box selection passes bodies only; faces and other picks caught in the box are
            // dropped.
            List<IEvaluation> list = selection.Where(delegate (IEvaluation topo) { return topo is INominalBody; }).ToList();
            // An empty filtered list returns early, so the handler is never called with zero
            // bodies.
            if (!list.Any())
            {
                return;
            }

            Handler.BoxSelectBodies(list);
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

            // The design context tied to a live preselection wins; otherwise the root context is
            // used.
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
                // With a preferred context the object is converted into it, and success depends
                // only on that conversion.
                contextObj = ((IHasSelection)context).ConvertToContext(windowObj);
                return contextObj != null;
            }

            // Fallback when no design context applies; both the native context and the converted
            // object must be present.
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

            // The root context is assumed to implement IHasSelection; the cast throws if it does
            // not.
            var current = ((IHasSelection)context).Preselection;
            // A deleted preselection is ignored so no context is built from a stale object.
            if (current != null && !current.IsDeleted)
            {
                var nativeContext = NativeContextHelper.GetNativeContext(context, current);
                // Only a design context is preferred; any other native context gives null, and
                // callers then fall back.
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
        /// <summary>
        /// Pick box plugin that passes the targets of every box-selected point to the tool, which
        /// then keeps only bodies.
        /// </summary>
        private class IcepakSimplifyPickboxPlugin : PickboxPlugin
        {
            #region Private Variables

            private readonly CaeIcepakSimplifyTool tool;

            #endregion

            #region Constructor

            public IcepakSimplifyPickboxPlugin(CaeIcepakSimplifyTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate)
                : base(tool, pickBoxFilter, showDelegate, true)
            {
                this.tool = tool;
            }

            #endregion

            #region Protected methods
            protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
            {
                // The original selection is not used; only the points inside the box are
                // forwarded.
                tool.OnPickboxSelect(pickboxSelection.Select(delegate (SelectionPoint selection) { return selection.Target; }).ToList());
            }

            #endregion
        }
    }
}
