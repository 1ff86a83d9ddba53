/*
 * Drives interactive polygon sketching: the user picks a centre (StartVertex) and then a second
 * point (EndVertex), and the handler turns these plus a side count and the internal/external
 * radius choice into a polygon. GetCurves builds the preview curve, and Create either runs a
 * generic sketch command (when other curves are split or removed, or an extrude mode is active) or
 * a dedicated CreatePolygonCommand. During the second pick, diameter, angle and side-count
 * dimensions are placed on screen, and the nested SidesDimension writes edits back into the
 * handler's side count. GetLeaderPoint is shared with the polygon modification dimension to place
 * dimension leaders on the polygon.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface.Snap;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.Numeric;
using System.Linq;

namespace OblaLio.UserInterface
{
    partial class PolygonHandler : SketchHandler
    {
        /// <summary>
        /// Extra snap provider built around this handler, appended to the base providers in
        /// SnapProviders.
        /// </summary>
        readonly CircleSnapRadiusProvider radiusProvider;
        /// <summary>
        /// Created only when the second pick starts (InitializeCreationDimensions). It is added
        /// straight to the root UI object rather than to CreationDimensions, so Cleanup and
        /// re-initialisation remove it by hand.
        /// </summary>
        SidesDimension sidesDimension;

        public PolygonHandler(IInteractionWindow interactionWindow)
            : base(interactionWindow, 2)
        {
            radiusProvider = new CircleSnapRadiusProvider(this);
        }

        /// <summary>
        /// Passed to both the preview geometry and the creation command, and also read by
        /// SketchCurvePolygonDimension when this handler is active, where false makes it scale
        /// radii by cos(π/n).
        /// </summary>
        bool useInternalRadius = true;
        public bool UseInternalRadius
        {
            get { return useInternalRadius; }
            set { useInternalRadius = value; }
        }

        /// <summary>
        /// Starts at 6 and changes only through SidesDimension, whose parser accepts whole numbers
        /// from 3 to 64.
        /// </summary>
        int polygonSides = 6;
        int PolygonSides
        {
            get { return polygonSides; }
            set { polygonSides = value; }
        }

        protected override bool AbortOnSectionChange
        {
            get
            {
                return true;
            }
        }

        public override ICollection<ISnapProvider> SnapProviders
        {
            // Combines the base snap providers with radiusProvider, so snapping during polygon
            // creation can also use the radius-based provider.
            get { return CompoundCollection<ISnapProvider>.Create(base.SnapProviders, new ISnapProvider[] { radiusProvider }); }
        }

        protected override string CreationCommandName
        {
            get { return Resources.SketchPolygonCommandName; }
        }

        protected override SketchCommandType CreationCommandType
        {
            get { return SketchCommandType.Polygon; }
        }

        protected override IList<ITrimmedCurve> GetCurves()
        {
            // No polygon can be defined until both the centre and the second point exist; an empty
            // list means nothing to preview or create.
            if (Vertices.Count < 2)
                return EmptyList<ITrimmedCurve>.Default;

            ITrimmedCurve curve = SketchHelper.GetPolygonCurve(StartVertex, EndVertex, useInternalRadius, Vertices.Count, PolygonSides, DirZ);
            if (curve == null)
                return EmptyList<ITrimmedCurve>.Default;

            return new[] { curve };
        }

        protected override IEnumerable<ISketchCurve> Create(bool complete)
        {
            ICollection<IEvaluation> delEvaluations;
            ICollection<ITrimmedCurve> newCrvs, delCrvs;
            // The pre-process step reports a hit and fills the lists of curves to add and delete
            // plus evaluations to delete; with no hit or no preview curve nothing is created.
            var hit = PreProcessCreateForSketchCommands(out newCrvs, out delCrvs, out delEvaluations);
            var crvs = GetCurves();
            if ((hit == null) || (crvs.IsEmpty()))
                return EmptyCollection<ISketchCurve>.Default;

            ICollection<ISketchCurve> curves = new System.Collections.ObjectModel.Collection<ISketchCurve>();

            // The generic sketch-command path is taken when creation affects other curves or an
            // extrude mode (Auto or SheetMetal) needs the full command pipeline; otherwise the
            // plain polygon command is enough.
            if (newCrvs.Count > 0 || delCrvs.Count > 0 || ExtrudeMode==SketchExtrudeMode.Auto || ExtrudeMode == SketchExtrudeMode.SheetMetal)
            {
                var command = Create(hit, newCrvs, delCrvs);
                // A completed creation is executed in stages with an undo action, wrapped so the
                // curves become construction curves when IsConstruction is set; an incomplete
                // (preview) creation is only applied.
                if (complete)
                {
                    var undoAction = GetUndoAction();
                    if (IsConstruction)
                        Session.Current.ExecuteCommandInStages(new SetSketchCurveConstructionCommand(command), undoAction);
                    else
                        Session.Current.ExecuteCommandInStages(command, undoAction);
                }
                else
                {
                    Session.Current.ApplyCommand(command);
                }
                curves = command.ChangedOrCreatedCurves;
            }
            else
            {
                // Create a real polygon here
                var command = new CreatePolygonCommand(Window.RootContext, CurrentContext, StartVertex, EndVertex, useInternalRadius, Vertices.Count, PolygonSides, DirZ);
                // This path executes the polygon command whether or not complete is set.
                Session.Current.ExecuteCommand(command);
                curves = command.CreatedOrModifiedCurves;
            }

            // Both paths hand the created or changed curves, the preview curves and the
            // evaluations to delete to the shared post-processing step.
            return PostProcessCreateForSketchCommands(complete, curves, crvs, delEvaluations);
        }

        protected override Point3D ProcessPoint(Point3D cursorPoint, out bool isValidPickpoint)
        {
            // The base call's return value is not used, and in state 1 its validity result is
            // replaced, so the cursor point is returned unchanged.
            base.ProcessPoint(cursorPoint, out isValidPickpoint);
            if (CurrentState == 1)
            {
                // Make sure we don't pick the same point we started with (avoid zero-length curves)
                isValidPickpoint = cursorPoint != StartVertex;
            }
            return cursorPoint;
        }

        /// <summary>
        /// Samples the polygon at parameters spaced 2π/NumSides apart and returns the sample
        /// closest in angle to the curve's interval; ties go to the sample nearest planePoint. If
        /// the loop accepts nothing, planePoint itself is returned.
        /// </summary>
        public static Point3D GetLeaderPoint(Interval interval, Point3D planePoint, IPolygon polygon, bool internalRadius)
        {
            Point3D target = planePoint;
            double angleStep = 2 * Math.PI / polygon.NumSides;
            // With six sides the step is π/3 ≈ 1.047, so samples run 0, 1.047, 2.094 … without the
            // internal radius, or π/6 ≈ 0.524, 1.571 … with it, half a step later.
            double angle = internalRadius ? angleStep / 2 : 0;
            double? candidateMinimumDistance = null;
            double? candidateAngleDifference = null;
            while (angle < 2 * Math.PI)
            {
                // Next point candidate...
                Point3D candidate = polygon.Evaluate(angle).Point;
                // Compute distance to plane point...
                double distance = (candidate - planePoint).Magnitude;
                // Compute angular distance...
                double distAng;
                // The angle is first clamped so it is not below the interval start; if it then
                // lies inside the interval its angular distance is zero.
                if (interval.Contains(AngleHelper.ClampMin(angle, interval.Start)))
                {
                    distAng = 0;
                }
                else
                {
                    // Outside the interval the distance to each end is measured after bringing the
                    // angle near that end, so angles that wrap around 2π compare correctly.
                    double startOffset = Math.Abs(AngleHelper.ClampAround(angle, interval.Start) - interval.Start);
                    double endOffset = Math.Abs(AngleHelper.ClampAround(angle, interval.End) - interval.End);
                    // The smaller of the two end offsets wins; when they are equal within angular
                    // accuracy the start offset is used.
                    if (Accuracy.AngleIsPositive(startOffset - endOffset))
                    {
                        distAng = endOffset;
                    }
                    else
                    {
                        distAng = startOffset;
                    }
                }
                // Accept if closer to interval, or closer to plane point in case they're both on the interval...
                if (candidateAngleDifference == null ||
                    Accuracy.AngleIsNegative(distAng - candidateAngleDifference.Value) ||
                    (Accuracy.EqualAngles(distAng, candidateAngleDifference.Value) &&
                     (candidateMinimumDistance == null || Accuracy.LengthIsNegative(distance - candidateMinimumDistance.Value))))
                {
                    // The first sample is always accepted because candidateAngleDifference starts
                    // null; later samples replace it only when strictly closer in angle, or equal
                    // in angle and strictly closer in length.
                    target = candidate;
                    candidateMinimumDistance = distance;
                    candidateAngleDifference = distAng;
                }
                // Next...
                angle += angleStep;
            }
            return target;
        }
        
        protected override Point3D? SnapAnchorPoint
        {
            get
            {
                // Snapping is anchored at the centre only while the second point is being picked.
                return CurrentState == 1 ? StartVertex : (Point3D?)null;
            }
        }

        protected override void Cleanup()
        {
            // The sides dimension is not among the sketch dimensions, so it is removed separately
            // before selection and mouse state are reset and the base cleanup runs.
            RemoveSketchDimensions();
            Window.RootUIObject.Remove(sidesDimension);
            CurrentContext.ClearSelection();
            mouseOperation = MouseOperation.None;
            base.Cleanup();
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            Color color = PresentationHelper.GetLayerColor(CurrentContext);
            // The second vertex is drawn as a small sprite in the current layer's colour before
            // the base rendering.
            if (Vertices.Count == 2)
            {
                SnapAnnotation.RenderSprite(render, "OblaLio.Resources.BallSmallColored.png", Vertices[1], Vector.Zero, color);
            }

            return base.Render(render, pixelSize, highLight);
        }

        protected override void InitializeCreationDimensions()
        {
            // Old dimensions are removed first so repeated initialisation does not stack
            // duplicates on screen.
            RemoveSketchDimensions();
            Window.RootUIObject.Remove(sidesDimension);
            UIDimension UIDimension;
            if (CurrentState == 1)
            {
                // In state 1 the handler adds an auto-extrude dimension, a diameter dimension
                // measured from the centre, an angle dimension and the side-count dimension, then
                // moves keyboard focus into them.
                AutoExtrudeDimensions.Add(CreateAutoExtrudeDimension());
                UIDimension = new SketchDimension(this, Window.RootUIObject, DiameterValueInfo.Instance, true)
                {
                    Geometry = new ShortestDistanceUIDimensionGeometry(StartVertex),
                };
                CreationDimensions.Add(UIDimension);
                UIDimension = new SketchAngleDimension(this, Window.RootUIObject, StartVertex, SketchDimensionHelper.DefaultReferenceAngle(this), false);
                CreationDimensions.Add(UIDimension);
                this.sidesDimension = new SidesDimension(this);
                Window.RootUIObject.Add(sidesDimension);
                Window.RootUIObject.AdvanceFocus();
            }
        }

        protected override ShiftDimensionModes ShiftDimensionMode
        {
            get
            {
                // Before the first pick every shift mode is allowed; afterwards a focused
                // distance-style dimension (diameter or side count) disables shifting, and
                // anything else allows coincident shifting only.
                if (CurrentState == 0)
                    return ShiftDimensionModes.All;

                if (Window.RootUIObject.FocusedObject != null)
                {
                    UIDimension a2 = Window.RootUIObject.FocusedObject.Parent as UIDimension;
                    if (a2 != null)
                    {
                        if (a2.Geometry is ShortestDistanceUIDimensionGeometry)
                        {
                            return ShiftDimensionModes.None;
                        }
                    }
                }

                return ShiftDimensionModes.CoincidentOnly;
            }
        }

        protected override bool CreatesClosedCurves
        {
            get { return true; }
        }

        partial class SidesDimension : UIDimension
        {
            readonly PolygonHandler handler;

            /// <summary>
            /// The side count, measured from the polygon's centre (its start vertex) and shown at
            /// the end vertex.
            /// </summary>
            public SidesDimension(PolygonHandler handler)
                : base(handler.Window.RootUIObject, new ShortestDistanceUIDimensionGeometry(handler.StartVertex), new PolygonSidesCountValueInfo())
            {
                // Kept so the dimension can read the side count, state and end vertex live from
                // the handler.
                this.handler = handler;
                // Edits entered in the dimension box reach the handler through this event; Dispose
                // unsubscribes it.
                SetValue += DimensionSetValue;
            }

            /// <summary>
            /// Three times the usual offset keeps this label clear of the diameter dimension that
            /// shares the same centre-based geometry.
            /// </summary>
            public override double PixelLineOffset { get { return 3.0 * base.PixelLineOffset; } }
            /// <summary>
            /// Only editable while the second point is being picked.
            /// </summary>
            protected override bool IsEnabledUIDimension { get { return handler.CurrentState == 1; } }
            /// <summary>
            /// The displayed value always comes from the handler, so the dimension needs no state
            /// of its own.
            /// </summary>
            public override double Value { get { return handler.PolygonSides; } }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                    SetValue -= DimensionSetValue;
                base.Dispose(disposing);
            }

            void DimensionSetValue(object sender, DimensionChangedEventArgs e)
            {
                // The parsed value is a whole number, so the cast keeps it; e.g. an entry of "8"
                // sets eight sides.
                handler.PolygonSides = (int)e.NewValue;
            }

            public override Point3D TargetPoint
            {
                // The label always sits at the current end vertex; the setter only forwards to the
                // base and does not change what the getter returns.
                get { return handler.EndVertex; }
                set { base.TargetPoint = value; }
            }

            class PolygonSidesCountValueInfo : CountValueInfo
            {
                public override string ShortName { get { return Resources.PolygonNumberOfSides; } }

                public override string Format(double value, IUnits units)
                {
                    return value.ToString();
                }

                public override bool TryParse(string valueString, IUnits units, out double value)
                {
                    // Parsing sets value before the range test, so an entry such as "70" returns
                    // false with value 70.
                    value = 0;
                    try
                    {
                        value = int.Parse(valueString);
                        // Only counts from 3 to 64 inclusive are accepted.
                        if (value <= 64 && value >= 3)
                            return true;
                        return false;
                    }
                    catch (System.FormatException)
                    {
                        // Text that is not a plain integer is retried on the part after a single
                        // colon, so "Sides:8" yields 8; text with no colon or more than one is
                        // rejected.
                        string[] splitStr = valueString.Split(':');
                        if (splitStr.Length == 2 && TryParse(splitStr[1], units, out value))
                            return true;
                        return false;
                    }
                    catch 
                    {
                        // Any other parse error, such as a number too large for an int, simply
                        // rejects the input.
                        return false;
                    }
                }
            }
        }
    }
}
