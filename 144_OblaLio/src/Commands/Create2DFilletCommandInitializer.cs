using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a sketch round: the two sketch curves, the points picked on them (the
    /// round's ends once it is made), the radius and the round options (trim, chamfer). The round
    /// is made in the sketching plane of the context, trimming against the curves of the active
    /// sketches.
    /// </summary>
    public class Create2DFilletCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext rootContext;
        private readonly IInteractionContext context;
        private Create2DFilletCommand command;

        public Create2DFilletCommandInitializer(IRootContext rootContext, IInteractionContext context, ISegment startCurve, ISegment endCurve,
            Point3D startPoint, Point3D endPoint, double radius, Sketch2DRoundOptions options, ICommandInfo info = null)
            : base(true, info)
        {
            this.rootContext = rootContext;
            this.context = context ?? rootContext;
            StartCurve = startCurve;
            EndCurve = endCurve;
            FilletStart = startPoint;
            FilletEnd = endPoint;
            FilletRadius = radius;
            Fillet2DOptions = options;
        }

        /// <summary>The first sketch curve.</summary>
        public ISegment StartCurve { get; private set; }

        /// <summary>The second sketch curve.</summary>
        public ISegment EndCurve { get; private set; }

        /// <summary>The point picked on the first curve; the round's start once it is made.</summary>
        public Point3D FilletStart { get; private set; }

        /// <summary>The point picked on the second curve; the round's end once it is made.</summary>
        public Point3D FilletEnd { get; private set; }

        /// <summary>The radius.</summary>
        public double FilletRadius { get; private set; }

        /// <summary>The round options: trim, chamfer.</summary>
        public Sketch2DRoundOptions Fillet2DOptions { get; private set; }

        /// <summary>The sketch curves made or changed, once the command has run (empty before).</summary>
        public ICollection<ISketchCurve> CreatedOrModifiedCurves
        {
            get
            {
                if (command != null && command.ChangedOrCreatedCurves != null)
                    return command.ChangedOrCreatedCurves;
                return new List<ISketchCurve>();
            }
        }

        public override ICommand GetCommand()
        {
            ModifiedCurveTable table;
            ITrimmedCurve filletCurve;
            IList<ITrimmedCurve> allCurves = context.CurvesInActiveSketches.Select(c => c.TrimmedCurve).ToList();
            if (!Create2DFilletCommand.TryGetTable(Fillet2DOptions, StartCurve, EndCurve, FilletStart, FilletEnd, FilletRadius, context.SketchingPlane, allCurves, out table, out filletCurve))
                throw CommandException.Create(Resources.SketchRound);
            FilletStart = filletCurve.StartPoint;
            FilletEnd = filletCurve.EndPoint;
            command = new Create2DFilletCommand(rootContext, Fillet2DOptions, table);
            return command;
        }
    }
}
