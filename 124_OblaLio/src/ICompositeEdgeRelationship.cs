using System.Collections.Generic;

namespace OblaLio
{
	/// <summary>
	/// A composite relationship over edges (of one face) that share an origin.
	/// </summary>
	public interface ICompositeEdgeRelationship : ICompositeRelationship, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, Geometry.IHasAxis, Geometry.IHasOrigin, Geometry.IHasDirection, IHasIndirectParentBody
	{
		new ICompositeEdgeRelationshipDef Definition { get; }

		ICollection<INominalEdge> Edges { get; }

		/// <summary>
		/// The face the edges bound, or null.
		/// </summary>
		INominalFace Face { get; }

		void AddEdge(INominalEdge nomEdge);

		void RemoveEdge(INominalEdge nomEdge);
	}
}
