/*
 * Sketch handler that draws a rectangle from a start point, a second vertex and an end point. In
 * center mode the start point is the center. GetCurves builds the preview from Vertices and
 * EndVertex according to CurrentState. ProcessPoint keeps the last point on the Normal through the
 * second vertex, and StateTransition seeds that point one grid step out. Creation dimensions are
 * rebuilt for each state, and offset dimensions are attached to the four finished lines. With
 * CreateRectangleAsGroup set, the created curves are also wrapped in a rectangle curve group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface.Snap;
using Line = OblaLio.Geometry.Line;

namespace OblaLio.UserInterface
{
    class ThreePtRectangleHandler : SketchHandler
    {
        readonly ThreePtRectangleRatioSnapProvider ratioSnapProvider;

		public ThreePtRectangleHandler(IInteractionWindow interactionWindow)
            : base(interactionWindow, 3)
        {
            // The ratio snap provider receives this handler and is joined to the base providers in
            // SnapProviders.
            ratioSnapProvider = new ThreePtRectangleRatioSnapProvider(this);
            if (IncubatorOptions.CurveGroups)
                CreateRectangleAsGroup = true;
        }

        protected override bool AbortOnSectionChange => true;

        bool centerRectangle;

        public bool CenterRectangle
        {
            get { return centerRectangle; }
            set
            {
                // An unchanged value returns early. Otherwise the dimensions are reset to their
                // defaults and refreshed, because the center flag changes their geometry.
                if (centerRectangle == value)
                    return;

                centerRectangle = value;
                InitializeCreationDimensionsWithDefault();
                UpdateCreationDimensions(true);
            }
        }

        public bool CreateRectangleAsGroup { get; set; }

        public Geometry.Direction Normal
        {
            get
            {
                // The loop body returns on every path, so it acts as a single check. It yields the
                // in-plane direction perpendicular to the first edge, DirZ crossed with the edge
                // direction; for example, an edge along +X with DirZ +Z gives +Y. A zero-length
                // edge returns zero, and with no section plane the result is zero too. A zero
                // cross product, as when the edge is parallel to DirZ, falls back to an arbitrary
                // perpendicular.
                while (Vertices.Count > 1)
                {
                    var dir = (Vertices[1] - StartVertex).Direction;
                    if (dir.IsZero) return dir;
                    var result = SectionPlane == null
                        ? Geometry.Direction.Zero
                        : Vector.Cross(DirZ, dir).Direction;
                    if (result.IsZero)
                        return (Vertices[1] - StartVertex).Direction.ArbitraryPerpendicular;
                    return result;
                }
                return Geometry.Direction.Zero;
            }
        }

        protected override string CreationCommandName => Properties.Resources.SketchRectangleCommandName;

        protected override SketchCommandType CreationCommandType => SketchCommandType.Rectangle;

        protected override IList<ITrimmedCurve> GetCurves()
        {
            if (MouseOperation == MouseOperation.None)
                return Collections.EmptyList<ITrimmedCurve>.Default;
            // In state 1 the preview is one segment from the start to the cursor. In center mode
            // it is mirrored through the start: start (0,0) and cursor (2,1) give a segment from
            // (-2,-1) to (2,1).
            if (CurrentState == 1 && EndVertex != StartVertex)
            {
                if (CenterRectangle)
                    return new ITrimmedCurve[] { new LineSegment(StartVertex - (EndVertex - StartVertex), EndVertex) };
                else
                    return new ITrimmedCurve[] { new LineSegment(StartVertex, EndVertex) };
            }
            if (CurrentState >= 2)
            {
                // All three points must differ. If only EndVertex coincides with a vertex, the
                // first edge alone is shown below.
                if (EndVertex != StartVertex && EndVertex != Vertices[1] && Vertices[1] != StartVertex)
                {
                    var edge0 = Vertices[1] - StartVertex;
                    var edge1 = EndVertex - Vertices[1];
                    Geometry.Point3D point0, point1, point2;
                    if (CenterRectangle)
                    {
                        // StartVertex is the center, point0 mirrors EndVertex through it, and the
                        // other corners add twice each edge. For example, start (0,0), Vertices[1]
                        // (1,0) and end (1,1) give point0 (-1,-1), point1 (1,-1) and point2
                        // (-1,1).
                        point0 = StartVertex - (EndVertex - StartVertex);
                        point1 = point0 + 2 * edge0;
                        point2 = point0 + 2 * edge1;
                    }
                    else
                    {
                        // Corner mode: StartVertex and Vertices[1] span the first edge, EndVertex
                        // is the opposite corner, and point2 offsets the start by edge1 to close
                        // the shape.
                        point0 = StartVertex;
                        point1 = Vertices[1];
                        point2 = StartVertex + edge1;
                    }
                    // The segments run point0, point1, EndVertex, point2 and back to point0.
                    // ShowCreatedCurveDimensions picks sides by index in this order.
                    return new ITrimmedCurve[] { new LineSegment(point0, point1), new LineSegment(point1, EndVertex), new LineSegment(EndVertex, point2), new LineSegment(point2, point0) };
                }
                else if (Vertices[1] != StartVertex)
                {
                    if (CenterRectangle)
                        return new ITrimmedCurve[] { new LineSegment(StartVertex - (Vertices[1] - StartVertex), Vertices[1]) };
                    else
                        return new ITrimmedCurve[] { new LineSegment(StartVertex, Vertices[1]) };
                }
            }
            return Collections.EmptyList<ITrimmedCurve>.Default;
        }

        protected override Geometry.Point3D ProcessPoint(Geometry.Point3D cursorPoint, out bool isValidPickpoint)
        {
            // The base is called first to set isValidPickpoint. In state 1, a cursor on the start
            // point is rejected so the first edge cannot have zero length.
            base.ProcessPoint(cursorPoint, out isValidPickpoint);
            if (CurrentState == 1 && cursorPoint == StartVertex)
            {
                isValidPickpoint = false;
                return cursorPoint;
            }
            if (CurrentState == 2)
                return Vertices[1] + Normal * Vector.Dot(Normal, (cursorPoint - Vertices[1]));
            else
                return base.ProcessPoint(cursorPoint, out isValidPickpoint);
        }

        protected override void StateTransition()
        {
            base.StateTransition();
            if (CurrentState == 2)
                SetPoint(CurrentState, EndVertex + Normal * Window.MinorGridSizeInUserUnits, null);
        }

        protected override Geometry.Point3D? SnapAnchorPoint
        {
            get
            {
                // Only the first edge snaps relative to the start point.
                if (CurrentState == 1)
                    return StartVertex;
                return null;
            }
        }

        public override ICollection<ISnapProvider> SnapProviders
        {
            get
            {
                return Collections.CompoundCollection<ISnapProvider>.Create(base.SnapProviders, ratioSnapProvider);
            }
        }

        protected override void InitializeCreationDimensions()
        {
            // Previous dimensions are removed first, so only the current state's set is shown.
            // State 1 gets a distance and an angle from the start point. State 2 gets an
            // auto-extrude dimension and a width measured from the first edge's line, offset along
            // that edge.
            RemoveSketchDimensions();
            if (CurrentState == 1)
            {
                Window.RootUIObject.Add(new SketchDimension(this, Window.RootUIObject)
                {
                    Geometry = new ShortestDistanceUIDimensionGeometry(StartVertex, CenterRectangle),
                });
                Window.RootUIObject.Add(new SketchAngleDimension(this, Window.RootUIObject, StartVertex, SketchDimensionHelper.DefaultReferenceAngle(this)));
                Window.RootUIObject.AdvanceFocus();
            }
            else if (CurrentState == 2)
            {
                Window.RootUIObject.Add(CreateAutoExtrudeDimension());
                var widthDim = new SketchReferenceCurveDimension(this, Window.RootUIObject, new Line(StartVertex, (Vertices[1] - StartVertex).Direction), CenterRectangle, (Vertices[1] - StartVertex).Direction);
                Window.RootUIObject.Add(widthDim);
                Window.RootUIObject.AdvanceFocus();
            }
        }

        protected override SketchDragContext ShowCreatedCurveDimensions(IList<ISketchCurve> createdCurves)
        {
            if (createdCurves.Count == 4)
            {
                // Offset dimensions are set up only when all four created curves are lines. Any
                // other result goes to the base.
                if (createdCurves.Where(c => c.TrimmedCurve.IsGeometry<ILine>()).Count() == 4)
                {
                    SketchDragContext draggedContext = new SketchDragContext(createdCurves, SectionPlane);
                    if (!CenterRectangle)
                    {
                        // Corner mode measures the side curve from the start point and the bottom
                        // curve from Vertices[1].
                        var sideCurve = createdCurves[1];
                        var bottomCurve = createdCurves[2];
                        SketchCurveOffsetDimension.SetupOffsetDimension(Window, sideCurve, StartVertex, draggedContext);
                        SketchCurveOffsetDimension.SetupOffsetDimension(Window, bottomCurve, Vertices[1], draggedContext);
                    }
                    else
                    {
                        var sideCurve = createdCurves[1];
                        var bottomCurve = createdCurves[0];
                        // In center mode, both offsets are measured from the start point of curve
                        // 3.
                        var pt = createdCurves[3].StartPoint;
                        SketchCurveOffsetDimension.SetupOffsetDimension(Window, sideCurve, pt, draggedContext);
                        SketchCurveOffsetDimension.SetupOffsetDimension(Window, bottomCurve, pt, draggedContext);
                    }
                    return draggedContext;
                }
            }
            return base.ShowCreatedCurveDimensions(createdCurves);
        }

        protected override ShiftDimensionModes ShiftDimensionMode
        {
            get
            {
                if (CurrentState == 2)
                    return ShiftDimensionModes.CoincidentOnly;
                else
                    return ShiftDimensionModes.All;
            }
        }

        protected override bool CreatesClosedCurves => true;

        protected override IEnumerable<ISketchCurve> PostProcessCreateForSketchCommands(bool complete, ICollection<ISketchCurve> finalCurves, IList<ITrimmedCurve> curves, ICollection<IEvaluation> mirrors)
        {
            // Grouping needs more than one curve. It is appended as its own command, and the group
            // is created under the first curve's parent.
            if (CreateRectangleAsGroup && finalCurves.Count > 1)
            {
                Session.Current.AppendCommand("Sketch Curve Group",
                    new Task(() => SketchCurveGroup.Create(finalCurves.GetFirstMember().Parent, Properties.Resources.RectangleSketchCurveGroup, SketchCurveGroupType.Rectangle, finalCurves))
                );
            }
            return base.PostProcessCreateForSketchCommands(complete, finalCurves, curves, mirrors);
        }

        /// <summary>
        /// Width dimension measured as the shortest distance to a reference curve, doubled when
        /// doubleDistance is set.
        /// </summary>
        protected class SketchReferenceCurveDimension : SketchDimension
		{
			private Geometry.Direction offsetDirection;

			public SketchReferenceCurveDimension(SketchHandler handler, UIObject parent, Geometry.ICurve curve, bool doubleDistance)
	: this(handler, parent, curve, doubleDistance, OblaLio.Geometry.Direction.Zero)
			{
			}

			public SketchReferenceCurveDimension(SketchHandler handler, UIObject parent, Geometry.ICurve curve, bool doubleDistance, Geometry.Direction offsetDirection)
	: base(handler, parent)
			{
				this.Geometry = new ShortestDistanceUIDimensionGeometry(curve, doubleDistance, true);
				this.offsetDirection = offsetDirection;
			}

			protected override void AlignExtensionLines(IGraphics graphics)
			{
				// If the start anchor line points against offsetDirection, its sign is flipped
				// before base alignment. A zero offsetDirection, as set by the four-argument
				// constructor, skips this check.
				if (!offsetDirection.IsZero && Accuracy.LengthIsNegative(Vector.Dot(StartAnchor.GetAnchorLine(graphics).Direction, offsetDirection)))
				{
					StartAnchor.AnchorLineSign = -StartAnchor.AnchorLineSign;
				}
				base.AlignExtensionLines(graphics);
			}
		}
    }
}
