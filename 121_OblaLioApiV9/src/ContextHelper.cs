namespace OblaLio.Api.V9
{
    /// <summary>
    /// Maps evaluation objects into the context of a root object; a mapping yields null rather
    /// than throwing when the object cannot be placed there.
    /// </summary>
    internal static partial class ContextHelper
    {
        /// <summary>
        /// Returns null when obj lives in a different context from root or sits outside root's
        /// subtree, so callers must check the result.
        /// </summary>
        public static TEvaluation ToContext<TEvaluation>(this TEvaluation obj, IEvaluation root)
            where TEvaluation : class, IEvaluation
        {
            if (obj == null)
                return default(TEvaluation);
            if (root.Context != obj.Context)
                return default(TEvaluation);
            var occOfRoot = root as IOccurrence;
            var occ = obj.AsOccurrence<TEvaluation>();
            // Under an occurrence root, obj must be an occurrence under the same root instance;
            // both are taken to their originals and mapped again.
            if (occOfRoot != null)
            {
                if (occ == null)
                    return default(TEvaluation);
                if (occ.RootInstance != occOfRoot.RootInstance)
                    return default(TEvaluation);
                return occ.Original.ToContext(occOfRoot.Original);
            }
            if (!IsSameContext(root, obj, occ))
                return default(TEvaluation);
            return obj;
        }

        /// <summary>
        /// The occurrence of obj that corresponds to root, compared against root's master; null when
        /// obj is outside that master.
        /// </summary>
        public static TEvaluation ToScene<TEvaluation>(this TEvaluation obj, IEvaluation root)
            where TEvaluation : class, IEvaluation
        {
            if (obj == null)
                return default(TEvaluation);
            var occ = obj.AsOccurrence<TEvaluation>();
            if (IsSameContext(root.GetMaster(), obj, occ))
                return root.GetEquivalentOccurrence(obj);
            return default(TEvaluation);
        }

        /// <summary>
        /// For an occurrence the comparison uses its root instance instead of the object itself; a
        /// target equal to root counts as inside.
        /// </summary>
        private static bool IsSameContext(IEvaluation root, IEvaluation obj, IOccurrence occ)
        {
            var target = occ != null ? occ.RootInstance : obj;
            return root == target || root.IsParentOf(target);
        }
    }
}
