using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V18
{
    /// <summary>
    /// Wrapper of a layer (as V19's Layer): Wrap gives the one wrapper of the subject, Unwrap the
    /// program's layer (a deleted one throws under the argument name).
    /// </summary>
    public class Layer : DocObject, ILayer
    {
        internal Layer(OblaLio.ILayer subject)
            : base(subject)
        {
        }

        internal static ILayer Wrap(OblaLio.ILayer subject)
        {
            return (ILayer)DocObjectHelper.CreateWrapper(subject);
        }

        internal static OblaLio.ILayer Unwrap(string argName, ILayer wrapper)
        {
            return (OblaLio.ILayer)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        internal static ICollection<OblaLio.ILayer> Unwrap(string argName, ICollection<ILayer> wrappers)
        {
            return wrappers.Select(wrapper => Unwrap(argName, wrapper)).ToArray();
        }
    }
}
