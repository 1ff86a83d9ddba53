using System.Collections.Generic;
using OblaLio.Annotations;
using JetBrains.Annotations;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Static extension helpers for DesignContext
    /// </summary>
    public static class DesignContextHelper
    {
        /// <summary>
        /// <para>Returns whether the provided part is the root of any context in the context tree.</para>
        /// <para>This is checked by walking all IDesignContexts</para>
        /// </summary>
        /// <param name="rootContext">The context to start walking from</param>
        /// <param name="part">the part to look in any context of</param>
        public static bool IsRootPartInAnyContext(IInteractionContext rootContext, IPart part)
        {
            // A null root means there is nothing to walk, so the result is false rather than an
            // exception.
            if(rootContext == null)
                return false;

            foreach(var context in rootContext.WalkContexts<IDesignContext>())
            {
                if(context == null)
                    continue;
                var currentPart = context.RootPart;
                // Compares by reference, so a different occurrence of the same master part does
                // not match. A null part never matches, because contexts with no root part are
                // skipped.
                if(currentPart != null && currentPart == part) 
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Walks all IDesignContexts returning their root parts.
        /// </summary>
        /// <typeparam name="TDesignContext">Type of designContext to walk. Filters further.</typeparam>
        public static IEnumerable<IPart> WalkRootParts<TDesignContext>([CanBeNull] IInteractionContext rootContext) where TDesignContext : class, IDesignContext
        {
            // Because this is an iterator, the null check runs only when enumeration starts, not
            // when the method is called.
            if(rootContext == null)
                yield break;

            foreach(var context in rootContext.WalkContexts<TDesignContext>())
            {
                if(context == null)
                    continue;

                var rootPart = context.RootPart;
                if(rootPart != null)
                    yield return rootPart;
            }
        }

        /// <summary>
        /// Walks the context tree to return the <see cref="IDesignContext"/> that contains the given <see cref="IPart"/>.
        /// This is often not the direct context of the part because the contexts are hierarchical.
        /// </summary>
        /// <param name="rootContext">The context to start walking from</param>
        /// <param name="rootPartMaster">Part of which to find the context.</param>
        /// <returns>The <see cref="IDesignContext"/> or null if not found. </returns>
        public static TDesignContext GetDesignContextByRootPartMaster<TDesignContext>([CanBeNull] IInteractionContext rootContext, IPart rootPartMaster) where TDesignContext : class, IDesignContext
        {
            if(rootContext == null)
                return null;

            // Both sides are reduced to their master part, so any occurrence of a part finds the
            // context rooted at another occurrence of the same master.
            rootPartMaster = Occurrence.GetMaster(rootPartMaster);
            if(rootPartMaster == null)
                return null;

            // Returns the first match in walk order. A context with a null RootPart is passed to
            // Occurrence.GetMaster as it is.
            foreach(var designContext in rootContext.WalkContexts<TDesignContext>())
            {
                if(rootPartMaster == Occurrence.GetMaster(designContext.RootPart))
                    return designContext;
            }
            return null;
        }

        /// <summary>
        /// Returns whether the provided root context has any design context anywhere in its hierarchy.
        /// </summary>
        /// <param name="rootContext">root context to check.</param>
        public static bool HasValidDesignContext([CanBeNull] IInteractionContext rootContext)
        {
            if(rootContext == null) return false;

            // Returns true as soon as the walk yields its first item, even if that item is null.
            foreach(var designContext in rootContext.WalkContexts<IDesignContext>())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the design context which contains the given rootContexts selection 
        /// </summary>
        /// <typeparam name="TDesignContext">Type of design context to return</typeparam>
        /// <param name="rootContext">The host to walk the context from</param>
        [CanBeNull]
        public static TDesignContext GetDesignContextFromSingleSelection<TDesignContext>([CanBeNull] IHasRootContext rootContext) where TDesignContext : class, IDesignContext
        {
            return rootContext == null
                ? null
                : GetDesignContextFromSingleSelection<TDesignContext>(rootContext.RootContext);
        }

        /// <summary>
        /// Gets the design context which contains the given rootContexts selection 
        /// </summary>
        /// <typeparam name="TDesignContext">Type of design context to return</typeparam>
        /// <param name="rootContext">The context to walk the context from</param>
        [CanBeNull]
        public static TDesignContext GetDesignContextFromSingleSelection<TDesignContext>([CanBeNull] IInteractionContext rootContext) where TDesignContext : class, IDesignContext
        {
            // First requires a single selection, then returns the first TDesignContext found by
            // walking from that design context. The design context itself may be that first result
            // if the walk includes its start.
            var context = GetDesignContextFromSingleSelection(rootContext);

            if(context == null)
                return null;

            foreach(var designContext in context.WalkContexts<TDesignContext>())
                return designContext;

            return null;
        }

        [CanBeNull]
        public static IDesignContext GetDesignContextFromSingleSelection([CanBeNull] IHasRootContext rootContext)
        {
            return rootContext == null
                ? null
                : GetDesignContextFromSingleSelection(rootContext.RootContext);
        }

        /// <summary>
        /// Gets the design context which contains the selection of the context provided, when it has a single selection.
        /// Returns null when the selection belongs to more than one design context.
        /// </summary>
        [CanBeNull]
        public static IDesignContext GetDesignContextFromSingleSelection([CanBeNull] IInteractionContext rootContext)
        {
            if(rootContext == null)
                return null;

            // A missing SingleSelection, whether there is no selection or more than one, returns
            // null before the design contexts are walked.
            if(rootContext.SingleSelection == null)
                return null;

            return GetDesignContextFromSelection(rootContext);
        }

        /// <summary>
        /// Gets the design context which contains the selection of the given rootContext. There must be a only one selection that belongs to a certain design context or else this method will return null
        /// </summary>
        /// <typeparam name="TDesignContext">Type of design context to return</typeparam>
        /// <param name="rootContext">The context to walk the context from</param>
        [CanBeNull]
        public static TDesignContext GetDesignContextFromSelection<TDesignContext>([CanBeNull] IHasRootContext rootContext) where TDesignContext : class, IDesignContext
        {
            return rootContext == null
                ? null
                : GetDesignContextFromSelection<TDesignContext>(rootContext.RootContext);
        }

        /// <summary>
        /// Gets the design context which contains the selection of the given rootContext. There must be a only one selection that belongs to a certain design context or else this method will return null
        /// </summary>
        /// <typeparam name="TDesignContext">Type of design context to return</typeparam>
        /// <param name="rootContext">The context to walk the context from</param>
        [CanBeNull]
        public static TDesignContext GetDesignContextFromSelection<TDesignContext>([CanBeNull] IInteractionContext rootContext) where TDesignContext : class, IDesignContext
        {
            var context = GetDesignContextFromSelection(rootContext);

            if (context == null)
                return null;

            foreach (var designContext in context.WalkContexts<TDesignContext>())
                return designContext;

            return null;
        }

        [CanBeNull]
        public static IDesignContext GetDesignContextFromSelection([CanBeNull] IHasRootContext rootContext)
        {
            return rootContext == null
                ? null
                : GetDesignContextFromSelection(rootContext.RootContext);
        }

        /// <summary>
        /// Gets the design context which contains the selection of the given rootContext. There must be a only one selection that belongs to a certain design context or else this method will return null
        /// </summary>
        [CanBeNull]
        public static IDesignContext GetDesignContextFromSelection([CanBeNull] IInteractionContext rootContext)
        {
            if (rootContext == null)
                return null;

            IDesignContext returnDesignContext = null;

            // Only top-level design contexts, those with no IDesignContext parent, that have at
            // least one selected item are counted. Selections in nested contexts count through
            // their top-level ancestor's Selection, if at all.
            foreach (var context in rootContext.WalkContexts<IDesignContext>())
            {
                if (context != null && context.GetParent<IDesignContext>() == null && context.Selection.Count > 0)
                {
                    if (returnDesignContext == null)
                    {
                        returnDesignContext = context;
                    }
                    else if (returnDesignContext != context) //more than 1 selected design context -> invalid parameters
                    {
                        return null;
                    }
                }
            }

            // Null when no top-level context has a selection.
            return returnDesignContext;
        }

        [CanBeNull]
        public static IDesignContext GetDesignContext([CanBeNull] IHasRootContext rootContext, IEnumerable<IEvaluation> evals, IEvaluation eval)
        {
            return rootContext == null
                ? null
                : GetDesignContext(rootContext.RootContext, evals, eval);
        }

        /// <summary>
        /// The design context of the evaluations alone.
        /// </summary>
        [CanBeNull]
        public static IDesignContext GetDesignContext([CanBeNull] IInteractionContext rootContext, IEnumerable<IEvaluation> evals)
        {
            return GetDesignContext(rootContext, evals, null);
        }

        [CanBeNull]
        public static IDesignContext GetDesignContext([CanBeNull] IInteractionContext rootContext, IEnumerable<IEvaluation> evals, IEvaluation eval)
        {
            IDesignContext lastDesignContext = null;
            return GetDesignContext(rootContext, evals, eval, ref lastDesignContext);
        }

        /// <summary>
        /// lastDesignContext is a cache that the caller keeps across calls. A successful lookup
        /// updates it, and a failed lookup, or a null root, returns the cached value instead of
        /// null.
        /// </summary>
        [CanBeNull]
        public static IDesignContext GetDesignContext([CanBeNull] IInteractionContext rootContext, IEnumerable<IEvaluation> evals, IEvaluation eval, [CanBeNull] ref IDesignContext lastDesignContext)
        {
            if(rootContext == null)
                return lastDesignContext;

            // The context is looked up from the whole evaluation list first, and only then from
            // the single eval.
            var designContext = NativeContextHelper.GetContext<IDesignContext, IEvaluation>(rootContext, evals) ?? NativeContextHelper.GetContext<IDesignContext>(rootContext, eval);
            if(designContext == null)
            {
                if(lastDesignContext != null)
                    return lastDesignContext;
            }
            else
            {
                lastDesignContext = designContext;
            }
            return designContext;
        }

        [CanBeNull]
        public static IInteractionContext GetNativeContext([CanBeNull] IInteractionContext rootContext, IEnumerable<IEvaluation> evals, IEvaluation eval, [CanBeNull] ref IDesignContext lastDesignContext, [CanBeNull] ref IInteractionContext lastContext)
        {
            // A design context takes priority. The general interaction context is looked up only
            // when no design context is found and none is cached, and it uses its own cache in
            // lastContext.
            var designContext = GetDesignContext(rootContext, evals, eval, ref lastDesignContext);
            if(designContext != null)
                return designContext;

            var context = NativeContextHelper.GetContext<IInteractionContext, IEvaluation>(rootContext, evals) ?? NativeContextHelper.GetContext<IInteractionContext>(rootContext, eval);
            if(context == null)
            {
                if(lastContext != null)
                    return lastContext;
            }
            else
            {
                lastContext = context;
            }
            return context;
        }
    }
}
