using OblaLio.Collections;
using System.Collections.Generic;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Wrapper over a modeller loop. Each relation is a separate marshalled read, so two properties
    /// read in turn may see different model states.
    /// </summary>
    public class Loop : Topology
    {
        internal Loop(OblaLio.Modeler.ILoop subject) : base(subject)
        {
        }
        internal new OblaLio.Modeler.ILoop RawSubject { get { return (OblaLio.Modeler.ILoop)base.RawSubject; } }
        private OblaLio.Modeler.ILoop Subject { get { return Unwrap("this", this); } }
        internal static new Loop Wrap(OblaLio.Modeler.ILoop subject) { return (Loop)Topology.Wrap(subject); }
        internal static new ICollection<Loop> Wrap(ICollection<OblaLio.Modeler.ILoop> subjects) { return subjects.ToArray(Wrap); }
        internal static new IList<Loop> Wrap(IList<OblaLio.Modeler.ILoop> subjects) { return subjects.ToArray(Wrap); }
        internal new static OblaLio.Modeler.ILoop Unwrap(string argName, Loop wrapper) { return (OblaLio.Modeler.ILoop)Topology.Unwrap(argName, wrapper); }
        internal static ICollection<OblaLio.Modeler.ILoop> Unwrap(string argName, ICollection<Loop> wrappers) { return wrappers.ToArray(wrapper => Loop.Unwrap(argName, wrapper)); }
        internal static IList<OblaLio.Modeler.ILoop> Unwrap(string argName, IList<Loop> wrappers) { return wrappers.ToArray(wrapper => Loop.Unwrap(argName, wrapper)); }

        // Topological relations:
        public bool IsOuter { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Subject.IsOuter); } }
        public Face Face { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Modeler.Face.Wrap(Subject.Face)); } }
        public ICollection<Edge> Edges { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Edge.Wrap(Subject.Edges)); } }
        public ICollection<Fin> Fins { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Fin.Wrap(Subject.Fins)); } }
        public ICollection<Vertex> Vertices { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Vertex.Wrap(Subject.Vertices)); } }

        /// <summary>
        /// Registers this creator for ILoop subjects, so the Wrap overloads can cast the result to
        /// Loop.
        /// </summary>
        [Extension(typeof(OblaLio.Modeler.ILoop))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new Loop((OblaLio.Modeler.ILoop)subject);
            }
        }
    }
}
