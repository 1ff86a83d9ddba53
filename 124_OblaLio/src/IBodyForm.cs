using System.Collections.Generic;
using OblaLio.Modeler;

namespace OblaLio
{
	/// <summary>
	/// How a design body is shaped: its modeler body and the mapping between modeler topology and
	/// design faces and edges.
	/// </summary>
	public interface IBodyForm
	{
		/// <summary>
		/// The modeler body.
		/// </summary>
		ISolidBody Body { get; }

		/// <summary>
		/// Returns the design face for the modeler face, or null.
		/// </summary>
		IDesignFace GetDesignFace(IFace modelerFace);

		/// <summary>
		/// Returns the design edge for the modeler edge, or null.
		/// </summary>
		IDesignEdge GetDesignEdge(IEdge modelerEdge);

		/// <summary>
		/// Returns the modeler face for the design face.
		/// </summary>
		IFace GetModelerFace(IDesignFace designFace);

		/// <summary>
		/// Returns the modeler edge for the design edge.
		/// </summary>
		IEdge GetModelerEdge(IDesignEdge designEdge);

		/// <summary>
		/// Modeler faces that were placed outside any design face.
		/// </summary>
		ICollection<IFace> LeftOverModelerFaces { get; }

		/// <summary>
		/// Modeler edges that were placed outside any design edge.
		/// </summary>
		ICollection<IEdge> LeftOverModelerEdges { get; }
	}
}
