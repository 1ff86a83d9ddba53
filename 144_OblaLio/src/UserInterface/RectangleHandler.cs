/*
 * Draws a rectangle from two vertices in the section plane, either corner to corner or, when
 * CenterRectangle is set, from the centre out to a corner. GetCornerPoints builds the four corners
 * by projecting the second vertex onto lines through the first corner along the plane's X and Y
 * directions. GetCurves joins those corners into four line segments, or returns a single segment
 * when the rectangle has no width or height. While drawing, two directed distance dimensions along
 * the plane axes are shown; afterwards, offset dimensions are attached to two of the new lines,
 * and the curves can be wrapped in a rectangle curve group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
    internal class RectangleHandler : SketchHandler
    {
        private bool centerRectangle;
        /// <summary>
        /// Added to the base handler's snap providers so that it takes part in snapping while the
        /// second vertex is placed.
        /// </summary>
        private readonly RectangleSquareSnapProvider squareProvider;

        public RectangleHandler(IInteractionWindow interactionWindow) : base(interactionWindow, 2)
        {
            squareProvider = new RectangleSquareSnapProvider(this);
            // Grouping starts on when the incubator option is set; the property can still be
            // changed afterwards.
            if (IncubatorOptions.CurveGroups)
                CreateRectangleAsGroup = true;
        }

        protected override bool AbortOnSectionChange
        {
            get { return true; }
        }

        public bool CenterRectangle
        {
            get { return centerRectangle; }
            set
            {
                // Assigning the current value returns early, so the creation dimensions are
                // rebuilt and refreshed only when the mode actually changes the meaning of the
                // first vertex.
                if (centerRectangle == value)
                    return;
                centerRectangle = value;
                InitializeCreationDimensionsWithDefault();
                UpdateCreationDimensions(true);
            }
        }

        /// <summary>
        /// Whether the resulting rectangle is created as a SketchCurveGroup
        /// </summary>
        public bool CreateRectangleAsGroup { get; set; }

        protected override string CreationCommandName
        {
            get { return Properties.Resources.SketchRectangleCommandName; }
        }

        protected override SketchCommandType CreationCommandType
        {
            get { return SketchCommandType.RectangleCreate; }
        }

        protected override IList<ITrimmedCurve> GetCurves()
        {
            while (true)
            {
                // No curves are produced until both vertices exist and differ from each other.
                if (Vertices.Count < 2 || StartVertex == EndVertex)
                    break;
                Point3D[] points = GetCornerPoints();
                // If corner 0 equals corner 1 or corner 3, the drag lies along one plane axis and
                // the rectangle has zero height or width. For example, start (0,0) and end (5,0)
                // project to corner 3 at (0,0), so the single-segment fallback is used.
                if (!(points[0] == points[1]) && !(points[0] == points[3]))
                {
                    ITrimmedCurve[] curves = new ITrimmedCurve[4];
                    for (int i = 0; i < curves.Length; i++)
                        curves[i] = new LineSegment(points[i], points[(i + 1) % points.Length]);
                    return curves;
                }
                return new ITrimmedCurve[]
                {
                    new LineSegment(StartVertex, EndVertex)
                };
            }
            return EmptyList<ITrimmedCurve>.Default;
        }

        public Point3D[] GetCornerPoints()
        {
            while (true)
            {
                // Returns null unless there are exactly two vertices.
                if (Vertices.Count != 2)
                    break;
                Point3D[] points = new Point3D[4];
                // In centre mode the first vertex is the centre, so corner 0 is the second vertex
                // reflected through it. For example, centre (0,0) and corner (3,2) give corner 0
                // at (-3,-2).
                if (CenterRectangle)
                    points[0] = (Vertices[0] - (Vertices[1] - Vertices[0]));
                else
                    points[0] = (Vertices[0]);
                points[2] = (Vertices[1]);
                IPlane refPlane = SectionPlane;
                // Corners 1 and 3 are the second vertex projected onto the X and Y lines through
                // corner 0. Continuing the example, they are (3,-2) and (-3,2), so the corners go
                // around the rectangle in order.
                points[1] = new Line(points[0], refPlane.DirX).ProjectPoint(Vertices[1]).Point;
                points[3] = new Line(points[0], refPlane.DirY).ProjectPoint(Vertices[1]).Point;
                return points;
            }
            return null;
        }

        public override ICollection<ISnapProvider> SnapProviders
        {
            get { return CompoundCollection<ISnapProvider>.Create(base.SnapProviders, squareProvider); }
        }

        protected override void InitializeCreationDimensions()
        {
            RemoveSketchDimensions();

            // Only state 1 creates new dimensions; in every other state the call just removes the
            // existing sketch dimensions.
            if (CurrentState == 1)
            {
                Window.RootUIObject.Add(CreateAutoExtrudeDimension());
                // The window's section plane is transformed by the context's TransformToContext
                // before its directions are used for the dimensions.
                IPlane refPlane = Window.SectionPlane.CreateTransformedCopy(CurrentContext.TransformToContext);
                // Two dimensions measure from StartVertex along the plane's X and then Y
                // direction; the two CenterRectangle flags are passed so that centre mode is
                // reflected in how they measure.
                CreationDimensions.Add(new SketchDimension(this, Window.RootUIObject)
                {
                    Geometry = new DirectedDistanceUIDimensionGeometry(StartVertex, refPlane.DirX,
                        CenterRectangle, CenterRectangle, true)
                });
                CreationDimensions.Add(new SketchDimension(this, Window.RootUIObject)
                {
                    Geometry = new DirectedDistanceUIDimensionGeometry(StartVertex, refPlane.DirY,
                        CenterRectangle, CenterRectangle, true)
                });
                Window.RootUIObject.AdvanceFocus();
            }
        }

        protected override SketchDragContext ShowCreatedCurveDimensions(IList<ISketchCurve> createdCurves)
        {
            // Only a result of exactly four lines gets the rectangle-specific offset dimensions.
            // Anything else, such as the single-segment fallback, goes to the base behaviour.
            if (createdCurves.Count == 4)
            {
                int createdLines = createdCurves
                    .Where(c => c.TrimmedCurve.IsGeometry<ILine>())
                    .Count();
                if (createdLines == 4)
                {
                    SketchDragContext context = new SketchDragContext(createdCurves, SectionPlane);
                    // If the curves keep GetCurves' order, centre mode dimensions curves 1 and 0
                    // from the start of curve 3, which is corner 3. Corner mode dimensions curves
                    // 1 and 2, the two sides away from corner 0, from StartVertex, which is corner
                    // 0.
                    if (CenterRectangle)
                    {
                        SketchCurveOffsetDimension.SetupOffsetDimension(Window, createdCurves[1],
                            createdCurves[3].StartPoint, context);
                        SketchCurveOffsetDimension.SetupOffsetDimension(Window, createdCurves[0],
                            createdCurves[3].StartPoint, context);
                    }
                    else
                    {
                        SketchCurveOffsetDimension.SetupOffsetDimension(Window, createdCurves[1],
                            StartVertex, context);
                        SketchCurveOffsetDimension.SetupOffsetDimension(Window, createdCurves[2],
                            StartVertex, context);
                    }
                    return context;
                }
            }
            return base.ShowCreatedCurveDimensions(createdCurves);
        }

        protected override bool CreatesClosedCurves
        {
            get { return true; }
        }

        protected override IEnumerable<ISketchCurve> PostProcessCreateForSketchCommands(bool complete,
            ICollection<ISketchCurve> finalCurves, IList<ITrimmedCurve> curves, ICollection<IEvaluation> mirrors)
        {
            // A single resulting curve is never grouped. The group is appended to the session as
            // its own command, and it takes its parent from the first final curve.
            if (CreateRectangleAsGroup && finalCurves.Count > 1)
            {
                Session.Current.AppendCommand(
                    "Sketch Curve Group",
                    () =>
                    {
                        SketchCurveGroup.Create(finalCurves.GetFirstMember().Parent,
                            Properties.Resources.RectangleSketchCurveGroup,
                            SketchCurveGroupType.Rectangle,
                            finalCurves
                        );
                    });
            }
            return base.PostProcessCreateForSketchCommands(complete, finalCurves, curves, mirrors);
        }
    }
}
