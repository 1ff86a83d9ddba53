/*
 * Hit-tests the visible special results visualization tools: streamlines, particles and the LIC
 * tool. Draw renders nothing. While special results are active it only records the draw
 * parameters, because GetSelectionHit needs the scene to compute a hit radius. Until Draw has run
 * with special results active, every hit test returns Empty.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{

    [Extension(typeof(ISrVisualizationToolData))]

    public class SrVisualizationTooDataDrawMethods : IDrawMethods

    {

        private DrawMethodsParams drawMethodsParamsData;

        #region IDrawMethods Members

        public void Draw(DrawMethodsParams data)
        {
            if (!GraphicsSceneContext.SpecialResultsActive)
                return;
            drawMethodsParamsData = data;
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            if (!GraphicsSceneContext.SpecialResultsActive || drawMethodsParamsData == null)
                return SelectionHit.Empty;
            
            // The tolerance is twice the scene's hit radius for this ray, which makes these tools
            // easier to pick than the default.
            double hitRadius = drawMethodsParamsData.Scene.CalculateHitRadius(cursorRay.Ray) * 2;

            if (subject is ISrStreamlineToolData sS &&
                sS.Visible &&
                sS.TrimmedCurve != null)
            {
                // The streamline's curve is tried first as a polyline. If that misses, a point
                // curve at the tool's frame origin is tested with the same tolerance, so the
                // origin stays pickable on its own.
                if (CurveHelper.SelectPolyline(sS.TrimmedCurve.GetPolyline(new PolylineAccuracy()),
                    cursorRay.Ray, hitRadius, out var hitPosition))
                    return new SelectionHit(sS, hitPosition, cursorRay.Ray.ProjectPoint(hitPosition).Param);

                var sSCurve =
                    TrimmedCurve.Create(new PointGeometryCurve(sS.Frame.Origin));
                if(sSCurve.Curve.TryIntersectLine(sSCurve.Interval, cursorRay.Ray, hitRadius, out hitPosition))
                    return new SelectionHit(sS, hitPosition, cursorRay.Ray.ProjectPoint(hitPosition).Param);
            }
            if (subject is ISrParticleToolData sP &&
                sP.Visible)
            {
                // Particles follow the same two-step test as streamlines: their curve polyline
                // first, then their frame origin.
                if (CurveHelper.SelectPolyline(sP.TrimmedCurve.GetPolyline(new PolylineAccuracy()),
                    cursorRay.Ray, hitRadius, out var hitPosition))
                    return new SelectionHit(sP, hitPosition, cursorRay.Ray.ProjectPoint(hitPosition).Param);
                
                var sPCurve =
                    TrimmedCurve.Create(new PointGeometryCurve(sP.Frame.Origin));
                if(sPCurve.Curve.TryIntersectLine(sPCurve.Interval, cursorRay.Ray, hitRadius, out hitPosition))
                    return new SelectionHit(sP, hitPosition, cursorRay.Ray.ProjectPoint(hitPosition).Param);
            }

            if (subject is ISrLICToolData sL && sL.Visible)
            {
                // For this tool only the frame origin is tested.
                var sLCurve =
                    TrimmedCurve.Create(new PointGeometryCurve(sL.Frame.Origin));
                if(sLCurve.Curve.TryIntersectLine(sLCurve.Interval, cursorRay.Ray, hitRadius, out var hitPosition))
                    return new SelectionHit(sL, hitPosition, cursorRay.Ray.ProjectPoint(hitPosition).Param);
            }

            return SelectionHit.Empty;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped
        {
            get { return false; }

        }

        #endregion
    }
}
