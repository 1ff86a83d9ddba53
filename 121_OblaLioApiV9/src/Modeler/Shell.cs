using System.Collections.Generic;
using OblaLio.Collections;
using ShellType = OblaLio.Api.V9.Modeler.ShellType;

namespace OblaLio.Api.V9.Modeler
{
	/// <summary>
	/// A Bounded collection of faces
	/// </summary>
	public class Shell : Topology
	{
		#region  Creator class

		/// <summary>
		/// Creator class  
		/// </summary>
		[Extension(typeof(OblaLio.Modeler.IShell))]
		internal class Creator : WrapperCreator<object, Base>
		{
			/// <summary>Creates a new wrapper around an object</summary>
			/// <param name="subject">Host-specific object</param>
			/// <returns>Wrapper around <paramref name="subject"/></returns>
			public override Base CreateWrapper(object subject)
			{
				// Creator expects only IShell subjects; others fail the cast.
				return new Shell((OblaLio.Modeler.IShell)subject);
			}
		}

		#endregion
		#region constructors

		/// <summary>Initializes a new instance of the <see cref="Shell"/> class 
		/// that wraps a <see cref="OblaLio.Modeler.IShell"/> object</summary>
		/// <param name="subject">Wrapped object</param>
		internal Shell(OblaLio.Modeler.IShell subject)
			: base(subject)
		{
		}

		#endregion
		#region helpers

		/// <summary>Gets the wrapped <see cref="OblaLio.Modeler.IShell"/> object</summary>
		internal new OblaLio.Modeler.IShell RawSubject
		{
			get { return (OblaLio.Modeler.IShell)base.RawSubject; }
		}

		/// <summary>Gets the wrapped <see cref="OblaLio.Modeler.IShell"/> object</summary>
		private OblaLio.Modeler.IShell Subject
		{
			// Unwraps with "this" so failures name the shell wrapper.
			get { return Shell.Unwrap("this", this); }
		}

		#endregion
		#region helper convertions methods

		/// <summary>Creates a wrapper object that represents the specified <see cref="OblaLio.Modeler.IShell"/> object</summary>
		/// <param name="subject">Object to wrap</param>
		/// <returns>Wrapper around <paramref name="subject"/></returns>
		internal static new Shell Wrap(OblaLio.Modeler.IShell subject)
		{
			// Uses the shared registry, so Face.Shell returns wrappers built by the same Creator.
			return (Shell)Topology.Wrap(subject);
		}

		/// <summary>Wraps a collection of <see cref="OblaLio.Modeler.IShell"/> objects</summary>
		/// <param name="subjects">Objects to wrap</param>
		/// <returns>Collection of wrappers</returns>
		internal static ICollection<Shell> Wrap(ICollection<OblaLio.Modeler.IShell> subjects)
		{
			// Copies wrappers into a fresh array; empty in gives empty out.
			return CollectionHelper.ToArray(subjects,
				delegate(OblaLio.Modeler.IShell subject) { return Wrap(subject); });
		}

		/// <summary>Wraps a collection of <see cref="OblaLio.Modeler.IShell"/> objects</summary>
		/// <param name="subjects">Objects to wrap</param>
		/// <returns>List of wrappers</returns>
		internal static IList<Shell> Wrap(IList<OblaLio.Modeler.IShell> subjects)
		{
			return CollectionHelper.ToArray(subjects,
				delegate(OblaLio.Modeler.IShell subject) { return Wrap(subject); });
		}

		/// <summary>Gets the <see cref="OblaLio.Modeler.IShell"/> object wrapped by the specified <see cref="Shell"/></summary>
		/// <param name="argName">Name of the argument to invoking method from which this method was called</param>
		/// <param name="wrapper">Wrapper object</param>
		/// <returns>Object wrapped by <paramref name="wrapper"/></returns>
		internal static new OblaLio.Modeler.IShell Unwrap(string argName, Shell wrapper)
		{
			return (OblaLio.Modeler.IShell)Topology.Unwrap(argName, wrapper);
		}

		/// <summary>Unwraps a collection of <see cref="Shell"/> wrappers</summary>
		/// <param name="argName">Name of the argument to the method that invoked this method</param>
		/// <param name="wrappers">Wrappers to unwrap</param>
		/// <returns>List of <see cref="OblaLio.Modeler.IShell"/> objects that were unwrapped</returns>
		internal static ICollection<OblaLio.Modeler.IShell> Unwrap(string argName, ICollection<Shell> wrappers)
		{
			return CollectionHelper.ToArray(wrappers,
				delegate(Shell wrapper) { return Unwrap(argName, wrapper); });
		}

		/// <summary>Unwraps a collection of <see cref="Shell"/> wrappers</summary>
		/// <param name="argName">Name of the argument to the method that invoked this method</param>
		/// <param name="wrappers">Wrappers to unwrap</param>
		/// <returns>List of <see cref="OblaLio.Modeler.IShell"/> objects that were unwrapped</returns>
		internal static IList<OblaLio.Modeler.IShell> Unwrap(string argName, IList<Shell> wrappers)
		{
			return CollectionHelper.ToArray(wrappers,
				delegate(Shell wrapper) { return Unwrap(argName, wrapper); });
		}

		#endregion
		#region members

		/// <summary>
		/// Gets the faces of this shell.
		/// </summary>
		public ICollection<Face> Faces
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return OblaLio.Api.V9.Modeler.Face.Wrap(Subject.Faces); }); }
		}

		/// <summary>
		/// Gets the edges of this shell.
		/// </summary>
		public ICollection<OblaLio.Api.V9.Modeler.Edge> Edges
		{
			get
			{
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
				{
					// A set is used because an edge bounding two faces of the shell would
					// otherwise be listed twice.
					Set<OblaLio.Modeler.IEdge> edges = new Set<OblaLio.Modeler.IEdge>();
					foreach (OblaLio.Modeler.IFace face in Subject.Faces)
						edges.AddRange(face.Edges);
					return Edge.Wrap(edges);
				});
			}
		}

		/// <summary>
		/// Gets the vertices of this shell.
		/// </summary>
		public ICollection<Vertex> Vertices
		{
			get
			{
				return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
				{
					// Vertices shared by several edges and faces are collected once through the
					// set.
					Set<OblaLio.Modeler.IVertex> vertices = new Set<OblaLio.Modeler.IVertex>();
					foreach (OblaLio.Modeler.IFace face in Subject.Faces)
					{
						foreach (OblaLio.Modeler.IEdge edge in face.Edges)
						{
							foreach (OblaLio.Modeler.IVertex vertex in Walk.Over(edge.Start, edge.End))
							{
								// Null ends are skipped, as an edge with no start or end vertex
								// gives null there.
								if (vertex != null)
									vertices.Add(vertex);
							}
						}
					}
					return Vertex.Wrap(vertices);
				});
			}
		}

		/// <summary>Gets the type of this shell</summary>
		public OblaLio.Api.V9.Modeler.ShellType Type
		{
			get
			{
				// Not wrapped in RemoteObject.Result, unlike the other members. Any unrecognised
				// modeler type falls back to Outer rather than throwing.
				switch (Subject.Type)
				{
					case OblaLio.Modeler.ShellType.Inner:
						return ShellType.Inner;
					case OblaLio.Modeler.ShellType.Outer:
						return ShellType.Outer;
					case OblaLio.Modeler.ShellType.General:
						return ShellType.General;
					default:
						return ShellType.Outer;
				}
			}
		}

		#endregion
	}
}
