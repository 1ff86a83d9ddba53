using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wrapper of a beam (as V19's BeamGeneral): Wrap gives the one wrapper of the subject, Unwrap
    /// the program's beam (a deleted one throws under the argument name).
    /// </summary>
    internal class BeamGeneral : DocObjectGeneral, IBeam
    {
        internal BeamGeneral(OblaLio.IBeam subject)
            : base(subject)
        {
        }

        internal static IBeam Wrap(OblaLio.IBeam subject)
        {
            return (IBeam)DocObjectGeneral.Wrap(subject);
        }

        internal static ICollection<IBeam> Wrap(ICollection<OblaLio.IBeam> subjects)
        {
            return subjects.Select(subject => Wrap(subject)).ToArray();
        }

        internal static IList<IBeam> Wrap(IList<OblaLio.IBeam> subjects)
        {
            return subjects.Select(subject => Wrap(subject)).ToArray();
        }

        internal static OblaLio.IBeam Unwrap(string argName, IBeam wrapper)
        {
            return (OblaLio.IBeam)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        internal static IList<OblaLio.IBeam> Unwrap(string argName, IList<IBeam> wrappers)
        {
            return wrappers.Select(wrapper => Unwrap(argName, wrapper)).ToArray();
        }
    }
}
