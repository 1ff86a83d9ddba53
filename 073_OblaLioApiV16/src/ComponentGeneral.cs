using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wrapper of a component (as V17's ComponentGeneral): Wrap gives the one wrapper of the
    /// subject, Unwrap the program's component (a deleted one throws under the argument name).
    /// </summary>
    internal class ComponentGeneral : DocObjectGeneral, IComponent
    {
        internal ComponentGeneral(OblaLio.IComponent subject)
            : base(subject)
        {
        }

        /// <summary>
        /// The occurrence of the component's part under the component.
        /// </summary>
        public IPart Content
        {
            get { return PartGeneral.Wrap(Unwrap("this", this).SourceOccurrence); }
        }

        internal static IComponent Wrap(OblaLio.IComponent subject)
        {
            return (IComponent)DocObjectGeneral.Wrap(subject);
        }

        internal static IList<IComponent> Wrap(IList<OblaLio.IComponent> subjects)
        {
            return subjects.Select(subject => Wrap(subject)).ToArray();
        }

        internal static OblaLio.IComponent Unwrap(string argName, IComponent wrapper)
        {
            return (OblaLio.IComponent)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        internal static IList<OblaLio.IComponent> Unwrap(string argName, IList<IComponent> wrappers)
        {
            return wrappers.Select(wrapper => Unwrap(argName, wrapper)).ToArray();
        }
    }
}
