using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// Wrapper of an occurrence of a part (as V19's): Wrap gives the one wrapper of the subject (a
    /// master part's is its Part), Unwrap the program's part (a deleted one throws under the
    /// argument name).
    /// </summary>
    internal class PartGeneral : DocObjectGeneral, IPart
    {
        internal PartGeneral(OblaLio.IPart subject)
            : base(subject)
        {
        }

        /// <summary>
        /// The master part's wrapper.
        /// </summary>
        public new Part Master
        {
            get { return (Part)base.Master; }
        }

        internal static IPart Wrap(OblaLio.IPart subject)
        {
            return (IPart)DocObjectGeneral.Wrap(subject);
        }

        internal static IList<IPart> Wrap(IList<OblaLio.IPart> subjects)
        {
            return subjects.Select(subject => Wrap(subject)).ToArray();
        }

        internal static OblaLio.IPart Unwrap(string argName, IPart wrapper)
        {
            return (OblaLio.IPart)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        internal static IList<OblaLio.IPart> Unwrap(string argName, IList<IPart> wrappers)
        {
            return wrappers.Select(wrapper => Unwrap(argName, wrapper)).ToArray();
        }
    }
}
