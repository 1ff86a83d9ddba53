using OblaLio.Collections;
using System.Collections.Generic;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Wrapper over a modeller fin: one use of an edge by a loop.
    /// </summary>
    public class Fin : Topology
    {
        internal Fin(OblaLio.Modeler.IFin subject) : base(subject)
        {
        }

        internal static new Fin Wrap(OblaLio.Modeler.IFin subject) { return (Fin)Topology.Wrap(subject); }
        internal static new ICollection<Fin> Wrap(ICollection<OblaLio.Modeler.IFin> subjects) { return subjects.ToArray(Wrap); }
        internal new static OblaLio.Modeler.IFin Unwrap(string argName, Fin wrapper) { return (OblaLio.Modeler.IFin)Topology.Unwrap(argName, wrapper); }
        internal static IList<OblaLio.Modeler.IFin> Unwrap(string argName, IList<Fin> wrappers) { return wrappers.ToArray(wrapper => Fin.Unwrap(argName, wrapper)); }

        /// <summary>
        /// Registers this creator for IFin subjects, so the Wrap overloads can cast the result to
        /// Fin.
        /// </summary>
        [Extension(typeof(OblaLio.Modeler.IFin))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new Fin((OblaLio.Modeler.IFin)subject);
            }
        }
    }
}
