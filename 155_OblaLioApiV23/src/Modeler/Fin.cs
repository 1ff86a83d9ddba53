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

        private OblaLio.Modeler.IFin Subject { get { return Unwrap("this", this); } }

        /// <summary>The edge this fin uses.</summary>
        public Edge Edge { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Edge.Wrap(Subject.Edge)); } }

        /// <summary>Whether the fin runs against the direction of its edge.</summary>
        public bool IsReversed { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.IsReversed); } }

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
