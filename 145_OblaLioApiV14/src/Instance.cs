using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V14
{
    /// <summary>
    /// Wrapper of a master instance (a component's placement), as V17's is written: the step of an
    /// occurrence path that GetOccurrence takes.
    /// </summary>
    public class Instance : DocObject
    {
        internal Instance(OblaLio.IInstance subject)
            : base(subject)
        {
        }

        internal static OblaLio.IInstance Unwrap(string argName, Instance wrapper)
        {
            return (OblaLio.IInstance)DocObject.Unwrap(argName, wrapper);
        }

        internal static IList<OblaLio.IInstance> Unwrap(string argName, IList<Instance> wrappers)
        {
            return wrappers.Select(wrapper => Unwrap(argName, wrapper)).ToArray();
        }
    }
}
