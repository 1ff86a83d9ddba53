using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Splits sketch curves: one curve at a point on it, or curves where a tool (a curve, a face,
    /// a surface) crosses them. The first piece keeps the curve, each other piece is a new curve
    /// of the same sketch.
    /// </summary>
    public sealed class SplitCurveCommand : ContextCommand, ICommand, ICommandReplayable, IHasCreatedOrModifiedCurves
    {
        private readonly IInteractionContext currentContext;
        private readonly ISketchCurve sketchCurve;
        private readonly Point3D snapPointOnCurve;
        private readonly ICollection<ISketchCurve> targetCurves;
        private readonly IEvaluation toolEntity;
        private SplitCurveCommandInitializer initializer;

        /// <summary>Splits the curve at the point.</summary>
        public SplitCurveCommand(IRootContext context, IInteractionContext currentContext, ISketchCurve sketchCurve, Point3D snapPointOnCurve)
            : base(context)
        {
            Argument.IsNotNull("sketchCurve", sketchCurve);
            this.currentContext = currentContext;
            this.sketchCurve = sketchCurve;
            this.snapPointOnCurve = snapPointOnCurve;
            CreatedOrModifiedCurves = new List<ISketchCurve>();
        }

        /// <summary>Splits the curves where the tool crosses them.</summary>
        public SplitCurveCommand(IRootContext context, IInteractionContext currentContext, ICollection<ISketchCurve> targetCurves, IEvaluation toolEntity)
            : base(context)
        {
            Argument.IsNotNull("targetCurves", targetCurves);
            Argument.IsNotNull("toolEntity", toolEntity);
            this.currentContext = currentContext;
            this.targetCurves = targetCurves;
            this.toolEntity = toolEntity;
            CreatedOrModifiedCurves = new List<ISketchCurve>();
        }

        /// <summary>The curves split and the pieces made, once the command has run.</summary>
        public ICollection<ISketchCurve> CreatedOrModifiedCurves { get; private set; }

        public string Name
        {
            get { return "Split Curve"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            var created = new List<ISketchCurve>();
            var split = new List<ISketchCurve>();
            if (this.sketchCurve != null)
            {
                if (SplitSegmentCommand.SplitCurve(this.sketchCurve, new List<Point3D> { this.snapPointOnCurve }, created))
                    split.Add(this.sketchCurve);
            }
            else
            {
                var curves = new List<ISketchCurve>(this.targetCurves.Where(c => c != null && !c.IsDeleted && c != this.toolEntity));
                var splitPoints = new Dictionary<ISketchCurve, List<ICurveEvaluation>>();
                var geometric = this.toolEntity as IGeometric;
                if (geometric == null
                    || !SketchHelper.TrySetSplitPointsFromCurve(curves, geometric, ref splitPoints)
                    && !SketchHelper.TrySetSplitPointsFromTrimmedSurface(curves, geometric, ref splitPoints)
                    && !SketchHelper.TrySetSplitPointsFromSurface(curves, geometric, ref splitPoints))
                    throw CommandException.Create(Name);
                foreach (KeyValuePair<ISketchCurve, List<ICurveEvaluation>> curvePoints in splitPoints)
                {
                    if (SplitSegmentCommand.SplitCurve(curvePoints.Key, curvePoints.Value.Select(e => e.Point).ToList(), created))
                        split.Add(curvePoints.Key);
                }
            }
            if (split.Count == 0)
                throw CommandException.Create(Name);
            CreatedOrModifiedCurves = split.Concat(created).ToList();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            this.initializer = this.sketchCurve != null
                ? new SplitCurveCommandInitializer(Context, this.currentContext, this.sketchCurve, this.snapPointOnCurve)
                : new SplitCurveCommandInitializer(Context, this.currentContext, new List<ISketchCurve>(this.targetCurves), this.toolEntity);
            return this.initializer;
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return this.initializer;
        }
    }
}
