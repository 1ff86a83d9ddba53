using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Fixes a sketch-curve (or beam) imprint problem area: the target sketch curves are split
    /// at the points where the area's objects meet them, and the curves of the area are imprinted,
    /// within the imprint tolerance, on the body the curves meet (the area's super evaluation or
    /// its body).
    /// </summary>
    public sealed class FixImprintSketchCurvesCommand : FixCommand
    {
        private readonly ICollection<ISketchCurve> targetCurves;
        private readonly IEvaluation superEval;
        private readonly ICollection<Point3D> points;
        private readonly ICollection<ITrimmedCurve> curves;
        private readonly double tolerance;

        private FixImprintSketchCurvesCommand(IInteractionWindow window, ICollection<ISketchCurve> targetCurves, IEvaluation superEval, ICollection<Point3D> points,
            ICollection<ITrimmedCurve> curves, double tolerance, ICollection<IEvaluation> allEvaluations)
            : base(window)
        {
            this.targetCurves = (targetCurves ?? new List<ISketchCurve>()).Where(c => c != null).ToList();
            this.superEval = superEval;
            this.points = points ?? new List<Point3D>();
            this.curves = (curves ?? new List<ITrimmedCurve>()).Where(c => c != null).ToList();
            this.tolerance = tolerance;
            AllEvaluations = allEvaluations ?? new List<IEvaluation>();
            CreatedCurves = new List<ISketchCurve>();
        }

        public static FixImprintSketchCurvesCommand Create(IInteractionWindow window, ICollection<ISketchCurve> targetCurves, IEvaluation superEval, ICollection<Point3D> points,
            ICollection<ITrimmedCurve> curves, double tolerance, ICollection<IEvaluation> allEvaluations)
        {
            return new FixImprintSketchCurvesCommand(window, targetCurves, superEval, points, curves, tolerance, allEvaluations);
        }

        /// <summary>All objects of the problem area.</summary>
        public ICollection<IEvaluation> AllEvaluations { get; private set; }

        /// <summary>The curve pieces made by the splits, once the command has run.</summary>
        public ICollection<ISketchCurve> CreatedCurves { get; private set; }

        public override string NameSingular
        {
            get { return "Imprint Curves"; }
        }

        public override string NamePlural
        {
            get { return "Imprint Curves"; }
        }

        public override string ProgressMessage
        {
            get { return "Imprinting curves..."; }
        }

        public override void Apply()
        {
            CreatedCurves = new List<ISketchCurve>();
            foreach (ISketchCurve curve in targetCurves)
            {
                if (curve.IsDeleted)
                    continue;
                ITrimmedCurve trimmedCurve = curve.TrimmedCurve;
                List<Point3D> onCurve = points.Where(p => (p - trimmedCurve.StartPoint).Magnitude > tolerance && (p - trimmedCurve.EndPoint).Magnitude > tolerance).ToList();
                if (onCurve.Count > 0)
                    SplitSegmentCommand.SplitCurve(curve, onCurve, CreatedCurves);
            }

            IEvaluation body = superEval is INominalFace face ? face.Parent : superEval is INominalEdge edge ? edge.Parent : superEval;
            if (body is INominalBody && !body.IsDeleted)
                FixImprintFacesCommand.ImprintCurves(new List<IEvaluation> { body }, curves, tolerance);
        }
    }
}
