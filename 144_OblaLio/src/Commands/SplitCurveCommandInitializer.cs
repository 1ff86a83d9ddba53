using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SplitCurveCommand: a curve split at a point on it (SplitWithInCurve),
    /// or target curves split by a tool entity.
    /// </summary>
    public class SplitCurveCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext context;
        private readonly IInteractionContext currentContext;
        private SplitCurveCommand command;

        public SplitCurveCommandInitializer(IRootContext context, IInteractionContext currentContext, ISketchCurve sketchCurve, Point3D snapPointOnCurve, ICommandInfo info = null)
            : base(true, info)
        {
            this.context = context;
            this.currentContext = currentContext;
            SplitWithInCurve = true;
            SketchCurve = sketchCurve;
            SnapPointOnCurve = snapPointOnCurve;
        }

        public SplitCurveCommandInitializer(IRootContext context, IInteractionContext currentContext, List<ISketchCurve> targetCurves, IEvaluation toolEntity, ICommandInfo info = null)
            : base(true, info)
        {
            this.context = context;
            this.currentContext = currentContext;
            SplitWithInCurve = false;
            TargetCurves = targetCurves;
            ToolEntity = toolEntity;
        }

        /// <summary>True for a curve split at a point on it, false for curves split by a tool.</summary>
        public bool SplitWithInCurve { get; private set; }

        /// <summary>The curve split at a point.</summary>
        public ISketchCurve SketchCurve { get; private set; }

        /// <summary>The point the curve is split at.</summary>
        public Point3D SnapPointOnCurve { get; private set; }

        /// <summary>The curves split by the tool.</summary>
        public List<ISketchCurve> TargetCurves { get; private set; }

        /// <summary>The curve, face or surface the target curves are split by.</summary>
        public IEvaluation ToolEntity { get; private set; }

        /// <summary>The curves split and the pieces made, once the command has run; null before.</summary>
        public ICollection<ISketchCurve> CreatedOrModifiedCurves
        {
            get { return this.command == null ? null : this.command.CreatedOrModifiedCurves; }
        }

        public override ICommand GetCommand()
        {
            IRootContext root = this.context ?? InteractionWindow.ActiveWindow.RootContext;
            this.command = SplitWithInCurve
                ? new SplitCurveCommand(root, this.currentContext, SketchCurve, SnapPointOnCurve)
                : new SplitCurveCommand(root, this.currentContext, TargetCurves, ToolEntity);
            return this.command;
        }
    }
}
