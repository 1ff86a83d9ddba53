using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a TrimAwayCommand: a curve and the point of the segment trimmed, or
    /// (BoxSelection) curves with their points; whether the trim is inverse, and whether a box
    /// pick trims (NormalBoxSelection) or only splits.
    /// </summary>
    public class TrimAwayCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext context;
        private readonly IInteractionContext currentContext;
        private TrimAwayCommand command;

        public TrimAwayCommandInitializer(IRootContext context, IInteractionContext currentContext, ISketchCurve sketchCurve, Point3D pointOnSketchCurve, bool inverseTrim,
            ICommandInfo info = null)
            : base(true, info)
        {
            this.context = context;
            this.currentContext = currentContext;
            SketchCurve = sketchCurve;
            PointOnSketchCurve = pointOnSketchCurve;
            InverseTrim = inverseTrim;
            NormalBoxSelection = true;
            BoxSelection = false;
        }

        public TrimAwayCommandInitializer(IRootContext context, IInteractionContext currentContext, Dictionary<ISketchCurve, List<Point3D>> sketchCurvesPoints, bool inverseTrim,
            bool normalBoxSelection, ICommandInfo info = null)
            : base(true, info)
        {
            this.context = context;
            this.currentContext = currentContext;
            SketchCurvesPoints = sketchCurvesPoints;
            InverseTrim = inverseTrim;
            NormalBoxSelection = normalBoxSelection;
            BoxSelection = true;
        }

        /// <summary>True for curves with points of a box pick, false for one curve and point.</summary>
        public bool BoxSelection { get; private set; }

        /// <summary>The curve trimmed by a single pick.</summary>
        public ISketchCurve SketchCurve { get; private set; }

        /// <summary>The point of the segment trimmed by a single pick.</summary>
        public Point3D PointOnSketchCurve { get; private set; }

        /// <summary>The curves of a box pick, each with the points of its segments.</summary>
        public Dictionary<ISketchCurve, List<Point3D>> SketchCurvesPoints { get; private set; }

        /// <summary>Whether the segment is kept and the rest of the curve removed.</summary>
        public bool InverseTrim { get; private set; }

        /// <summary>Whether a box pick trims (true) or only splits (false).</summary>
        public bool NormalBoxSelection { get; private set; }

        /// <summary>The curves trimmed and made, once the command has run; null before.</summary>
        public ICollection<ISketchCurve> CreatedOrModifiedCurves
        {
            get { return this.command == null ? null : this.command.CreatedOrModifiedCurves; }
        }

        public override ICommand GetCommand()
        {
            IRootContext root = this.context ?? InteractionWindow.ActiveWindow.RootContext;
            this.command = BoxSelection
                ? new TrimAwayCommand(root, this.currentContext, SketchCurvesPoints, InverseTrim, NormalBoxSelection)
                : new TrimAwayCommand(root, this.currentContext, SketchCurve, PointOnSketchCurve, InverseTrim);
            return this.command;
        }
    }
}
