using OblaLio.Geometry;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Maps geometry and evaluation objects between an interaction context and the scene; every
    /// mapping yields null rather than throwing when the object cannot be placed.
    /// </summary>
    internal static class ContextHelper
    {
        /// <summary>
        /// Returns a transformed copy, so the argument is left untouched; null input gives null.
        /// </summary>
        public static TGeometry GeometryToContext<TGeometry>(this InteractionContext context, TGeometry geom) where TGeometry : class, IGeometry
        {
            if (geom is null)
                return default(TGeometry);
            return (TGeometry)geom.CreateTransformedCopy(context.TransToContext);
        }

        public static TGeometry GeometryToScene<TGeometry>(this InteractionContext context, TGeometry geom) where TGeometry : class, IGeometry
        {
            if (geom is null)
                return default(TGeometry);
            return (TGeometry)geom.CreateTransformedCopy(context.TransToScene);
        }

        /// <summary>
        /// Returns null when obj lives in a different context from root or sits outside root's
        /// subtree, so callers must check the result.
        /// </summary>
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

        /// <summary>
        /// Compares against root's master, then returns the occurrence of obj that corresponds to
        /// root, or null when obj is outside that master.
        /// </summary>
        public static TEvaluation ToScene<TEvaluation>(this TEvaluation obj, IEvaluation root)
            where TEvaluation : class, IEvaluation
        {
            if (obj is null)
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

        public static System.Collections.Generic.ICollection<TEvaluation> ToContext<TEvaluation>(
            this System.Collections.Generic.ICollection<TEvaluation> collection, IEvaluation root)
            where TEvaluation : class, IEvaluation
        {
            return collection.MapCollection(root, ToContext);
        }

        public static System.Collections.Generic.ICollection<TEvaluation> ToScene<TEvaluation>(
            this System.Collections.Generic.ICollection<TEvaluation> collection, IEvaluation root)
            where TEvaluation : class, IEvaluation
        {
            return collection.MapCollection(root, ToScene);
        }

        /// <summary>
        /// Items that map to null are dropped, so the result can be shorter than the input.
        /// Example: five items with two unmappable give a list of three. An empty input returns the
        /// shared empty collection instead of a new list.
        /// </summary>
        private static System.Collections.Generic.ICollection<TEvaluation> MapCollection<TEvaluation>(
            this System.Collections.Generic.ICollection<TEvaluation> collection, IEvaluation root, Mapper<TEvaluation> mapper)
            where TEvaluation : class, IEvaluation
        {
            var count = collection.Count;
            if (count == 0)
                return OblaLio.Collections.EmptyCollection<TEvaluation>.Default;
            var list = new System.Collections.Generic.List<TEvaluation>(count);
            foreach (var item in collection)
            {
                var mapped = mapper(item, root);
                if (mapped != null)
                    list.Add(mapped);
            }
            return list;
        }
    }
}
