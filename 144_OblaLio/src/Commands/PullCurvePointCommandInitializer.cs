using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.Scripting;
using OblaLio.Collections;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a pull of curve end points (the pull tool's curve extend) in the active
    /// window, by a distance or up to a target: the curve points picked, the distance, whether the
    /// pull is linear (a tangent line is added at the end) and reversed, the target, and for the
    /// script whether the distance came from a ruler dimension. useLinearApproximation, when given,
    /// decides the linear pull instead of Linear (the scripts give it only for a positive distance).
    /// The commands are built by ExtendCurvePullerHelper as the pull tool builds them.
    /// </summary>
    public class PullCurvePointCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;
        private readonly IRootContext rootContext;

        public PullCurvePointCommandInitializer(ICollection<ICurvePoint> points, double distance, bool linear, bool reversed, IInteractionWindow window,
            IRootContext rootContext, ICommandInfo info = null, bool trackEvals = false, bool? useLinearApproximation = null)
            : base(trackEvals, info)
        {
            this.window = window;
            this.rootContext = rootContext;
            Points = points == null ? new List<ICurvePoint>() : points.ToList();
            Distance = distance;
            Linear = linear;
            Reversed = reversed;
            UseLinearApproximation = useLinearApproximation;
            Name = Resources.TrimBothCommandName;
        }

        public PullCurvePointCommandInitializer(ICollection<ICurvePoint> points, IEvaluation pullUpToTarget, IInteractionWindow window, IRootContext rootContext,
            ICommandInfo info = null, bool trackEvals = false, bool? useLinearApproximation = null)
            : this(points, 0, false, false, window, rootContext, info, trackEvals, useLinearApproximation)
        {
            PullUpToTarget = pullUpToTarget;
        }

        /// <summary>The curve end points pulled, as picked.</summary>
        public ICollection<ICurvePoint> Points { get; private set; }

        public double Distance { get; private set; }

        /// <summary>Whether a straight tangent line is added at the end instead of the curve being extended.</summary>
        public bool Linear { get; private set; }

        public bool Reversed { get; private set; }

        /// <summary>When given, whether the pull is linear (else Linear decides).</summary>
        public bool? UseLinearApproximation { get; private set; }

        /// <summary>What the ends are pulled up to; null for a pull by a distance.</summary>
        public IEvaluation PullUpToTarget { get; private set; }

        /// <summary>Whether the distance came from a ruler dimension to the reference.</summary>
        public bool DimensionDriven { get; set; }

        /// <summary>The ruler dimension's value, when DimensionDriven.</summary>
        public double Dimension { get; set; }

        /// <summary>What the ruler dimension measured from, for the script.</summary>
        public IScriptSelectionObject Reference { get; set; }

        /// <summary>What the ruler dimension measured from.</summary>
        public IEvaluation ReferenceEval { get; set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow ?? window;
            if (activeWindow == null)
                return null;
            IInteractionContext context = activeWindow.GetActiveContext<IInteractionContext>();

            // Each end point with the curve and end parameter it has now, as the pull tool takes
            // them when a pull starts.
            var pullingPoints = new Dictionary<ICurvePoint, Pair<ITrimmedCurve, double>>();
            foreach (ICurvePoint point in Points)
            {
                if (point == null || point.IsDeleted)
                    continue;
                EndPoint endPoint = point.Evaluation as EndPoint;
                if (endPoint != null && !pullingPoints.ContainsKey(point))
                    pullingPoints.Add(point, new Pair<ITrimmedCurve, double>(endPoint.TrimmedCurveOwner, endPoint.Param));
            }

            if (PullUpToTarget != null)
                return ExtendCurvePullerHelper.BuildPullUpTo(pullingPoints, PullUpToTarget, activeWindow, context, Name, SketchCommandType.UpdateCurve);
            return ExtendCurvePullerHelper.BuildExtendCurvePullerCommand(pullingPoints, Distance, UseLinearApproximation ?? Linear, Reversed, activeWindow, context,
                Name, null, null);
        }
    }
}
