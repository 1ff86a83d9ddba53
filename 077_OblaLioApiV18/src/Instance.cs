using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V18
{
    /// <summary>
    /// An instance (a placement of a part in another), as the V18 object model's occurrence
    /// lookups take it: DocObject.GetOccurrence and DocObjectGeneral.GetOccurrence.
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
