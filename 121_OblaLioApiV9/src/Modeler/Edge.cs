using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V9.Modeler
{
	/// <summary>
	/// An edge of a body: the topology along which faces meet.
	/// </summary>
	public class Edge : Topology
	{
		#region  Creator class

		[Extension(typeof(OblaLio.Modeler.IEdge))]
		internal class Creator : WrapperCreator<object, Base>
		{
			/// <summary>Creates a new wrapper around an object</summary>
			public override Base CreateWrapper(object subject)
			{
				return new Edge((OblaLio.Modeler.IEdge)subject);
			}
		}

		#endregion

		internal Edge(OblaLio.Modeler.IEdge subject)
			: base(subject)
		{
		}

		/// <summary>Gets the wrapped <see cref="OblaLio.Modeler.IEdge"/> object</summary>
		internal new OblaLio.Modeler.IEdge RawSubject
		{
			get { return (OblaLio.Modeler.IEdge)base.RawSubject; }
		}

		/// <summary>Wrapping goes through the shared Topology registry and the registered Creator.</summary>
		internal static new Edge Wrap(OblaLio.Modeler.IEdge subject)
		{
			return (Edge)Topology.Wrap(subject);
		}

		/// <summary>Wraps a collection of edges; the result is a copy, not a live view.</summary>
		internal static ICollection<Edge> Wrap(ICollection<OblaLio.Modeler.IEdge> subjects)
		{
			return CollectionHelper.ToArray(subjects,
				delegate(OblaLio.Modeler.IEdge subject) { return Wrap(subject); });
		}

		internal static new OblaLio.Modeler.IEdge Unwrap(string argName, Edge wrapper)
		{
			return (OblaLio.Modeler.IEdge)Topology.Unwrap(argName, wrapper);
		}
	}
}
