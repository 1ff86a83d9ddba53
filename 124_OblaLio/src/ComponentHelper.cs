using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Walks the component tree of an assembly part.
    /// </summary>
    public static class ComponentHelper
    {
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
    }
}
