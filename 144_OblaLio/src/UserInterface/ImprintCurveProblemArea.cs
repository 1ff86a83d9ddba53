namespace OblaLio.UserInterface
{
    using System.Collections.Generic;
    using System.Drawing;
    using Collections;
    using Commands;
    using Geometry;

    /// <summary>
    /// Problem area for a curve to imprint: the evaluations the curve belongs to, the curve, and
    /// the target evaluations it is imprinted onto within the tolerance. Drawn as the curve.
    /// </summary>
    internal class ImprintCurveProblemArea : ProblemArea<IEvaluation>, IImprintCurveProblemArea
    {
        private readonly ITrimmedCurve curve;
        private readonly double imprintTolerance;
        private readonly ICollection<IEvaluation> targetEvals;
        private readonly ICollection<IEvaluation> evals;

        public ImprintCurveProblemArea(UIObject parent, ICollection<IEvaluation> evals, ITrimmedCurve curve, ICollection<IEvaluation> targetEvals, double imprintTolerance)
            : base(parent, evals)
        {
            this.curve = curve;
            this.targetEvals = targetEvals;
            this.evals = evals;
            this.imprintTolerance = imprintTolerance;
        }

        public ICollection<IEvaluation> TargetEvals
        {
            get { return targetEvals; }
        }

        public new ICollection<IEvaluation> Evals
        {
            get { return evals; }
        }

        public double ImprintTolerance
        {
            get { return imprintTolerance; }
        }

        public bool IsFixed { get; set; }

        public ITrimmedCurve TrimmedCurve
        {
            get { return curve; }
        }

        /// <summary>
        /// Carries both evaluation sets over to their survivors after a model change, as the point
        /// area does: an evaluation that is still itself is kept; a survivor only if the curve's
        /// midpoint projects onto it within the tolerance.
        /// </summary>
        public void Update()
        {
            Replace(evals, Survivors(evals));
            Replace(targetEvals, Survivors(targetEvals));
        }

        private HashSet<IEvaluation> Survivors(IEnumerable<IEvaluation> from)
        {
            var survivors = new HashSet<IEvaluation>();
            Point3D midPoint = curve.MidPoint;
            foreach (var evaluation in from)
            {
                foreach (var child in evaluation.WalkSelfOrSurvivors)
                {
                    if (child == evaluation || ((ISpatial)child).ProjectPoint(midPoint).IsInVicinity(midPoint, imprintTolerance))
                        survivors.Add(child);
                }
            }
            return survivors;
        }

        private static void Replace(ICollection<IEvaluation> collection, IEnumerable<IEvaluation> items)
        {
            // Refilled in place, so holders of the same collection see the update.
            var list = new List<IEvaluation>(items);
            collection.Clear();
            collection.AddUnique(list);
        }

        /// <summary>Maps every evaluation and target to its modified entity through the id table.</summary>
        public void UpdateProblemArea(Dictionary<int, List<IEvaluation>> idToEvalsInfo)
        {
            var newEvals = new HashSet<IEvaluation>();
            foreach (var oldEval in evals)
                newEvals.Add(ShareTopologyHelper.GetModifiedEntity(oldEval, idToEvalsInfo));
            Replace(evals, newEvals);

            var newTargets = new HashSet<IEvaluation>();
            foreach (var oldEval in targetEvals)
                newTargets.Add(ShareTopologyHelper.GetModifiedEntity(oldEval, idToEvalsInfo));
            Replace(targetEvals, newTargets);
        }

        public override bool ProvidesBoxSelection
        {
            get { return true; }
        }

        public override bool IsBoxSelected(PickBoxInfo pickBoxInfo)
        {
            return PickBoxHelper.SelectTrimmedCurve(pickBoxInfo, curve);
        }

        protected override Box ComputeEvalsBoundingBox()
        {
            Box box = Box.Empty;
            if (curve is IBounded bounded)
                box = box + bounded.GetBoundingBox(Matrix.Identity);
            return box;
        }

        public override SelectionHit GetFirstHit(IGraphics graphics, ICursorRay cursorRay)
        {
            if (!IsAlive || !CanSelect)
                return SelectionHit.Empty;

            if (CursorRay.IsSelectPolyline(cursorRay, curve.GetPolyline(GraphicsSceneContext.TessellationQuality), out Point3D hitPoint))
                return new SelectionHit(this, hitPoint, cursorRay.Ray);

            return SelectionHit.Empty;
        }

        /// <summary>
        /// Draws the curve: translucent red, or green when excluded; thicker when selected or
        /// highlighted. A dead area draws nothing.
        /// </summary>
        public override bool Render(IGraphics graphics, double pixelSize, bool highlight)
        {
            if (!IsAlive)
                return true;
            GraphicsScene scene = GraphicsScene.GetScene(graphics);
            if (scene is null)
                return true;

            bool strong = Selected || highlight;
            Color color = IsExcluded
                ? Color.FromArgb(strong ? 200 : 80, strong ? Color.Green : Color.FromArgb(60, 128, 60))
                : Color.FromArgb(strong ? 200 : 80, Color.Red);
            scene.DrawLine(curve.GetPolyline(GraphicsSceneContext.TessellationQuality), strong ? -5 : -3, color, false);
            return true;
        }

        /// <summary>The clone shares the same evaluation collections.</summary>
        public override IProblemArea Clone()
        {
            return new ImprintCurveProblemArea(null, evals, curve, targetEvals, imprintTolerance);
        }
    }
}
