using OblaLio.Collections;
using System.Collections.Generic;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Wrapper over a modeller shell.
    /// </summary>
    public class Shell : Topology
    {
        internal Shell(OblaLio.Modeler.IShell subject) : base(subject)
        {
        }

        internal static new Shell Wrap(OblaLio.Modeler.IShell subject) { return (Shell)Topology.Wrap(subject); }
        internal static new ICollection<Shell> Wrap(ICollection<OblaLio.Modeler.IShell> subjects) { return subjects.ToArray(Wrap); }
        private OblaLio.Modeler.IShell Subject { get { return (OblaLio.Modeler.IShell)Topology.Unwrap("this", this); } }

        public ICollection<Face> Faces { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Face.Wrap(Subject.Faces)); } }

        /// <summary>
        /// Edges are collected into a set across all faces, so an edge shared by two faces appears
        /// only once.
        /// </summary>
        public ICollection<Edge> Edges
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    Set<OblaLio.Modeler.IEdge> edges = new Set<OblaLio.Modeler.IEdge>();
                    foreach (OblaLio.Modeler.IFace face in Subject.Faces)
                        edges.AddRange(face.Edges);
                    return Edge.Wrap(edges);
                });
            }
        }

        /// <summary>
        /// A modeller shell type other than outer, inner and general reads as Outer, as V19's does.
        /// </summary>
        public ShellType Type
        {
            get
            {
                switch (Subject.Type)
                {
                    default: return ShellType.Outer;
                    case OblaLio.Modeler.ShellType.Inner: return ShellType.Inner;
                    case OblaLio.Modeler.ShellType.Outer: return ShellType.Outer;
                    case OblaLio.Modeler.ShellType.General: return ShellType.General;
                }
            }
        }

        /// <summary>
        /// Registers this creator for IShell subjects, so the Wrap overloads can cast the result to
        /// Shell.
        /// </summary>
        [Extension(typeof(OblaLio.Modeler.IShell))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new Shell((OblaLio.Modeler.IShell)subject);
            }
        }
    }
}
