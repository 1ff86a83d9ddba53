/*
 * Chooses the interaction context for a split or intersect tool. GetPreferredContext looks for a
 * native design context: first through each defining evaluation in walk order, then through the
 * root context's preselection if it is not deleted, and otherwise it returns null.
 * GetCurrentContext falls back to the window's root context. The two conversion methods map a
 * window-level evaluation into a context, either the preferred one or the object's native one.
 */
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    internal class SplitIntersectContextFactory : IContextFactory
    {
        private readonly IHasDefiningEvaluations hasEvaluations;

        public SplitIntersectContextFactory(IHasDefiningEvaluations hasEvaluations)
        {
            this.hasEvaluations = hasEvaluations;
        }

        /// <summary>
        /// The first defining evaluation with a native design context wins, and the preselection is
        /// consulted only when none has one.
        /// </summary>
        private IInteractionContext GetPreferredContext(IInteractionWindow window)
        {
            if (window == null)
            {
                return null;
            }
            IInteractionContext rootContext = window.RootContext;
            foreach (IEvaluation evaluation in hasEvaluations.WalkDefiningEvaluations)
            {
                if (NativeContextHelper.GetNativeContext(rootContext, evaluation) is IDesignContext designContext)
                {
                    return designContext;
                }
            }
            // Assumes the root context implements IHasSelection.
            IEvaluation preselection = ((IHasSelection)rootContext).Preselection;
            if (preselection != null && !((IDeleteStateProvider)preselection).IsDeleted && NativeContextHelper.GetNativeContext(rootContext, preselection) is IDesignContext preselectionContext)
            {
                return preselectionContext;
            }
            return null;
        }

        public IInteractionContext GetCurrentContext(IInteractionWindow window)
        {
            if (window == null)
            {
                return null;
            }
            var preferredContext = GetPreferredContext(window);
            if (null != preferredContext)
            {
                return preferredContext;
            }
            return window.RootContext;
        }

        /// <summary>
        /// With a preferred context, the object is converted into that context. Without one, it
        /// falls back to the object's own native context. Success requires a non-null converted
        /// object, and in the fallback a non-null context as well.
        /// </summary>
        public bool TryConvertToPreferredContext(IInteractionWindow window, IEvaluation windowObj, out IEvaluation contextObj, out IInteractionContext context)
        {
            var preferredContext = GetPreferredContext(window);

            if (null == preferredContext)
            {
                context = NativeContextHelper.GetNativeContextAndNativeEval(window, windowObj, out contextObj);
                return contextObj != null && context != null;
            }

            context = preferredContext;
            contextObj = ((IHasSelection)context).ConvertToContext(windowObj);

            return contextObj != null;
        }

        /// <summary>
        /// Ignores any preferred context and always resolves to the object's native context.
        /// </summary>
        public bool TryConvertToDefaultPreferredContext(IInteractionWindow window, IEvaluation windowObj, out IEvaluation contextObj, out IInteractionContext context)
        {
            context = NativeContextHelper.GetNativeContextAndNativeEval(window, windowObj, out contextObj);
            return contextObj != null && context != null;
        }
    }
}
