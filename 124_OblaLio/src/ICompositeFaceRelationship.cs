using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
	/// <summary>
	/// A composite relationship over faces that share an origin and direction.
	/// </summary>
	public interface ICompositeFaceRelationship : ICompositeRelationship, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasAxis, IHasOrigin, IHasDirection, IHasIndirectParentBody
	{
		new ICompositeFaceRelationshipDef Definition { get; }

		ICollection<INominalFace> Faces { get; }

		void AddFace(INominalFace nomFace);

		void RemoveFace(INominalFace nomFace);

		ICompositeFaceRelationship CreateClone(IPart parent, ICollection<INominalFace> nomFaces, ICollection<INominalFace> originalFaces, Point3D origin, Direction direction);
	}
}
