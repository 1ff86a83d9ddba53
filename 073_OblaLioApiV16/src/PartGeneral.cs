using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V16
{
    /// <summary>
    /// Wrapper of an occurrence of a part (as V17's): Wrap gives the one wrapper of the subject (a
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
        /// The wrapper of the master part at the end of the occurrence's chain of originals.
        /// </summary>
        public Part Master
        {
            get { return (Part)DocObjectHelper.CreateWrapper(Occurrence.GetMaster(Unwrap("this", this))); }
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
