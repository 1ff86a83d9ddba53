using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// Extensions of <see cref="IPartComponent"/>.
    /// </summary>
    public static class PartComponentExtensions
    {
        /// <summary>
        /// The mating conditions of the component's parent part that involve the component.
        /// </summary>
        public static ICollection<IMatingCondition> GetMatingConditionsOfParentToComponent(this IPartComponent component, MatingDependencyFilter filter)
        {
            IPart parent = component.Parent;
            if (parent == null)
                return Collections.EmptyCollection<IMatingCondition>.Default;

            return parent.GetMatingDependencies(component, filter, false).Select(dependency => dependency.MatingCondition).Distinct().ToList();
        }
    }
}
