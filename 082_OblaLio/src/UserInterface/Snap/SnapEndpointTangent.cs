/*
 * Offers snap points on the straight extension of a curve beyond its endpoints, along the tangent
 * at each end. CreateEndpointTangent turns each endpoint with a non-zero tangent into a tangent
 * line. When both lines coincide, it keeps only the one nearer the cursor. It then projects the
 * cursor onto each line and drops results that fall on the endpoint or on the curve itself. Each
 * instance's snap point is the far end of its two-point dotted line, and its tangent direction is
 * derived from that line. Rendering shows either a tangent indicator or, for straight curves with
 * the licence flag on, a green highlight.
 */
#region Using directives

using System.Collections.Generic;

using OblaLio.Geometry;

using OblaLio.Properties;

using System.Drawing;

#endregion

namespace OblaLio.UserInterface.Snap
{
    public class SnapEndpointTangent : SnapProvider
    {
        public SnapEndpointTangent(IInteractionContext context) : base(context)
        {
        }

        public override IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo)
        {
            if (!IsCurve(snapInfo))
            {
                yield break;
            }
            // The static method does all the work, so it can also be called without a provider.
            foreach (var instance in CreateEndpointTangent(cursorPoint, snapInfo.TrimmedCurve, Category))
            {
                yield return instance;
            }
        }

        public static IEnumerable<SnapInstance> CreateEndpointTangent(Point3D cursorPoint, ITrimmedCurve trimmedCurve, SnapCategory category)
        {
            var tangents = new List<Line>();
            var curvePoints = EndPoint.GetCurvePoints(trimmedCurve);
            foreach (var iEvaluation in curvePoints)
            {
                // The cast assumes GetCurvePoints yields only EndPoint evaluations.
                var evaluation = (EndPoint) iEvaluation;
                if (!evaluation.Tangent.IsZero)
                {
                    tangents.Add(new Line(evaluation.Point, evaluation.Tangent));
                }
            }
            // Two tangent lines that coincide, as the tangent lines at both ends of a straight
            // segment can, would offer the same extension twice.
            if (tangents.Count == 2 && GeometryComparisonHelper.CoincidentForms(tangents[0], tangents[1]))
            {
                // The first line is kept, and the second removed, unless comparing the first
                // origin's distance to the second's returns 1. A cursor nearer the start keeps the
                // start's line.
                if (Accuracy.CompareLength((tangents[0].Origin - cursorPoint).Magnitude, (tangents[1].Origin - cursorPoint).Magnitude) != 1)
                {
                    tangents.RemoveAt(1);
                }
                else
                {
                    tangents.RemoveAt(0);
                }
            }
            foreach (var tangent in tangents)
            {
                var extensionPoint = tangent.ProjectPoint(cursorPoint).Point;
                // A projection landing on the endpoint means the cursor sits on the perpendicular
                // through that end, so there is no extension to show.
                if (extensionPoint == tangent.Origin)
                    continue;
                // Points on the curve itself are left to other snaps; only points outside the
                // trimmed curve count as an extension.
                if (trimmedCurve.ContainsPoint(extensionPoint))
                    continue;
                var points = new[] {tangent.Origin, extensionPoint};
                // The curve is wrapped with the identity matrix, the same call the conversions use
                // with their real transforms.
                yield return new SnapEndpointTangentInstance(points, TrimmedCurve.Create(trimmedCurve, Matrix.Identity), category);
            }
        }

        public override bool NeedsCurve
        {
            get { return true; }
        }

        public override SnapCategory Category
        {
            get { return SnapCategory.SnapEndpointTangent; }
        }
    }

    class SnapEndpointTangentInstance : SnapExtensionInstance
    {
        readonly ITrimmedCurve curve;
        readonly Direction tangentDir;

        /// <summary>
        /// This copies only the first two dotted-line points. The base receives the other's snap
        /// point rather than recomputing it from the line.
        /// </summary>
        protected SnapEndpointTangentInstance(SnapEndpointTangentInstance other)
            : base(other.SnapPoint, new[] { other.dottedLine[0], other.dottedLine[1] }, other.Category)
        {
            curve = other.curve;
            tangentDir = other.tangentDir;
            Category = other.Category;
        }

        public SnapEndpointTangentInstance(Point3D[] dottedLine, ITrimmedCurve curve, SnapCategory category)
            : base(dottedLine[1], dottedLine, category)
        {
            this.curve = curve;
            // The direction points from the endpoint toward the extension point. For endpoint
            // (1,0,0) and extension (4,0,0) it is +X.
            tangentDir = (dottedLine[1] - dottedLine[0]).Direction;
        }

        public override void Render(IGraphics render, RenderMode renderMode)
        {
            SnapAnnotation.RenderExtensionLine(render, dottedLine);
            // Non-line curves get a tangent indicator at the endpoint. A line gets the green
            // sprite and highlight only when the licence flag is set, and otherwise nothing beyond
            // the extension line.
            if (curve.GetGeometry<ILine>() == null)
            {
                IndicatorHelper.DrawVertexTangentIndicator(render, dottedLine[0], tangentDir);
            }
            else if (License.Instance.IsSuperSketcherEnabled)
            {
                SnapAnnotation.RenderSprite(render, "OblaLio.Resources.SnapDotCurve.png", SnapPoint, Vector.Zero, Color.Green);
                render.HighLightLine(new List<Point3D> { curve.StartPoint, curve.EndPoint }, Color.Green, RenderingType.Selected);
            }
        }

        public override SnapInstance Clone()
        {
            return new SnapEndpointTangentInstance(this);
        }

        public override SnapInstance ConvertToContext(IInteractionContext context)
        {
            var points = new Point3D[dottedLine.Length];
            for (var i = 0; i < points.Length; i++)
            {
                points[i] = context.TransformToContext * dottedLine[i];
            }
            // The constructor recomputes the snap point and tangent direction from the transformed
            // points, so neither has to be mapped separately.
            return new SnapEndpointTangentInstance(points, TrimmedCurve.Create(curve, context.TransformToContext), Category);
        }

        public override SnapInstance ConvertToWindow(IInteractionContext context)
        {
            var points = new Point3D[dottedLine.Length];
            for (var i = 0; i < points.Length; i++)
            {
                points[i] = context.TransformToWindow * dottedLine[i];
            }
            return new SnapEndpointTangentInstance(points, TrimmedCurve.Create(curve, context.TransformToWindow), Category);
        }

        public override string Name
        {
            get { return Resources.SnapEndpointTangent; }
        }

        public override DCMSnapConstraint DcmConstraint
        {
            get { return DCMSnapConstraint.Tangent; }
        }
    }
}
