/*
 * Declares the container of mesh outputs: clip planes registered under integer ids, which can be
 * looked up from a plane evaluation, plane geometry, an int id or an ObjectId.
 */
using System.Collections.Generic;
using OblaLio.Api.V19;
using OblaLio.Api.V19.Modeler;
using OblaLio.Geometry;

namespace OblaLio
{
	public interface IAnalysisMeshOutputs : IEvaluation, IMelmedexMeshDataContainer
	{
		void ClearClipPlanes();
		int AddClipPlane(IPlanarEvaluation plane);
		/// <summary>
		/// These lookups return nullable ids, which leaves room for a plane that has no id, while
		/// AddClipPlane returns a plain int.
		/// </summary>
		int? GetIdForClipPlane(IPlanarEvaluation plane);
		int? GetIdForClipPlane(OblaLio.Geometry.IPlane plane);
		IPlanarEvaluation GetClipPlaneById(int id);
		IPlanarEvaluation GetClipPlaneById(ObjectId id);
		ICollection<int> RefreshClipPlaneMap();
		ICollection<int> GetCurrentClipPlaneIds();
		void RemoveClipPlane(ObjectId id);
		void RemoveClipPlane(int id);
		void RemoveClipPlane(IPlanarEvaluation plane);
	}
}
