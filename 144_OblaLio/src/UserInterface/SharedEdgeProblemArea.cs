/*
 * Shows a shared-edge problem as a polyline drawn along one trimmed curve, which is taken from the
 * first evaluation when that is a segment. The curve serves box selection, ray picking, the
 * bounding box and drawing. Unselected areas are drawn with -3 and selected or highlighted ones
 * with -5 as the DrawLine numeric argument, in colours that depend on exclusion.
 */
using System.Drawing;

using OblaLio;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal partial class SharedEdgeProblemArea : ProblemArea<IEvaluation>, ISharedEdgeProblemArea
    {
        public double Tol => imprintTolerance;
        public ITrimmedCurve TrimmedCurve => trimmedCurve;
        public bool IsFixed { get; set; }

        private readonly double imprintTolerance;
        private readonly ITrimmedCurve trimmedCurve;

        /// <summary>
        /// The curve is the first evaluation's (an edge or a beam); the others are taken to share
        /// it. It stays null when the first evaluation gives no trimmed curve.
        /// </summary>
        public SharedEdgeProblemArea(UIObject parent, System.Collections.Generic.ICollection<IEvaluation> evals, double imprintTolerance)
            : base(parent, evals)
        {
            this.imprintTolerance = imprintTolerance;
            // Only the first evaluation is checked. If it is not an ISegment, or
            // TryGetTrimmedCurve yields nothing, trimmedCurve keeps its default value.
            if (System.Linq.Enumerable.FirstOrDefault(evals) is ISegment segment)
                segment.TryGetTrimmedCurve(out trimmedCurve);
        }

        public override bool ProvidesBoxSelection => true;

        public override bool IsBoxSelected(PickBoxInfo pickBoxInfo)
        {
            return PickBoxHelper.SelectTrimmedCurve(pickBoxInfo, trimmedCurve);
        }

        /// <summary>
        /// The box is Box.Empty unless the curve is IBounded, and a null curve never is. The box
        /// comes from the curve alone, not from the other evaluations.
        /// </summary>
        protected override Box ComputeEvalsBoundingBox()
        {
            Box nodeBox = Box.Empty;

            if (trimmedCurve is IBounded bounded)
                nodeBox = nodeBox + bounded.GetBoundingBox(Matrix.Identity);

            return nodeBox;
        }
        protected Color CustomProblemColor
        {
            get
            {
                if (!IsExcluded)
                {
                    return Color.FromArgb(80, Color.Red);
                }
                else
                {
                    return Color.FromArgb(80, Color.FromArgb(60, 128, 60));
                }
            }
        }
        protected Color CustomSelectedProblemColor
        {
            get
            {
                if (!IsExcluded)
                {
                    return Color.FromArgb(200, Color.Red);
                }
                else
                {
                    return Color.FromArgb(200, Color.Green);
                }
            }
        }
        /// <summary>
        /// Always returns the unselected problem colour, so the unselected branch of Render draws
        /// in the same colour it tested for.
        /// </summary>
        protected Color GetEdgeColor()
        {
            return CustomProblemColor;
        }

        public override SelectionHit GetFirstHit(IGraphics graphics, ICursorRay cursorRay)
        {
            if (!CanSelect)
                return SelectionHit.Empty;

            // The curve is tessellated again on every pick at the scene's tessellation quality.
            if (CursorRay.IsSelectPolyline(cursorRay, trimmedCurve.GetPolyline(GraphicsSceneContext.TessellationQuality), out Point3D hitPoint))
                return new SelectionHit(this, hitPoint, cursorRay.Ray);

            return SelectionHit.Empty;
        }

        public override bool Render(IGraphics graphics, double pixelSize, bool highlight)
        {
            GraphicsScene scene = GraphicsScene.GetScene(graphics);
            if (scene is null)
            {
                return true;
            }

            var color = (Selected || highlight) ? CustomSelectedProblemColor : CustomProblemColor;
            // This matches exactly when neither Selected nor highlight is set, because both
            // colours come from the same property.
            if (color == CustomProblemColor)
            {
                color = GetEdgeColor();
                scene.DrawLine(trimmedCurve.GetPolyline(GraphicsSceneContext.TessellationQuality), -3, color, false);
            }
            else
            {
                scene.DrawLine(trimmedCurve.GetPolyline(GraphicsSceneContext.TessellationQuality), -5, color, false);
            }
            return true;
        }

        /// <summary>
        /// The clone has no parent; it is rebuilt from the typed evaluations, so its curve is
        /// derived again from the first evaluation.
        /// </summary>
        public override IProblemArea Clone()
        {
            return new SharedEdgeProblemArea(null, TypedEvals, imprintTolerance);
        }
    }
}
