/*
 * Builds a circle sketch tool in which the first vertex is the centre and the second vertex sets
 * the radius. The handler owns a radius snap provider and a tangent snap provider and adds them to
 * the base snap providers. It previews the circle only once two distinct vertices and a section
 * plane exist. FindAllCircles is a static helper that ThreePointCircleSnapProvider also uses to
 * gather sketch circles of a given radius.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Sketch;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
    internal class CircleHandler : SketchHandler
    {
        /// <summary>
        /// Returned by the IsConstruction override, so the base handler can mark the created circle
        /// as construction geometry.
        /// </summary>
        readonly bool isConstruction;

        readonly CircleSnapRadiusProvider radiusProvider;
        readonly CircleSnapTangentProvider tangentProvider;

        public CircleHandler(IInteractionWindow interactionWindow, bool isConstruction)
            : base(interactionWindow, 2)
        {
            this.isConstruction = isConstruction;
            radiusProvider = new CircleSnapRadiusProvider(this);
            tangentProvider = new CircleSnapTangentProvider(this);
        }

        /// <summary>
        /// Distance from the centre (StartVertex) to the point on the rim (EndVertex); for a centre
        /// at (0,0,0) and a cursor at (3,4,0) this is 5.
        /// </summary>
        public double Radius
        {
            get { return (EndVertex - StartVertex).Magnitude; }
        }

        protected override string CreationCommandName { get { return OblaLio.Properties.Resources.SketchCircleCommand; } }

        protected override Commands.SketchCommandType CreationCommandType
        {
            get { return Commands.SketchCommandType.TwoPointCircle; }
        }

        protected override bool IsConstruction { get { return isConstruction; } }

        /// <summary>
        /// Returns every sketch curve whose trimmed geometry is a circle whose centre differs from
        /// origin and whose radius matches within Accuracy.EqualLengths. For radius 5, a radius-5
        /// circle centred elsewhere is included, but one centred exactly at origin is left out.
        /// </summary>
        public static ICollection<IEvaluation> FindAllCircles(ICollection<ISketchCurve> allCurves, Point3D origin,
                                                              double radius)
        {
            ICollection<IEvaluation> circles = new List<IEvaluation>();

            foreach (ISketchCurve sketchCurve in allCurves)
            {
                if (sketchCurve.TrimmedCurve.IsGeometry<ICircle>())
                {
                    ICircle currentCurve = sketchCurve.TrimmedCurve.GetCurve<ICircle>();
                    if (currentCurve != null && currentCurve.Origin != origin &&
                        Accuracy.EqualLengths(currentCurve.Radius, radius))
                        circles.Add(sketchCurve);
                }
            }
            return circles;
        }

        protected override bool AbortOnSectionChange { get { return true; } }

        protected override IList<ITrimmedCurve> GetCurves()
        {
            // With no mouse operation in progress, no preview is drawn.
            if (MouseOperation == MouseOperation.None)
                return EmptyList<ITrimmedCurve>.Default;
            // Two coincident vertices would give a zero radius, so no circle is built.
            if (Vertices.Count < 2 || StartVertex == EndVertex)
                return EmptyList<ITrimmedCurve>.Default;
            if (SectionPlane == null)
                return EmptyList<ITrimmedCurve>.Default;
            // The circle lies in the plane through the centre whose normal is DirZ.
            ICircle circle = new Circle(StartVertex, DirZ, Radius);
            return new[] { TrimmedCurve.Create(circle) };
        }

        public override ICollection<ISnapProvider> SnapProviders
        {
            get
            {
                return CompoundCollection<ISnapProvider>.Create(base.SnapProviders, tangentProvider, radiusProvider);
            }
        }

        protected override ShiftDimensionModes ShiftDimensionMode
        {
            get
            {
                // Shift dimensioning is fully available while the centre is being placed, but only
                // coincident dimensions are offered while the radius is being dragged.
                if (CurrentState == State.DefineOrigin)
                    return ShiftDimensionModes.All;
                return ShiftDimensionModes.CoincidentOnly;
            }
        }

        protected override void InitializeCreationDimensions()
        {
            // Old dimensions are cleared on every call, so the diameter dimension is rebuilt fresh
            // for each state change.
            RemoveSketchDimensions();
            if (CurrentState == State.DefineEndpoint)
            {
                AutoExtrudeDimensions.Add(CreateAutoExtrudeDimension());
                // The diameter dimension is measured from the centre vertex, and focus then moves
                // to it so that typed input goes to the diameter.
                CreationDimensions.Add(
                    new SketchDimension(this, base.Window.RootUIObject, DiameterValueInfo.Instance, true)
                    { Geometry = new ShortestDistanceUIDimensionGeometry(StartVertex) }
                    );
                base.Window.RootUIObject.AdvanceFocus();
            }
        }

        protected override bool CreatesClosedCurves
        {
            get { return true; }
        }
    }
}
