using OblaLio.Drawing;

namespace OblaLio.Commands
{
    /// <summary>
    /// Reads what a beam can be placed along or at from a picked object.
    /// </summary>
    public static class BeamHelper
    {
        /// <summary>
        /// A datum point is a point a beam can be placed at.
        /// </summary>
        public static bool IsPointEval(IEvaluation eval)
        {
            return eval is IDatumPoint;
        }

        /// <summary>
        /// The derived geometry of the picked object: a segment (an edge or a curve) gives the
        /// curve of the segment, a point its point geometry. drawingView is the drawing view the
        /// object lies in, if any. False when the object is neither.
        /// </summary>
        public static bool TryGetPointGeometryOrCurveOfSegmentFromEvaluation(IEvaluation eval, out CurveOfSegment curveOfSegment,
            out IDerivedPointGeometry pointGeometry, out IDrawingView drawingView)
        {
            curveOfSegment = null;
            pointGeometry = null;
            drawingView = null;
            for (IEvaluation parent = eval == null ? null : eval.Parent; parent != null && drawingView == null; parent = parent.Parent)
                drawingView = parent as IDrawingView;

            ISegment segment = eval as ISegment;
            if (segment != null)
            {
                curveOfSegment = new CurveOfSegment(segment, null);
                return true;
            }

            IDatumPoint datumPoint = eval as IDatumPoint;
            if (datumPoint != null)
            {
                pointGeometry = new PointOfDatumPoint(datumPoint.Moniker);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The beam's anchor location: where the origin of its section lies on the section.
        /// </summary>
        public static Geometry.ParamUV GetCurrentAnchorLocation(IBeam beam)
        {
            return beam.AnchorLocation;
        }

        /// <summary>
        /// Moves the beam's anchor location by deltaU and deltaV.
        /// </summary>
        public static void ChangeAnchorLocation(IBeam beam, double deltaU, double deltaV)
        {
            Geometry.ParamUV location = beam.AnchorLocation;
            beam.AnchorLocation = new Geometry.ParamUV(location.U + deltaU, location.V + deltaV);
        }
    }
}
