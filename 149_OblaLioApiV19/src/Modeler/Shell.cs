/*
 * Wraps a modeler shell and exposes its faces, the edges and vertices reached through those faces,
 * and its kind as an API ShellType. The shell's edges and vertices are not read directly. They are
 * built by walking every face and gathering results into Sets, so an item reached from several
 * faces appears once. These reads run inside RemoteObject.Result with read access on any thread.
 * The nested Creator, registered for IShell by the Extension attribute, builds a Shell from a raw
 * subject.
 */
using OblaLio.Collections;
using System;
using System.Collections.Generic;

namespace OblaLio.Api.V19.Modeler
{
    public class Shell : Topology
    {
        internal Shell(OblaLio.Modeler.IShell subject) : base(subject)
        {
        }
        internal new OblaLio.Modeler.IShell RawSubject { get { return (OblaLio.Modeler.IShell)base.RawSubject; } }
        /// <summary>
        /// Subject unwraps with the argument name "this", while RawSubject only casts the base
        /// subject.
        /// </summary>
        private OblaLio.Modeler.IShell Subject { get { return Unwrap("this", this); } }
        internal static new Shell Wrap(OblaLio.Modeler.IShell subject) { return (Shell)Topology.Wrap(subject); }
        internal static new ICollection<Shell> Wrap(ICollection<OblaLio.Modeler.IShell> subjects) { return subjects.ToArray(Wrap); }
        internal static new IList<Shell> Wrap(IList<OblaLio.Modeler.IShell> subjects) { return subjects.ToArray(Wrap); }
        internal new static OblaLio.Modeler.IShell Unwrap(string argName, Shell wrapper) { return (OblaLio.Modeler.IShell)Topology.Unwrap(argName, wrapper); }
        internal static ICollection<OblaLio.Modeler.IShell> Unwrap(string argName, ICollection<Shell> wrappers) { return wrappers.ToArray(wrapper => Shell.Unwrap(argName, wrapper)); }
        internal static IList<OblaLio.Modeler.IShell> Unwrap(string argName, IList<Shell> wrappers) { return wrappers.ToArray(wrapper => Shell.Unwrap(argName, wrapper)); }

        public ICollection<Face> Faces { get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Face.Wrap(Subject.Faces)); } }
        public ICollection<Edge> Edges
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    // The edges of each face are added to one Set, so an edge listed by more than
                    // one face of the shell is gathered once before wrapping.
                    Set<OblaLio.Modeler.IEdge> edges = new Set<OblaLio.Modeler.IEdge>();
                    foreach (OblaLio.Modeler.IFace face in Subject.Faces)
                        edges.AddRange(face.Edges);
                    return Edge.Wrap(edges);
                });
            }
        }
        public ICollection<Vertex> Vertices
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    Set<OblaLio.Modeler.IVertex> vertices = new Set<OblaLio.Modeler.IVertex>();
                    foreach (OblaLio.Modeler.IFace face in Subject.Faces)
                    {
                        // Vertices come from the start and end of every edge of every face. A null
                        // start or end is skipped, and the Set keeps a vertex shared by several
                        // edges only once.
                        foreach (OblaLio.Modeler.IEdge edge in face.Edges)
                            foreach (OblaLio.Modeler.IVertex vertex in Walk.Over(edge.Start, edge.End))
                                if (vertex != null)
                                    vertices.Add(vertex);
                    }
                    return Vertex.Wrap(vertices);
                });
            }
        }

        public ShellType Type
        {
            get
            {
                // The modeler's shell kind is mapped case by case: Inner becomes Inner, Outer
                // becomes Outer and General becomes General. Any value not listed falls into the
                // default branch and is reported as Outer.
                switch (Subject.Type)
                {
                    default: return global::OblaLio.Api.V19.Modeler.ShellType.Outer;
                    case OblaLio.Modeler.ShellType.Inner: return global::OblaLio.Api.V19.Modeler.ShellType.Inner;
                    case OblaLio.Modeler.ShellType.Outer: return global::OblaLio.Api.V19.Modeler.ShellType.Outer;
                    case OblaLio.Modeler.ShellType.General: return global::OblaLio.Api.V19.Modeler.ShellType.General;
                }
            }
        }

        /// <summary>
        /// The Extension attribute ties this creator to IShell; CreateWrapper casts the subject to
        /// IShell and returns a new Shell for it.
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
