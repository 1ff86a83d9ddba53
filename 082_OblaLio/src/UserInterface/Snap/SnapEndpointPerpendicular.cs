/*
 * Offers snap points where a line from a curve endpoint meets the cursor at right angles to the
 * curve's tangent there. The provider asks EndPoint for the curve's end evaluations. For each one
 * it builds a plane through the endpoint whose normal is the tangent, and projects the cursor onto
 * that plane. Each result becomes an instance holding the two-point dotted line, the curve and the
 * tangent. The instance draws a perpendicular indicator plus the extension line, and maps all of
 * these through the context or window transform when converted.
 */
#region Using directives

using System.Collections.Generic;

using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.UserInterface.Snap;

using OblaLio.Properties;

#endregion

namespace OblaLio.UserInterface.Snap
{
    class SnapEndpointPerpendicular : SnapProvider
    {
        public SnapEndpointPerpendicular(IInteractionContext context) : base(context)
        {
        }

        public override IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo)
        {
            // Nothing is offered unless IsCurve accepts the snap info, or when the context has no
            // sketching plane.
            if (!IsCurve(snapInfo))
            {
                yield break;
            }
            if (CurrentContext.SketchingPlane == null)
            {
                yield break;
            }

            var points = EndPoint.GetCurvePoints(snapInfo.TrimmedCurve);
            foreach (var iEvaluation in points)
            {
                // The cast assumes GetCurvePoints yields only EndPoint evaluations; any other type
                // would throw here.
                var evaluation = (EndPoint) iEvaluation;
                var point = evaluation.Point;
                var tangent = evaluation.Tangent;
                // A zero tangent cannot serve as a plane normal, so that endpoint is skipped.
                if (tangent.IsZero)
                    continue;

                // Flipping the sign leaves the plane unchanged but flips the direction stored with
                // the instance, which the indicator later uses. This way the start and the far end
                // carry opposite senses.
                if (!evaluation.IsStart)
                {
                    tangent = -tangent;
                }

                // The foot of the cursor on this plane is the nearest point with endpoint-to-foot
                // perpendicular to the tangent. For an endpoint at the origin with tangent +X and
                // the cursor at (2,3,0), the foot is (0,3,0).
                var plane = new Plane(point, tangent);
                var perpPoint = plane.ProjectPoint(cursorPoint).Point;
                // When the cursor already lies on the tangent line, the foot coincides with the
                // endpoint and would give a zero-length line, so no instance is made.
                if (point == perpPoint)
                    continue;
                var line = new[] {point, perpPoint};

                var snapInfo2 = snapInfo;
                var instance = new SnapEndpointPerpendicularInstance(perpPoint, line, snapInfo2.TrimmedCurve, tangent, Category);
                yield return instance;
            }
        }

        public override bool NeedsCurve
        {
            get { return true; }
        }

        public override SnapCategory Category
        {
            get { return SnapCategory.SnapEndpointPerpendicular; }
        }
    }

    class SnapEndpointPerpendicularInstance : SnapExtensionInstance
    {
        readonly ITrimmedCurve subjectCurve;
        readonly Direction tangentDir;

        /// <summary>
        /// This copies only the first two dotted-line points, which is the pair Snap creates.
        /// </summary>
        protected SnapEndpointPerpendicularInstance(SnapEndpointPerpendicularInstance other)
            : base(other.SnapPoint, new[] { other.dottedLine[0], other.dottedLine[1] }, other.Category)
        {
            subjectCurve = other.subjectCurve;
            tangentDir = other.tangentDir;
        }

        public SnapEndpointPerpendicularInstance(Point3D snapPoint, Point3D[] dottedLine, ITrimmedCurve subjectCurve, Direction tangentDir, SnapCategory category)
            : base(snapPoint, dottedLine, category)
        {
            this.subjectCurve = subjectCurve;
            this.tangentDir = tangentDir;
        }

        public override void Render(IGraphics render, RenderMode renderMode)
        {
            // The indicator needs a non-degenerate segment with a valid direction. The extension
            // line below is drawn either way.
            if (dottedLine[0] != dottedLine[1])
            {
                var dir = (dottedLine[1] - dottedLine[0]).Direction;
                if (!dir.IsZero)
                {
                    ITrimmedCurve line = new LineSegment(dottedLine[0], dottedLine[1]);
                    IndicatorHelper.DrawVertexPerpendicularIndicator(render, line, subjectCurve, dir, tangentDir, dottedLine[0]);
                }
            }
            SnapAnnotation.RenderExtensionLine(render, dottedLine);
        }

        public override SnapInstance Clone()
        {
            return new SnapEndpointPerpendicularInstance(this);
        }

        public override SnapInstance ConvertToContext(IInteractionContext context)
        {
            var points = new Point3D[dottedLine.Length];
            for (var i = 0; i < points.Length; i++)
            {
                points[i] = context.TransformToContext * dottedLine[i];
            }
            // The point, every dotted-line point, the curve and the tangent direction all go
            // through the same transform, so they stay consistent with each other.
            return new SnapEndpointPerpendicularInstance(context.TransformToContext * SnapPoint, points, TrimmedCurve.Create(subjectCurve, context.TransformToContext), context.TransformToContext * tangentDir, Category);
        }

        public override SnapInstance ConvertToWindow(IInteractionContext context)
        {
            var points = new Point3D[dottedLine.Length];
            for (var i = 0; i < points.Length; i++)
            {
                points[i] = context.TransformToWindow * dottedLine[i];
            }
            return new SnapEndpointPerpendicularInstance(context.TransformToWindow * SnapPoint, points, TrimmedCurve.Create(subjectCurve, context.TransformToWindow), context.TransformToWindow * tangentDir, Category);
        }

        public override string Name
        {
            get { return Resources.SnapEndpointPerpendicular; }
        }
    }
}
