/*
 * A geometric point picked on a mesh and tied to its parent IMesh. It records the hit point, its
 * facet with three corner points and three normals, a distance, a polygon and a plane, and it
 * keeps a facet set that can be changed. Callers can walk its positions and facets, optionally
 * transformed from the master, copy it, update it from new hit info, and convert it to an area
 * point or a persistent one.
 */
using System.Collections.Generic;
using System.Drawing;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;

namespace OblaLio
{
	public interface IMeshPoint : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IGeometric, IHasMoniker<IGeometric>, IBounded, IClip
	{
		IMesh Parent { get; set; }

		MeshPointCode Code { get; }

		ITrimmedCurve HitPointCurve { get; }

		IPlane Plane { get; }

		Point3D HitPoint { get; }

		int FacetIndex { get; }

		Point3D P0 { get; }

		Point3D P1 { get; }

		Point3D P2 { get; }

		Direction N0 { get; }

		Direction N1 { get; }

		Direction N2 { get; }

		double Distance { get; }

		Point3D[] Poly { get; }

		ICollection<int> Facets { get; }

		void AddFacet(int facet);

		void AddFacets(ICollection<int> facets);

		void AddFacetsWithUniqueCheck(ICollection<int> facets);

		void RemoveFacet(int facet);

		void RemoveFacets(ICollection<int> facets);

		void MarkDeleted(bool delete);

		IEnumerable<Point3D> WalkPositions(bool transformFromMaster);

		/// <summary>
		/// Each facet comes as three points followed by one Direction.
		/// </summary>
		IEnumerable<Quadruple<Point3D, Point3D, Point3D, Direction>> WalkFacets(bool transformFromMaster);

		int[] GetAllFacets();

		MeshHitInfoInternal MeshHitInfoInternal { get; }

		bool HasColorOverride(out Color? color);

		IMeshPoint CreateCopy();

		void Update(IEvaluation parent, MeshHitInfoInternal info, ITrimmedCurve hitPoint);

		bool TryGetFacetsCenter(bool getNormal, out Point3D center, out Vector normal);

		IMeshPoint ConvertToAreaMeshPoint();

		IPersistentMeshPoint CreatePersistentMeshPoint();
	}
}
