namespace OblaLio.Api.V18
{
    /// <summary>
    /// Maps objects of a window's scene to an interaction context's root (as V17's, with the member
    /// the V18 code uses): ToContext gives the object as seen under the root; an object of another
    /// context maps to null.
    /// </summary>
    internal static class ContextHelper
    {
        public static TEvaluation ToContext<TEvaluation>(this TEvaluation obj, IEvaluation root)
            where TEvaluation : class, IEvaluation
        {
            if (obj is null)
                return default(TEvaluation);
            // Objects from different contexts can never be mapped, so this cheap check runs before
            // any occurrence lookup.
            if (root.Context != obj.Context)
                return default(TEvaluation);
            var occOfRoot = root as IOccurrence;
            var occ = obj.AsOccurrence<TEvaluation>();
            // When root is an occurrence, obj must be an occurrence under the same root instance;
            // both are then unwrapped to their originals and the mapping recurses on them.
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

        private static bool IsSameContext(IEvaluation root, IEvaluation obj, IOccurrence occ)
        {
            var target = occ != null ? occ.RootInstance : obj;
            return root == target || root.IsParentOf(target);
        }
    }
}
