using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Walks the component tree of an assembly part.
    /// </summary>
    public static class ComponentHelper
    {
        /// <summary>
        /// Whether the component's source part lives in another document than the component (an
        /// external component; an internal one's part is in the same document).
        /// </summary>
        public static bool IsExternal(this IComponent component)
        {
            IComponent master = Occurrence.GetMaster(component);
            IPart source = master.Source;
            return source != null && source.Context.Document != master.Context.Document;
        }

        /// <summary>
        /// Every component under the part, at every depth, each parent before its children: the
        /// components of a component's part are reached through its source occurrence.
        /// </summary>
        public static IEnumerable<IComponent> WalkComponents(IPart part)
        {
            if (part == null)
            {
                yield break;
            }

            foreach (IComponent component in part.Components)
            {
                yield return component;
                foreach (IComponent child in WalkComponents(component.SourceOccurrence))
                {
                    yield return child;
                }
            }
        }

        /// <summary>
        /// The matrix of an occurrence transform: out of the instances it removes, then into the
        /// instances it adds, each path's placements multiplied outermost first as
        /// TransformOcc.TransformFromMaster multiplies them. No transform gives the identity.
        /// </summary>
        public static Matrix GetMatrix(OccurrenceTransform transform)
        {
            if (transform == null)
                return Matrix.Identity;
            return GetPlacement(transform.ToAdd) * GetPlacement(transform.ToRemove).Inverse;
        }

        static Matrix GetPlacement(IList<IInstance> path)
        {
            Matrix total = Matrix.Identity;
            foreach (IInstance instance in path)
            {
                if (instance is ITransformInstance transformInstance)
                    total *= transformInstance.Transform;
            }
            return total;
        }
    }
}
