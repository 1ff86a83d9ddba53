using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Makes the turn profile of a body as sketch curves: the profile curves the turn profile
    /// tool found (the body's outline round the axis, on one side of it, in the imprint plane),
    /// offset outwards by the offset distance towards the side the offset point gives when the
    /// distance is above zero, go in a sketch of the body's part on the imprint plane. Whether
    /// spun protrusions were considered is the tool's option, kept for the record.
    /// </summary>
    public sealed class TurnProfileCommand : WindowCommand, ICommand
    {
        private readonly double offsetDistance;
        private readonly ICollection<ITrimmedCurve> profileCurves;
        private readonly INominalBody body;
        private readonly ILine axis;
        private readonly IPlane imprintPlane;
        private readonly Point3D offsetPoint;
        private readonly bool considerSpunProtrusions;

        public TurnProfileCommand(IInteractionWindow window, double offsetDistance, ICollection<ITrimmedCurve> profileCurves, INominalBody body, ILine axis,
            IPlane imprintPlane, Point3D offsetPoint, bool considerSpunProtrusions)
            : base(window)
        {
            Argument.IsNotNull("profileCurves", profileCurves);
            Argument.IsNotNull("body", body);
            Argument.IsNotNull("imprintPlane", imprintPlane);
            this.offsetDistance = offsetDistance;
            this.profileCurves = profileCurves.ToList();
            this.body = body;
            this.axis = axis;
            this.imprintPlane = imprintPlane;
            this.offsetPoint = offsetPoint;
            this.considerSpunProtrusions = considerSpunProtrusions;
        }

        /// <summary>Whether spun protrusions were considered in the profile.</summary>
        public bool ConsiderSpunProtrusions
        {
            get { return considerSpunProtrusions; }
        }

        /// <summary>The sketch curves of the profile, once the command has run.</summary>
        public ICollection<ISketchCurve> CreatedCurves { get; private set; }

        public string Name
        {
            get { return "Turn Profile"; }
        }

        /// <summary>
        /// The plane through the axis towards the point (its X along the axis, its Y out to the
        /// point); with no point, or a point on the axis, towards any direction square to the axis.
        /// </summary>
        public static Plane CreateSlicePlane(ILine axis, Point3D? point)
        {
            if (axis == null)
                return null;
            Direction across = axis.Direction.ArbitraryPerpendicular;
            if (point.HasValue)
            {
                Vector toPoint = point.Value - axis.ProjectPoint(point.Value).Point;
                if (!Accuracy.LengthIsZero(toPoint.Magnitude))
                    across = toPoint.Direction;
            }
            return new Plane(axis.Origin, axis.Direction, across);
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (body.IsDeleted || profileCurves.Count == 0)
                throw CommandException.Create(Name, body);

            ICollection<ITrimmedCurve> curves = profileCurves;
            if (offsetDistance > 0)
            {
                ICollection<ITrimmedCurve> offset = OffsetHelper.OffsetChains(offsetDistance, offsetPoint, false, OffsetCurveGapType.Round,
                    CurveChain.Create(profileCurves, Accuracy.LengthAccuracy), imprintPlane);
                if (offset.Count > 0)
                    curves = offset;
            }

            INominalBody master = Occurrence.GetMaster(body);
            ISketchCurveContainer sketch = SketchHelper.DemandSketch(master.Parent, imprintPlane, SketchCurveContainerType.Normal);
            var info = new SketchCurveCreationInfo(sketch, master.Layer);
            CreatedCurves = curves.Select(c => SketchCurve.CreateComplete(info, c)).ToList();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
