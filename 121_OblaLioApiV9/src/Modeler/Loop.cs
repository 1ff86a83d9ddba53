using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V9.Modeler
{
	/// <summary>
	/// A connected collection of edges that bound the face.
	/// </summary>
	/// <remarks>
	/// A face is bounded by a set of smooth, connected edge segments that
	/// form a closed loop. Each Loop contains references to the edge segments.
	/// A face with just one outer loop bounds a simply connected surface region.
	/// A face with an outer and inner loops bounds doubly (or more generally multiply) connected surface regions.
	/// An outer loop is oriented counter-clockwise.
	/// An inner loop is oriented clockwise.
	/// </remarks>
	public class Loop : Topology
	{
		#region  Creator class

		/// <summary>
		/// Creator class  
		/// </summary>
		[Extension(typeof(OblaLio.Modeler.ILoop))]
		internal class Creator: WrapperCreator<object, Base>
		{
			/// <summary>Creates a new wrapper around an object</summary>
			/// <param name="subject">Host-specific object</param>
			/// <returns>Wrapper around <paramref name="subject"/></returns>
			public override Base CreateWrapper(object subject)
			{
				// Creator expects only ILoop subjects from the registry; others fail the cast.
				return new Loop((OblaLio.Modeler.ILoop)subject);
			}
		}

		#endregion
		#region constructors

		/// <summary>Initializes a new instance of the <see cref="Loop"/> class 
		/// that wraps a <see cref="OblaLio.Modeler.ILoop"/> object</summary>
		/// <param name="subject">Wrapped object</param>
		internal Loop(OblaLio.Modeler.ILoop subject)
			: base(subject)
		{
		}

		#endregion
		#region helpers

		/// <summary>Gets the wrapped <see cref="OblaLio.Modeler.ILoop"/> object</summary>
		internal new OblaLio.Modeler.ILoop RawSubject
		{
			get { return (OblaLio.Modeler.ILoop)base.RawSubject; }
		}

		/// <summary>Gets the wrapped <see cref="OblaLio.Modeler.ILoop"/> object</summary>
		private OblaLio.Modeler.ILoop Subject
		{
			// Unwraps with the name "this" so errors identify the loop wrapper.
			get { return Loop.Unwrap("this", this); }
		}

		#endregion
		#region helper convertions methods

		/// <summary>Creates a wrapper object that represents the specified <see cref="OblaLio.Modeler.ILoop"/> object</summary>
		/// <param name="subject">Object to wrap</param>
		/// <returns>Wrapper around <paramref name="subject"/></returns>
		internal static new Loop Wrap(OblaLio.Modeler.ILoop subject)
		{
			// Wrapping uses the shared Topology registry, so Face.Loops and Fin.Loop build loops
			// the same way.
			return (Loop)Topology.Wrap(subject);
		}

		/// <summary>Wraps a collection of <see cref="OblaLio.Modeler.ILoop"/> objects</summary>
		/// <param name="subjects">Objects to wrap</param>
		/// <returns>Collection of wrappers</returns>
		internal static ICollection<Loop> Wrap(ICollection<OblaLio.Modeler.ILoop> subjects)
		{
			// Wrappers are copied into a new array; the result is not a live view of the loop
			// list.
			return CollectionHelper.ToArray(subjects,
				delegate(OblaLio.Modeler.ILoop subject) { return Wrap(subject); });
		}

		/// <summary>Wraps a collection of <see cref="OblaLio.Modeler.ILoop"/> objects</summary>
		/// <param name="subjects">Objects to wrap</param>
		/// <returns>List of wrappers</returns>
		internal static IList<Loop> Wrap(IList<OblaLio.Modeler.ILoop> subjects)
		{
			return CollectionHelper.ToArray(subjects,
				delegate(OblaLio.Modeler.ILoop subject) { return Wrap(subject); });
		}

		/// <summary>Gets the <see cref="OblaLio.Modeler.ILoop"/> object wrapped by the specified <see cref="Loop"/></summary>
		/// <param name="argName">Name of the argument to invoking method from which this method was called</param>
		/// <param name="wrapper">Wrapper object</param>
		/// <returns>Object wrapped by <paramref name="wrapper"/></returns>
		internal static new OblaLio.Modeler.ILoop Unwrap(string argName, Loop wrapper)
		{
			return (OblaLio.Modeler.ILoop)Topology.Unwrap(argName, wrapper);
		}

		/// <summary>Unwraps a collection of <see cref="Loop"/> wrappers</summary>
		/// <param name="argName">Name of the argument to the method that invoked this method</param>
		/// <param name="wrappers">Wrappers to unwrap</param>
		/// <returns>List of <see cref="OblaLio.Modeler.ILoop"/> objects that were unwrapped</returns>
		internal static ICollection<OblaLio.Modeler.ILoop> Unwrap(string argName, ICollection<Loop> wrappers)
		{
			// argName applies to the whole collection, not to individual elements.
			return CollectionHelper.ToArray(wrappers,
				delegate(Loop wrapper) { return Unwrap(argName, wrapper); });
		}

		/// <summary>Unwraps a collection of <see cref="Loop"/> wrappers</summary>
		/// <param name="argName">Name of the argument to the method that invoked this method</param>
		/// <param name="wrappers">Wrappers to unwrap</param>
		/// <returns>List of <see cref="OblaLio.Modeler.ILoop"/> objects that were unwrapped</returns>
		internal static IList<OblaLio.Modeler.ILoop> Unwrap(string argName, IList<Loop> wrappers)
		{
			return CollectionHelper.ToArray(wrappers,
				delegate(Loop wrapper) { return Unwrap(argName, wrapper); });
		}

		#endregion

		#region members

		/// <summary>Returns true if the loop is outer</summary>
		/// <remarks>
		/// Typically this means traversing the hole loop and having the material on the left
		/// Or, having the points be in counterclockwise order with respect to the outward normal
		/// </remarks>
		public bool IsOuter
		{
			// Outer loops run counter-clockwise about the face normal and inner loops clockwise,
			// so this flag decides how fin order maps to material side.
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.IsOuter; }); }
		}

		/// <summary>
		/// Gets the face that this loop bounds.
		/// </summary>
		public Face Face
		{
			// The qualified name is required because the Face property hides the Face type within
			// this class.
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return OblaLio.Api.V9.Modeler.Face.Wrap(Subject.Face); }); }
		}

		/// <summary>
		/// Gets the edges that bound the loop in order at it appears on the loop.
		/// </summary>
		public ICollection<Edge> Edges
		{
			// Order matches traversal of the loop; the wrapping keeps that order because it copies
			// element by element.
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Edge.Wrap(Subject.Edges); }); }
		}

		/// <summary>
		/// Gets the fins that bound the loop in order at it appears on the loop.
		/// A fin is an Edge and Orientation.
		/// </summary>
		public ICollection<Fin> Fins
		{
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Fin.Wrap(Subject.Fins); }); }
		}

		/// <summary>Returns the vertices that bound this loop in order as they appear on the loop.</summary>
		public ICollection<Vertex> Vertices
		{
			// Vertices come in loop order; for a closed loop the start vertex is not repeated at
			// the end here unless the modeler lists it so.
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return  Vertex.Wrap(Subject.Vertices); }); }
		}

		#endregion
	}
}
