#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using System.Collections.Generic;
	using System.Linq;

	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	/// <summary>
	/// Proxy that mirrors a sketch curve inside the solver. It keeps a shadow copy of the curve's
	/// geometry.
	/// </summary>
	public interface ISketchCurveProxy : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IGenericCurveProxy, IGenericSCProxy
	{
		/// <summary>
		/// The evaluation the proxy stands for. It is settable, so it can be rebound.
		/// </summary>
		IEvaluation SketchEval { get; }

		/// <summary>
		/// Gets the shadow curve for this curve proxy.
		/// </summary>
		ITrimmedCurve ShadowCurve { get; }

		/// <summary>
		/// Gets the helper class for the <see cref="OblaLio.DCMSketch"/> library.
		/// </summary>
		OblaLio.DCMSketch.IDCMSketchCurveProxy DCMHelper { get; }

		/// <summary>
		/// The constraints which are related to this object, but the DCM result may be wrong due to modifications of this object.
		/// </summary>
		IList<ISketchConstraintProxy> ConstraintProxies { get; }

		/// <summary>
		/// Set new Values for this.shadowCurve and set the value to the dcm solver.
		/// </summary>
		/// <param name="curveToSet">New Curve which should be set</param>
		void SetShadowCurve(ITrimmedCurve curveToSet);

		/// <summary>
		/// Gets the transformation matrix from the coordinate system of the sketch curve to the dcm plane.
		/// </summary>
		Matrix TransformToDCMPlane { get; }

		/// <summary>
		/// Gets the sketch curve point in the dcm plane.
		/// </summary>
		/// <param name="ptInScPlane"></param>
		/// <returns></returns>
		Point3D GetPointInDCMPlane(Point3D ptInScPlane);

		/// <summary>
		/// The definition this proxy was created from.
		/// </summary>
		ISketchCurveProxyDef Definition { get; }
	}
}
#pragma warning restore 1591
