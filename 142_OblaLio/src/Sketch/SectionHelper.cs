using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Helper methods for sections
    /// </summary>
    public static class SectionHelper
    {
        /// <summary>
        /// Checks whether two planes are coincident.
        /// </summary>
        /// <param name="oldPlane">The old.</param>
        /// <param name="newPlane">The new.</param>
        /// <returns></returns>
        public static bool PlanesCoincident( IPlane oldPlane, IPlane newPlane )
        {
            return Plane.Coincident( oldPlane, newPlane );
        }

        /// <summary>
        /// Checks whether two planes are different, within tolerance.
        /// </summary>
        /// <param name="oldPlane">The old plane.</param>
        /// <param name="newPlane">The new plane.</param>
        /// <returns></returns>
        public static bool PlanesDiffer( IPlane oldPlane, IPlane newPlane )
        {
            return !Plane.Coincident( oldPlane, newPlane );
        }

        /// <summary>
        /// Checks whether two planes are different, within tolerance.
        /// </summary>
        /// <param name="oldPlane">The old plane.</param>
        /// <param name="transAtoB">The transform between the two planes.</param>
        /// <param name="newPlane">The new plane.</param>
        /// <returns></returns>
        public static bool PlanesDiffer( IPlane oldPlane, Matrix transAtoB, IPlane newPlane )
        {
            return !Plane.Coincident( oldPlane, transAtoB, newPlane );
        }

        /// <summary>
        /// Returns the real modeler object associated with the specified object if it is a section.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static IEvaluation GetRealObjectFromSectionCurve( IEvaluation obj )
        {
            if ( obj is ISectionCurve section )
            {
                return section.Face;
            }
            // A point of a section curve stands for a model edge rather than the face. If no edge
            // is found, null is returned, not the point.
            if ( obj is ICurvePoint curvePoint && curvePoint.Parent is ISectionCurve )
            {
                return GetEdge( curvePoint );
            }

            return obj;
        }

        /// <summary>
        /// Returns true if the specified ISketchCurveBase is a section curve
        /// </summary>
        /// <param name="sketchCurve"></param>
        /// <returns></returns>
        public static bool IsFaceCurve( this ISketchCurve sketchCurve )
        {
            return sketchCurve is ISectionCurve;
        }

        /// <summary>
        /// If the specified ISketchCurveBase is a section curve, return the face
        /// from which it is derived.
        /// </summary>
        /// <param name="sketchCurve"></param>
        /// <returns></returns>
        public static INominalFace GetFace( this ISketchCurve sketchCurve )
        {
            if ( !IsFaceCurve( sketchCurve ) )
                return null;
            // The face is read from the master section curve and then mapped back into the
            // occurrence of the given curve. That way a curve in a transformed occurrence yields
            // the face occurrence in the same context.
            ISectionCurve section = Occurrence.GetMaster( sketchCurve ) as ISectionCurve;
            if ( section == null )
                return null;
            return Occurrence.GetEquivalentOccurrence<INominalFace>( sketchCurve, section.Face );
        }

        /// <summary>
        /// Returns true if the specified .NET curve is a distinguished point
        /// </summary>
        /// <param name="curvePoint"></param>
        /// <returns></returns>
        public static bool IsEdgePoint( ICurvePoint curvePoint )
        {
            if ( curvePoint == null )
                return false;
            if ( !( curvePoint.Parent is ISectionCurve ) )
                return false;
            // The cast assumes every point whose parent is a section curve is an ISegmentPoint.
            // Any other point type throws InvalidCastException here instead of returning false.
            if ( !( ( (ISegmentPoint)curvePoint ).Evaluation is EndPoint ) )
                return false;

            return true;
        }

        /// <summary>
        /// If the specified .NET curve is a distinguished point, return the edge of the model
        /// to which it corresponds.
        /// </summary>
        /// <param name="curvePoint"></param>
        /// <returns></returns>
        public static INominalEdge GetEdge( ICurvePoint curvePoint )
        {
            if ( !IsEdgePoint( curvePoint ) )
            {
                return null;
            }

            INominalFace face = GetFace( curvePoint.Parent );
            if ( face == null )
            {
                return null;
            }

            IPlane sketchPlane = curvePoint.GetParent<ISketch>().Plane;
            var planeNormal = sketchPlane.DirZ;

            // Among the face's edges that contain the point, this picks the one whose tangent
            // there is most nearly along the sketch normal, scored as the absolute dot product.
            // Edges that do not contain the point score double.MinValue, so they lose to any
            // containing edge.
            return face.Edges.GetBestItem( nomEdge =>
            {
                return nomEdge.ModelerEdge.ContainsPoint( curvePoint.Point )
                    ? System.Math.Abs( Vector.Dot( nomEdge.ModelerEdge.GetEdgeTangent( curvePoint.Point ), planeNormal ) )
                    : double.MinValue;
            } );
        }

        /// <summary>
        /// Returns the section curves in the specified section sketch that are transformed
        /// copies of the section curves from the specified face.
        /// </summary>
        /// <param name="face"></param>
        /// <param name="sectionSketchOcc"></param>
        /// <returns></returns>
        public static System.Collections.Generic.ICollection<ISectionCurve> GetSectionCurvesForFace( INominalFace face, ISectionSketch sectionSketchOcc )
        {
            if ( face == null || sectionSketchOcc == null )
                return EmptyCollection<ISectionCurve>.Default;

            INominalFace faceMaster = face.GetMaster();
            var sectionCurves = new System.Collections.Generic.List<ISectionCurve>();

            // The cast in the foreach header assumes every curve in a section sketch is an
            // ISectionCurve; any other curve type throws.
            foreach ( ISectionCurve sectionCurve in sectionSketchOcc.SketchCurves )
            {
                // The face is compared on the master of each curve, so occurrence curves match
                // when their masters share the master face. The cast throws if a master is not the
                // SectionCurve class.
                var canHoldPenStrokeDef = (SectionCurve)(sectionCurve.GetMaster());

                if ( canHoldPenStrokeDef.Face == faceMaster )
                {
                    sectionCurves.Add( face.GetEquivalentOccurrence( sectionCurve ) );
                }
            }

            return sectionCurves;
        }

        /// <summary>
        /// Returns the nominal faces for the specified sketch curves.
        /// </summary>
        /// <param name="curves"></param>
        /// <returns></returns>
        public static System.Collections.Generic.IEnumerable<INominalFace> GetFacesFromCurves( System.Collections.Generic.IEnumerable<ISketchCurve> curves )
        {
            return GetFacesFromCurves( curves, null );
        }

        /// <summary>
        /// Returns the nominal faces for the specified sketch curves.
        /// </summary>
        /// <param name="curves"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public static System.Collections.Generic.IEnumerable<INominalFace> GetFacesFromCurves( System.Collections.Generic.IEnumerable<ISketchCurve> curves, System.Predicate<ISketchCurve> filter )
        {
            // Only section curves are kept, and deleted ones are skipped. A null filter accepts
            // every curve. Evaluation is lazy, so curves deleted before enumeration are excluded,
            // and a face shared by several curves is yielded once per curve.
            foreach ( ISectionCurve curve in Walk.Filter<ISectionCurve>( curves ) )
            {
                if ( curve.IsDeleted )
                {
                    continue;
                }
                if ( filter != null && !filter( curve ) )
                {
                    continue;
                }

                yield return curve.Face;
            }
        }
    }
}
