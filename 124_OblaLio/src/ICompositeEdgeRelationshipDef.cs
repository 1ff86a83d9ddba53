using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
	/// <summary>
	/// Stored side of <see cref="ICompositeEdgeRelationship"/>.
	/// </summary>
	public interface ICompositeEdgeRelationshipDef : IDefinitionWithUpdate, ICompositeRelationshipDef
	{
		ICompositeEdgeRelationship GetEvaluation(IEvalContext context);

		ICollection<IMoniker<INominalEdge>> Edges { get; }

		void AddEdge(IMoniker<INominalEdge> nomEdgeMoniker);

		void RemoveEdge(IMoniker<INominalEdge> nomEdgeMoniker);

		Point3D Origin { get; }
	}
}
