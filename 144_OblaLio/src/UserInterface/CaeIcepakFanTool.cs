/*
 * Lets the user pick faces for fans and decides which pointed-at objects count as valid picks.
 * Context resolution is shared by all methods: when the root context's preselection is present,
 * not deleted and maps to a native design context, that design context is preferred; otherwise the
 * root context is used. IsValid converts the target into the preferred context and accepts only
 * faces the handler approves. The cursor never changes.
 */
using System.Windows.Forms;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// This class is used to define Fans Tool in Icepak to click faces on which we want to apply the Fans.
    /// </summary>
    internal class CaeIcepakFanTool : BaseTool<CaeIcepakFanHandler>, IContextFactory, ISelectionPostFilter, ICustomCursor
    {
        private ColorCursor targetCursor;
        public CaeIcepakFanTool(IInteractionWindow window)
            : base(window)
        {
            Handler = new CaeIcepakFanHandler(window);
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

            IInteractionContext preferredContext = GetPreferredContext(window);
            // A null here means the preselection did not lead to a design context, so the root
            // context is the fallback.
            if (preferredContext != null)
            {
                return preferredContext;
            }

            return window.RootContext;
        }

        public bool TryConvertToPreferredContext(IInteractionWindow window, IEvaluation windowObj, out IEvaluation contextObj, out IInteractionContext context)
        {
            // In this branch the context is already known to be non-null, so success depends only
            // on whether the target converts into the design context.
            context = GetPreferredContext(window);
            if (context != null)
            {
                contextObj = ((IHasSelection)context).ConvertToContext(windowObj);
                return contextObj != null;
            }

            // With no design context, the helper finds a native context and evaluation for the
            // object itself; both must be non-null for success.
            context = NativeContextHelper.GetNativeContextAndNativeEval(window, windowObj, out contextObj);
            return contextObj != null && context != null;
        }

        private IInteractionContext GetPreferredContext(IInteractionWindow window)
        {
            if (window == null)
            {
                return null;
            }

            IInteractionContext preferredPreselection = window.RootContext;

            // The preselection comes from the root context, so the preferred context follows
            // whatever is under the pointer.
            IEvaluation current = ((IHasSelection)preferredPreselection).Preselection;
            if (current != null && !current.IsDeleted)
            {
                if (NativeContextHelper.GetNativeContext(preferredPreselection, current) is IDesignContext nativeContext)
                {
                    return nativeContext;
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

            // Only faces pass; bodies or other converted objects are rejected before the handler
            // is asked.
            return obj is INominalFace nominalFace && Handler.IsValidNominalFaceSelection(nominalFace);
        }

        /// <summary>
        /// This Method Initializes the cursors.
        /// </summary>
        private void InitializeCursors()
        {
            var assembly = System.Reflection.Assembly.GetExecutingAssembly();
            targetCursor = new ColorCursor(assembly, "OblaLio.Resources.CylinderTool.cur");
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
