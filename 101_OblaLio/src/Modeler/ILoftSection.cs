/*
 * Loft section data tied to an adjacent body and a face. It holds blend points with inner
 * counterparts, curves, fins, and standalone curves paired with objects, each set with a pair of
 * verge points. TransformToFrame can be set while SectionTransform is read-only. ArePointsInOrder
 * returns a bool about the points, EdgesAndCoedges maps edges to integers, and SectionPrecision
 * gives a precision value for the section.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using Geometry = OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.Modeler
{
	public interface ILoftSection 
	{
        IBody AdjacentBody { get; } //The body the section is valid against
		IFace Face { get; }
		Geometry.Point3D Point { get; }
        IList<BlendPoint> Points { get; set; }
        IList<BlendPoint> PointsInner { get; }
		ICollection<Geometry.ITrimmedCurve> Curves { get; set; }
		IList<IFin> Fins { get; set; }
		Geometry.Matrix TransformToFrame { get; set; }
		Geometry.Matrix SectionTransform { get; }
		Geometry.Point3D CenterOfMass { get; }
		IList<Pair<Geometry.ITrimmedCurve, object>> StandaloneCurves { get; set;}
		IList<Pair<Geometry.ITrimmedCurve, object>> StandaloneCurvesInner { get; set; }
		Pair<Geometry.Point3D, Geometry.Point3D> VergesStandaloneCurves {get;set;}
		Pair<Geometry.Point3D, Geometry.Point3D> VergesStandaloneCurvesInner {get;set;}
        bool ArePointsInOrder();
        IDictionary<IEdge, int> EdgesAndCoedges { get; }
        double SectionPrecision { get; }
	}
}
