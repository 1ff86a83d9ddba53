using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V9.Modeler
{
	/// <summary>
	/// A Fin is how an edge is used in a loop.  Normally an edge that lies on a face's boundary
	/// is used on two loops so there will be two fins connected to the edge (although degenerate 
	/// cases can exist with only one fin on an edge.) The fin points from the start vertex to the
	/// end vertex from the perspective of the containing loop. If the loop is outer (meaning the edge
	/// lies on the outer boundary of a face) then the loop will point counter-clockwise around the 
	/// face, if the loop is not outer then the loop directions will be opposite. 
	/// </summary>
	public class Fin : Topology
	{
		#region  Creator class

		/// <summary>
		/// Creator class  
		/// </summary>
		[Extension(typeof(OblaLio.Modeler.IFin))]
		internal class Creator : WrapperCreator<object, Base>
		{
			/// <summary>Creates a new wrapper around an object</summary>
			/// <param name="subject">Host-specific object</param>
			/// <returns>Wrapper around <paramref name="subject"/></returns>
			public override Base CreateWrapper(object subject)
			{
				// Creator assumes the registry hands it only IFin subjects; anything else fails
				// the cast.
				return new Fin((OblaLio.Modeler.IFin)subject);
			}
		}

		#endregion
		#region constructors

		/// <summary>Initializes a new instance of the <see cref="Fin"/> class 
		/// that wraps a <see cref="OblaLio.Modeler.IFin"/> object</summary>
		/// <param name="subject">Wrapped object</param>
		internal Fin(OblaLio.Modeler.IFin subject)
			: base(subject)
		{
		}

		#endregion
		#region helpers

		/// <summary>Gets the wrapped <see cref="OblaLio.Modeler.IFin"/> object</summary>
		internal new OblaLio.Modeler.IFin RawSubject
		{
			get { return (OblaLio.Modeler.IFin)base.RawSubject; }
		}

		/// <summary>Gets the wrapped <see cref="OblaLio.Modeler.IFin"/> object</summary>
		private OblaLio.Modeler.IFin Subject
		{
			// Unwraps with the name "this" so failures point at the fin wrapper itself.
			get { return Fin.Unwrap("this", this); }
		}
		#endregion
		#region helper convertions methods

		/// <summary>Creates a wrapper object that represents the specified <see cref="OblaLio.Modeler.IFin"/> object</summary>
		/// <param name="subject">Object to wrap</param>
		/// <returns>Wrapper around <paramref name="subject"/></returns>
		internal static new Fin Wrap(OblaLio.Modeler.IFin subject)
		{
			// Goes through the shared Topology registry, so the same factory path is used for
			// every fin returned by Loop.Fins.
			return (Fin)Topology.Wrap(subject);
		}

		/// <summary>Wraps a collection of <see cref="OblaLio.Modeler.IFin"/> objects</summary>
		/// <param name="subjects">Objects to wrap</param>
		/// <returns>Collection of wrappers</returns>
		internal static ICollection<Fin> Wrap(ICollection<OblaLio.Modeler.IFin> subjects)
		{
			// Produces a fresh array of wrappers; an empty source yields an empty array.
			return CollectionHelper.ToArray(subjects,
				delegate(OblaLio.Modeler.IFin subject) { return Wrap(subject); });
		}

		/// <summary>Wraps a collection of <see cref="OblaLio.Modeler.IFin"/> objects</summary>
		/// <param name="subjects">Objects to wrap</param>
		/// <returns>List of wrappers</returns>
		internal static IList<Fin> Wrap(IList<OblaLio.Modeler.IFin> subjects)
		{
			return CollectionHelper.ToArray(subjects,
				delegate(OblaLio.Modeler.IFin subject) { return Wrap(subject); });
		}

		/// <summary>Gets the <see cref="OblaLio.Modeler.IFin"/> object wrapped by the specified <see cref="Fin"/></summary>
		/// <param name="argName">Name of the argument to invoking method from which this method was called</param>
		/// <param name="wrapper">Wrapper object</param>
		/// <returns>Object wrapped by <paramref name="wrapper"/></returns>
		internal static new OblaLio.Modeler.IFin Unwrap(string argName, Fin wrapper)
		{
			return (OblaLio.Modeler.IFin)Topology.Unwrap(argName, wrapper);
		}

		/// <summary>Unwraps a collection of <see cref="Fin"/> wrappers</summary>
		/// <param name="argName">Name of the argument to the method that invoked this method</param>
		/// <param name="wrappers">Wrappers to unwrap</param>
		/// <returns>List of <see cref="OblaLio.Modeler.IFin"/> objects that were unwrapped</returns>
		internal static ICollection<OblaLio.Modeler.IFin> Unwrap(string argName, ICollection<Fin> wrappers)
		{
			// Every element is reported under the same argName when unwrapping fails.
			return CollectionHelper.ToArray(wrappers,
				delegate(Fin wrapper) { return Unwrap(argName, wrapper); });
		}

		/// <summary>Unwraps a collection of <see cref="Fin"/> wrappers</summary>
		/// <param name="argName">Name of the argument to the method that invoked this method</param>
		/// <param name="wrappers">Wrappers to unwrap</param>
		/// <returns>List of <see cref="OblaLio.Modeler.IFin"/> objects that were unwrapped</returns>
		internal static IList<OblaLio.Modeler.IFin> Unwrap(string argName, IList<Fin> wrappers)
		{
			return CollectionHelper.ToArray(wrappers,
				delegate(Fin wrapper) { return Unwrap(argName, wrapper); });
		}

		#endregion

		#region members

		/// <summary>
		/// Gets a value indicating whether the fin is reversed with respect to the underlying edge.
		/// </summary>
		public bool IsReversed
		{
			// Orientation is relative to the edge, not the loop; combine it with Loop.IsOuter to
			// know the traversal direction around the face.
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.IsReversed; }); }
		}

		/// <summary>
		/// Gets the edge that the fin points down.
		/// </summary>
		public Edge Edge
		{
			// The edge is shared by the fins of adjacent loops, so two fins can return wrappers of
			// the same edge.
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Edge.Wrap(Subject.Edge); }); }
		}

		/// <summary>
		/// Gets the loop that the fin was created for.
		/// </summary>
		public Loop Loop
		{
			// The fully qualified name is needed because the Loop property hides the Loop type
			// inside this class.
			get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return OblaLio.Api.V9.Modeler.Loop.Wrap(Subject.Loop); }); }
		}

		#endregion
	}


}
