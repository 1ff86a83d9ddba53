/*
 * A set of blends over nominal faces and edges that can be checked for conflict with another set
 * and merged with it. Faces can be added, removed and tested for membership in this set, its
 * parent or its children. Edges map to faces, and faces map back to edges.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.Properties;

namespace OblaLio
{
	public interface INominalBlends : IBaseBlends<INominalBlends>, IHasChildrenBlends<INominalBlends>, ICloneableBlends<INominalBlends>, IOffsetBlends<INominalBlends>
	{
		bool IsConstant { get; }

		bool IsLinearVarRad { get; set; }

		bool IsInConflict(INominalBlends other);

		bool Merge(INominalBlends other);

		ICollection<INominalFace> NominalFaces { get; }

		Set<INominalFace> AllFaces { get; }

		bool Contains(INominalFace nomFace);

		bool ThisOrParentContains(INominalFace nomFace);

		bool ChildrenContains(ICollection<INominalFace> nomFaces);

		void AddFace(INominalFace nomFace);

		void RemoveFace(INominalFace nomFace);

		ICollection<INominalEdge> AllEdges { get; }

		void RemoveEdge(INominalEdge nomEdge);

		bool TryGetFaces(INominalEdge nomEdge, out Set<INominalFace> nomFaces);

		bool TryGetEdge(INominalFace nomFace, out INominalEdge nomEdge);

		/// <summary>
		/// Fills the collection the caller passes in as leftNomFaces instead of returning a new
		/// one.
		/// </summary>
		void GetUnRemovedNomFaces(ICollection<INominalFace> leftNomFaces);
	}
}
