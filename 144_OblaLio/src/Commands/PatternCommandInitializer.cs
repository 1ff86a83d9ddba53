using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands.Script;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the making of a pattern of the target objects: linear (a direction, a
    /// count and pitch each way), circular (an axis, a count and the angle they span, with a
    /// radial row as second dimension) or a fill of a face's region (a fill type, spacings,
    /// offsets and margin). GetCommand builds the pattern generator and the PatternCommand in the
    /// active window.
    /// </summary>
    public class PatternCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IRootContext context;

        public PatternCommandInitializer(IRootContext context, ICommandInfo info = null)
            : base(true, info)
        {
            this.context = context;
            Target = new List<IEvaluation>();
            PatternDimension = PatternDimensionType.One;
            CountX = 1;
            CountY = 1;
            CircularCount = 1;
            LinearCount = 1;
        }

        public PatternType PatternType { get; set; }
        public PatternDimensionType PatternDimension { get; set; }

        /// <summary>The objects patterned.</summary>
        public ICollection<IEvaluation> Target { get; set; }

        /// <summary>The object giving the linear (or fill) direction.</summary>
        public IEvaluation LinearDirectionEval { get; set; }
        public int CountX { get; set; }
        public int CountY { get; set; }
        public double PitchX { get; set; }
        public double PitchY { get; set; }

        /// <summary>The object giving the circular axis, or the axis itself.</summary>
        public IEvaluation CircularAxisEval { get; set; }
        public ILine CircularAxisLine { get; set; }
        public int CircularCount { get; set; }
        /// <summary>The angle the circular members span: a full turn spreads them evenly round it.</summary>
        public double CircularAngle { get; set; }
        /// <summary>The angle between members, when given instead of CircularAngle.</summary>
        public double StepAngle { get; set; }
        public Direction? RadialDirection { get; set; }
        public int LinearCount { get; set; }
        public double LinearPitch { get; set; }
        /// <summary>The step of the radial row, when given instead of LinearPitch.</summary>
        public double StepLinear { get; set; }

        /// <summary>The pattern modified, for the modify kinds.</summary>
        public IPatternBase PatternBase { get; set; }

        public FillPatternType FillPatternType { get; set; }
        public double XSpacing { get; set; }
        public double YSpacing { get; set; }
        public double Margin { get; set; }
        public double? RowXOffset { get; set; }
        public double? RowYOffset { get; set; }
        public double? ColumnXOffset { get; set; }
        public double? ColumnYOffset { get; set; }

        public override ICommand GetCommand()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            IPatternGenerator generator = CreateGenerator(window);
            if (generator == null)
                throw new ArgumentException("The pattern cannot be made from the given inputs");
            return new PatternCommand(window, Target.ToList(), generator, 0, null, null);
        }

        protected IPatternGenerator CreateGenerator(IInteractionWindow window)
        {
            switch (PatternType)
            {
                case PatternType.Linear:
                case PatternType.LinearModify:
                    return CreateLinear();
                case PatternType.Circular:
                case PatternType.CircularModify:
                    return CreateCircular();
                default:
                    return CreateFill(window);
            }
        }

        private IPatternGenerator CreateLinear()
        {
            Point3D? point;
            Direction? dirX = TransformHelper.GetDirectionFromObject(LinearDirectionEval, out point);
            if (!dirX.HasValue)
                return null;
            if (PatternDimension == PatternDimensionType.One)
                return new LinearPatternGenerator(PitchX * dirX.Value.UnitVector, CountX);

            // The second direction lies in the plane of the first target, at right angles to the first.
            IPlane plane = PlaneFactory.GetPlaneFromObject(Target.FirstOrDefault());
            Direction dirY = plane != null && !plane.Direction.IsParallelTo(dirX.Value)
                ? Direction.Cross(plane.Direction, dirX.Value)
                : dirX.Value.ArbitraryPerpendicular;
            return new LinearPatternGenerator(PitchX * dirX.Value.UnitVector, CountX, PitchY * dirY.UnitVector, CountY);
        }

        private IPatternGenerator CreateCircular()
        {
            ILine axis = CircularAxisLine ?? (CircularAxisEval == null ? null : LineFactory.GetAxisFromObject(CircularAxisEval));
            if (axis == null || CircularCount < 1)
                return null;

            double step = StepAngle;
            if (Accuracy.AngleIsZero(step))
            {
                // A full turn spreads the members evenly round it; a part turn puts the last one at its end.
                bool fullTurn = Accuracy.EqualAngles(Math.Abs(CircularAngle), 2 * Math.PI);
                step = fullTurn || CircularCount == 1 ? CircularAngle / CircularCount : CircularAngle / (CircularCount - 1);
            }

            if (PatternDimension == PatternDimensionType.One || !RadialDirection.HasValue)
                return new CircularPatternGenerator(axis, step, CircularCount);
            double pitch = Accuracy.LengthIsZero(StepLinear) ? LinearPitch : StepLinear;
            return new CircularPatternGenerator(axis, step, CircularCount, pitch * RadialDirection.Value.UnitVector, LinearCount);
        }

        private IPatternGenerator CreateFill(IInteractionWindow window)
        {
            IDesignContext designContext = window.GetActiveContext<IDesignContext>();
            if (designContext == null)
                return null;
            INominalFace substrate;
            ICollection<INominalEdge> imprintEdges;
            ICollection<IEvaluation> direction = LinearDirectionEval == null ? new List<IEvaluation>() : CollectionHelper.Collection(LinearDirectionEval);
            return FillPatternGenerator.TryCreateFromSelection(designContext.RootPart.Context, Target, direction, FillPatternType,
                XSpacing, YSpacing, RowXOffset, RowYOffset, ColumnXOffset, ColumnYOffset, Margin, out substrate, out imprintEdges);
        }
    }
}
