using System.Windows.Forms;
using OblaLio.UserInterface;
using OblaLio.Modeler;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// This class is used to define, create and validate Opening Tool in Icepak.
    /// </summary>
    internal class CaeIcepakOpeningTool : BaseTool<CaeIcepakOpeningHandler>, IContextFactory, ISelectionPostFilter, ICustomCursor
    {
        private ColorCursor targetCursor;

        /// <summary>
        /// The handler is created before the cursors, so both exist before the tool can be queried.
        /// </summary>
        public CaeIcepakOpeningTool(IInteractionWindow window)
            : base(window)
        {
            Handler = new CaeIcepakOpeningHandler(window);
            InitializeCursors();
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
            IInteractionContext preferredContext = GetPreferredContext(window);
            if (preferredContext != null)
            {
                return preferredContext;
            }

            return window.RootContext;
        }

        /// <summary>
        /// Tries to convert the passed window object to native volume context object
        /// </summary>
        /// <param name="window">The current active interaction window</param>
        /// <param name="windowObj">The currently selected window object</param>
        /// <param name="contextObj">The corresponding variable which will store the native volume context object</param>
        /// <param name="context">The corresponding variable which will store the corresponding interaction context</param>
        /// <returns>Returns true if the native volume context object has been found, otherwise returns false</returns>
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

        public bool IsValid(IEvaluation target, bool preselection)
        {
            if (!TryConvertToPreferredContext(Window, target, out var obj, out var _))
            {
                return false;
            }

            // Only faces can become openings, and the handler decides which faces qualify.
            return obj is INominalFace nominalFace && Handler.IsValidOpeningFace(nominalFace);
        }

        /// <summary>
        /// This Method Initializes the cursors.
        /// </summary>
        private void InitializeCursors()
        {
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            targetCursor = new ColorCursor(assembly, "OblaLio.Resources.SplitFaceTarget.cur");
        }

        /// <summary>
        /// Gets the cursor.
        /// </summary>
        /// <value>
        /// The cursor.
        /// </value>
        public Cursor Cursor => this.targetCursor.Cursor;
    }
}
