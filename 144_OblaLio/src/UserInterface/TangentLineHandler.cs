/*
 * Draws a sketch line that starts tangent to a picked curve and may end tangent to a second one.
 * The first click must land on a curve. After that, each cursor move recomputes the start vertex
 * as the point where a line from the cursor touches that curve, using the shared ticket field. If
 * the cursor rests over another suitable curve, both ends are solved at once. A nested length
 * dimension reuses the same ticket to measure from the tangent point to the end. Create either
 * sends a general sketch modification command or a dedicated tangent-line command, depending on
 * projection and extrude mode.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Sketch;
using OblaLio.Tools;
using OblaLio.UserInterface;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Interactive handler with two vertices, where vertex 0 is the tangent point on the first
    /// curve and vertex 1 is the free or second-curve end.
    /// </summary>
    internal class TangentLineHandler : SketchHandler
    {
        /// <summary>
        /// Set by ProcessPoint when the start vertex was moved onto a tangent solution; Render uses
        /// it to draw the start tangent marker.
        /// </summary>
        private bool startIsTangent;
        /// <summary>
        /// Set only when a line tangent to both curves was found; it also turns off the length
        /// dimension.
        /// </summary>
        private bool endIsTangent;
        /// <summary>
        /// Length input for the line being drawn, measured from the tangent point on the first
        /// curve to the end point.
        /// </summary>
        private class SketchTangentLineLengthDimension : SketchDimension
        {
            public new TangentLineHandler Handler
            {
                get
                {
                    return (TangentLineHandler)base.Handler;
                }
            }

            public SketchTangentLineLengthDimension(TangentLineHandler handler)
                : base(handler, handler.Window.RootUIObject)
            {
                base.Geometry = new SketchTangentLineLengthDimensionGeometry(handler);
            }

            /// <summary>
            /// When the end is also tangent, the end point comes from the two-curve solution, so
            /// typing a length is switched off.
            /// </summary>
            protected override bool IsEnabledUIDimension
            {
                get
                {
                    return base.IsEnabledUIDimension && !Handler.EndIsTangent;
                }
            }
            /// <summary>
            /// Dimension geometry that maps a target end point to its tangent start point; it reads
            /// and updates the handler's shared ticket.
            /// </summary>
            private class SketchTangentLineLengthDimensionGeometry : IUIDimensionGeometry
            {
                private readonly TangentLineHandler handler;

                public SketchTangentLineLengthDimensionGeometry(TangentLineHandler handler)
                {
                    this.handler = handler;
                }

                /// <summary>
                /// Fails when no first curve is associated. When the target is the current end
                /// vertex, it returns the start vertex already solved by ProcessPoint. For any
                /// other target it solves the tangency anew, seeding the ticket first if its
                /// TangentDirection is 0, as after Cleanup. This overwrites handler.ticket, so it
                /// affects later ProcessPoint calls.
                /// </summary>
                private bool TryGetTangentPoint(Point3D targetPoint, out Point3D tangentPoint)
                {
                    ParamPoint associatedParamPoint = handler.GetAssociatedParamPoint(0);
                    if (associatedParamPoint == null)
                    {
                        return TryGetHelper.Failed(out tangentPoint);
                    }
                    if (handler.EndVertex == targetPoint)
                    {
                        tangentPoint = handler.StartVertex;
                        return true;
                    }
                    if (handler.ticket.TangentDirection == 0)
                    {
                        handler.ticket = new TangencyHelper.TangentTicket(associatedParamPoint, targetPoint);
                    }
                    if (TangencyHelper.GetTangentPosition(targetPoint, ref handler.ticket))
                    {
                        tangentPoint = handler.ticket.ResultPoint;
                        return true;
                    }
                    return TryGetHelper.Failed(out tangentPoint);
                }

                /// <summary>
                /// Returns the single end point that lies at distance value from the tangent point,
                /// in the direction of the current end vertex. For example, tangent point (0,0,0),
                /// end (3,4,0) and value 10 give (6,8,0). It returns an empty set when no tangent
                /// point exists.
                /// </summary>
                public ICollection<IHasGeometry> GetSolutionSet(IPlane sketchPlane, double value)
                {
                    Point3D item;
                    if (!TryGetTangentPoint(handler.EndVertex, out item))
                    {
                        return EmptyCollection<IHasGeometry>.Default;
                    }
                    return CollectionHelper.Create<IHasGeometry>(new PointGeometryCurve(item + value * (handler.EndVertex - item).Direction));
                }

                /// <summary>
                /// On failure the evaluation is flagged invalid and carries whatever tangentPoint
                /// the failed lookup produced. When target and tangent point coincide, the
                /// direction between them is zero, so the curve's own tangent at the solved
                /// parameter is used instead.
                /// </summary>
                public IUIDimensionGeometryEvaluation Evaluate(Point3D targetPoint)
                {
                    Point3D tangentPoint;
                    if (!TryGetTangentPoint(targetPoint, out tangentPoint))
                    {
                        return new Evaluation(targetPoint, tangentPoint, true, Direction.Zero);
                    }
                    Direction tangent;
                    if (targetPoint == tangentPoint)
                    {
                        tangent = handler.ticket.curve.Evaluate(handler.ticket.ResultParam).Tangent;
                    }
                    else
                    {
                        tangent = (targetPoint - tangentPoint).Direction;
                    }
                    return new Evaluation(targetPoint, tangentPoint, false, tangent);
                }

                /// <summary>
                /// A target is valid only if a tangent point exists and differs from the target, so
                /// zero-length lines are rejected.
                /// </summary>
                public bool IsValidFor(Point3D targetPoint)
                {
                    Point3D item;
                    return TryGetTangentPoint(targetPoint, out item) && item != targetPoint;
                }

                public bool EqualValues(double a, double b)
                {
                    return Accuracy.EqualLengths(a, b);
                }

                public ValueInfo ValueInfo
                {
                    get
                    {
                        return LengthValueInfo.Instance;
                    }
                }

                /// <summary>
                /// Two such geometries coincide only when they belong to the same handler instance.
                /// </summary>
                public bool CoincidentWith(IUIDimensionGeometry other)
                {
                    SketchTangentLineLengthDimensionGeometry sketchTangentLineLengthDimensionGeometry = other as SketchTangentLineLengthDimensionGeometry;
                    return sketchTangentLineLengthDimensionGeometry != null && sketchTangentLineLengthDimensionGeometry.handler == handler;
                }
                /// <summary>
                /// Snapshot of one evaluation. When invalid, Value is NaN, the anchor lines and
                /// plane are null, and StartPoint falls back to the target.
                /// </summary>
                private class Evaluation : IUIDimensionGeometryEvaluation
                {
                    private readonly Point3D targetPoint;

                    private readonly Point3D tangentPoint;

                    private readonly bool invalid;

                    private readonly Direction tangent;

                    public Evaluation(Point3D targetPoint, Point3D tangentPoint, bool invalid, Direction tangent)
                    {
                        this.targetPoint = targetPoint;
                        this.tangentPoint = tangentPoint;
                        this.invalid = invalid;
                        this.tangent = tangent;
                    }

                    public double Value
                    {
                        get
                        {
                            if (invalid)
                            {
                                return double.NaN;
                            }
                            return (targetPoint - tangentPoint).Magnitude;
                        }
                    }

                    public ILine GetEndAnchorLine(Direction dirZ)
                    {
                        if (invalid)
                        {
                            return null;
                        }
                        // Anchor lines run perpendicular to the line direction within the plane
                        // whose normal is dirZ, here through the end point.
                        return new Line(targetPoint, Vector.Cross(tangent, dirZ).Direction);
                    }

                    public ILine GetStartAnchorLine(Direction dirZ)
                    {
                        if (invalid)
                        {
                            return null;
                        }
                        // The same perpendicular anchor, placed through the tangent point on the
                        // curve.
                        return new Line(tangentPoint, Vector.Cross(tangent, dirZ).Direction);
                    }

                    public Point3D StartPoint
                    {
                        get
                        {
                            if (invalid)
                            {
                                return targetPoint;
                            }
                            return tangentPoint;
                        }
                    }

                    public Point3D? BasePoint
                    {
                        get
                        {
                            return null;
                        }
                    }

                    public Point3D TargePoint
                    {
                        get
                        {
                            return targetPoint;
                        }
                    }

                    public IPlane GetPlane(Direction preferredDirZ)
                    {
                        if (invalid)
                        {
                            return null;
                        }
                        // Dimension plane spans the tangent point, the target and the preferred
                        // normal.
                        return UIDimensionHelper.GetPlaneFromTwoPointsAndDirZ(tangentPoint, targetPoint, preferredDirZ);
                    }

                    public ITrimmedCurve GetBaseCurve(double modelSpaceOffset, IPlane dimensionPlane, ILine startAnchorLine, ILine endAnchorLine)
                    {
                        // Base curve is built only from the two anchor lines and the offset; the
                        // dimension plane argument is not used.
                        return UIDimensionHelper.GetOffsetCurveLinear(modelSpaceOffset, startAnchorLine, endAnchorLine);
                    }
                }
            }
        }
        /// <summary>
        /// Iterative tangency state shared with the length dimension geometry. A TangentDirection
        /// of 0 marks it as unseeded, and it is reset to default on failure and in Cleanup.
        /// </summary>
        public TangencyHelper.TangentTicket ticket;
        /// <summary>
        /// Extra snap provider joined to the base providers in SnapProviders.
        /// </summary>
        private readonly TangentLineSnapToParallelProvider snapProvider;
        public bool EndIsTangent
        {
            get { return endIsTangent; }
        }
        /// <summary>
        /// Base is told the handler uses two vertices, start and end.
        /// </summary>
        public TangentLineHandler(IInteractionWindow window)
            : base(window, 2)
        {
            snapProvider = new TangentLineSnapToParallelProvider(this);
        }

        /// <summary>
        /// Reported under the ordinary sketch line command name and type.
        /// </summary>
        protected override string CreationCommandName
        {
            get
            {
                return Properties.Resources.SketchLineCommandName;
            }
        }

        protected override SketchCommandType CreationCommandType
        {
            get
            {
                return SketchCommandType.Line;
            }
        }

        /// <summary>
        /// Preview curve exists only with two distinct vertices. It is lengthened past the end
        /// vertex by Accuracy.DoubleAccuracy, so vertices 5 apart give a segment of length 5 plus
        /// that accuracy.
        /// </summary>
        protected override IList<ITrimmedCurve> GetCurves()
        {
            if (Vertices.Count == 2 && StartVertex != EndVertex)
            {
                Vector vec = EndVertex - StartVertex;
                return new ITrimmedCurve[] { new LineSegment(StartVertex, StartVertex + vec.Direction * (vec.Magnitude + Accuracy.DoubleAccuracy)) };
            }
            return EmptyList<ITrimmedCurve>.Default;
        }

        /// <summary>
        /// Nothing is created when preprocessing returns no table or GetCurves is empty. A general
        /// modification command is used when curves or edges are to be projected, or when extrude
        /// mode is Auto or SheetMetal. Otherwise a dedicated tangent-line command receives the
        /// associated curves.
        /// </summary>
        protected override IEnumerable<ISketchCurve> Create(bool complete)
        {
            ICollection<IEvaluation> relations;
            ICollection<ITrimmedCurve> projectToCurves;
            ICollection<ITrimmedCurve> projectToEdge;
            ModifiedCurveTable sketch = new ModifiedCurveTable();
            sketch = PreProcessCreateForSketchCommands(out projectToCurves, out projectToEdge, out relations);
            IList<ITrimmedCurve> curves = GetCurves();
            if (sketch == null || CollectionHelper.IsEmpty<ITrimmedCurve>(curves))
            {
                return EmptyCollection<ISketchCurve>.Default;
            }
            ICollection<ISketchCurve> curves2 = new System.Collections.ObjectModel.Collection<ISketchCurve>();
            // On this path a complete creation runs in undoable stages, wrapped to mark curves as
            // construction when needed. An incomplete one is only applied, as a preview.
            if (projectToCurves.Count > 0 || projectToEdge.Count > 0 || base.ExtrudeMode == SketchExtrudeMode.Auto ||
                base.ExtrudeMode == SketchExtrudeMode.SheetMetal)
            {
                SketchCurveModificationCommand sketchCurveModificationCommand = Create(sketch, projectToCurves, projectToEdge, null);
                if (complete)
                {
                    GetValue<bool> undoAction = null;
                    undoAction = GetUndoAction();
                    if (IsConstruction)
                    {
                        Session.Current.ExecuteCommandInStages(new SetSketchCurveConstructionCommand(sketchCurveModificationCommand), undoAction);
                    }
                    else
                    {
                        Session.Current.ExecuteCommandInStages(sketchCurveModificationCommand, undoAction);
                    }
                }
                else
                {
                    Session.Current.ApplyCommand(sketchCurveModificationCommand);
                }
                curves2 = sketchCurveModificationCommand.ChangedOrCreatedCurves;
            }
            else
            {
                // Associated curves are keyed by vertex index; a missing key leaves that end
                // without a tangency reference, passed as null.
                IEvaluation startCurve = null;
                Pair<IEvaluation, ParamPoint> pair;
                if (AssociatedCurves.TryGetValue(0, out pair))
                {
                    startCurve = pair.First;
                }
                IEvaluation endCurve = null;
                Pair<IEvaluation, ParamPoint> pair2;
                if (AssociatedCurves.TryGetValue(1, out pair2))
                {
                    endCurve = pair2.First;
                }
                CreateTangentLineCommand cmd = new CreateTangentLineCommand(((IHasRootContext)Window).RootContext, CurrentContext, startCurve, endCurve, this.StartVertex, this.EndVertex);
                // This command is executed whether or not complete is set.
                Session.Current.ExecuteCommand(cmd);
                curves2 = cmd.CreatedOrModifiedCurves;
            }
            return PostProcessCreateForSketchCommands(complete, curves2, curves, relations);
        }

        /// <summary>
        /// Polygons, lines and point curves can never host a tangent. For the second pick, splines
        /// are always accepted. Other curves need a first curve to exist and must not share its
        /// form, so the same circle cannot be picked twice.
        /// </summary>
        protected override bool IsCurveValid(ParamPoint point)
        {
            ITrimmedCurve trimmedCurveOwner = point.TrimmedCurveOwner;
            if (trimmedCurveOwner.IsGeometry<IPolygon>() || trimmedCurveOwner.IsGeometry<ILine>() ||
                trimmedCurveOwner.IsGeometry<IPointCurve>())
            {
                return false;
            }
            if (CurrentState == 1)
            {
                if (trimmedCurveOwner.IsGeometry<ISpline>())
                {
                    return true;
                }
                ParamPoint associatedParamPoint = GetAssociatedParamPoint(0);
                if (associatedParamPoint == null)
                {
                    return false;
                }
                return !GeometryComparisonHelper.CoincidentForms(associatedParamPoint.TrimmedCurveOwner, trimmedCurveOwner);
            }
            return true;
        }

        /// <summary>
        /// Only the first pick has to land on a curve; the end may be a free point.
        /// </summary>
        protected override bool MustHaveCurve
        {
            get
            {
                if (CurrentState == 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Holding Alt while placing the end blocks association with a second curve, which keeps
        /// the end free rather than doubly tangent.
        /// </summary>
        protected override bool TryGetAssociatedCurve(Point3D vertex, Pair<IEvaluation, ParamPoint> currentPair, out Pair<IEvaluation, ParamPoint> resultPair)
        {
            if (CurrentState == 1 && ModifierKeyHelper.IsPressed(Keys.Alt))
            {
                return TryGetHelper.Failed(out resultPair);
            }
            return base.TryGetAssociatedCurve(vertex, currentPair, out resultPair);
        }

        /// <summary>
        /// If the base gives no forcing plane while the end is being placed, the plane of the first
        /// curve is used when that curve is planar, so the cursor ray is projected into it.
        /// </summary>
        protected override IPlane TryConvertCursorRayForcePlane
        {
            get
            {
                IPlane tryConvertCursorRayForcePlane = base.TryConvertCursorRayForcePlane;
                Pair<IEvaluation, ParamPoint> pair;
                if (tryConvertCursorRayForcePlane == null && CurrentState == 1 && AssociatedCurves.TryGetValue(0, out pair))
                {
                    TrimmedCurve.IsPlanarTrimmedCurve(pair.Second.TrimmedCurveOwner, out tryConvertCursorRayForcePlane);
                }
                return tryConvertCursorRayForcePlane;
            }
        }

        /// <summary>
        /// In state 1 the base call is kept only for its isValidPickpoint output; its returned
        /// point is discarded. The curve under the cursor is looked up for a possible two-curve
        /// solution, and the tangent flags are cleared before they are recomputed.
        /// </summary>
        protected override Point3D ProcessPoint(Point3D cursorPoint, out bool isValidPickpoint)
        {
            if (CurrentState == 0)
            {
                return base.ProcessPoint(cursorPoint, out isValidPickpoint);
            }
            base.ProcessPoint(cursorPoint, out isValidPickpoint);
            Pair<IEvaluation, ParamPoint> pair;
            TryGetAssociatedCurve(cursorPoint, default(Pair<IEvaluation, ParamPoint>), out pair);
            startIsTangent = false;
            endIsTangent = false;
            Pair<IEvaluation, ParamPoint> pair2;
            AssociatedCurves.TryGetValue(0, out pair2);
            ParamPoint second = pair2.Second;
            if (second != null)
            {
                // Re-projects the start vertex onto the first curve so the tangency starts from
                // the current start position rather than the original pick.
                second = FilletHelper.GetCurveParamPoint(second.TrimmedCurveOwner, StartVertex);
                if (ticket.TangentDirection == 0)
                {
                    // A ticket is not seeded when the cursor is on the curve point or lies on the
                    // normal there (offset perpendicular to the tangent); the raw cursor is
                    // returned and the start stays where it is.
                    if (Accuracy.LengthIsZero((second.Point - cursorPoint).Magnitude) || Accuracy.LengthIsZero(Vector.Dot(second.Tangent, (second.Point - cursorPoint))))
                    {
                        return cursorPoint;
                    }
                    ticket = new TangencyHelper.TangentTicket(second, cursorPoint);
                }
                // A successful solve moves vertex 0 to the tangent point. A failure clears the
                // ticket so the next move reseeds it, and marks the pick invalid.
                if (TangencyHelper.GetTangentPosition(cursorPoint, ref ticket))
                {
                    SetPoint(0, ticket.ResultPoint, null);
                    startIsTangent = true;
                }
                else
                {
                    ticket = default(TangencyHelper.TangentTicket);
                    isValidPickpoint = false;
                    return cursorPoint;
                }
            }
            // With a curve under the cursor, both curves are solved together from fresh tickets.
            // Success moves the start and snaps the end to the second tangent point; failure keeps
            // the single-tangent start.
            if (pair.Second != null && second != null)
            {
                second = FilletHelper.GetCurveParamPoint(second.TrimmedCurveOwner, StartVertex);
                TangencyHelper.TangentTicket first = new TangencyHelper.TangentTicket(second, StartVertex);
                var tangentTicket2 = new TangencyHelper.TangentTicket(pair.Second);
                if (TangencyHelper.GetTangentPosition(ref first, ref tangentTicket2))
                {
                    startIsTangent = true;
                    endIsTangent = true;
                    SetPoint(0, first.ResultPoint, null);
                    cursorPoint = tangentTicket2.ResultPoint;
                }
                else
                    endIsTangent = false;
            }
            return cursorPoint;
        }

        /// <summary>
        /// Clears the tangency flags and ticket so the next line starts unseeded.
        /// </summary>
        protected override void Cleanup()
        {
            base.mouseOperation = MouseOperation.None;
            startIsTangent = false;
            endIsTangent = false;
            ticket = default(TangencyHelper.TangentTicket);
            base.Cleanup();
        }

        /// <summary>
        /// While no mouse operation is active, only the tangent marker at the first picked point is
        /// drawn. Otherwise, if the base draws nothing, a small ball in the layer colour marks the
        /// start. Tangent markers use the curve tangent at the projected vertex and are skipped
        /// when that tangent is zero. It always returns true.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            ParamPoint paramPoint = GetAssociatedParamPoint(0);
            bool result;
            if (this.MouseOperation == MouseOperation.None)
            {
                if (paramPoint != null)
                {
                    IndicatorHelper.DrawVertexTangentIndicator(render, paramPoint.Point, paramPoint.Tangent);
                }
                result = true;
            }
            else
            {
                if (!base.Render(render, pixelSize, highLight))
                {
                    System.Drawing.Color layerColor = PresentationHelper.GetLayerColor(CurrentContext);
                    SnapAnnotation.RenderSprite(render, "OblaLio.Resources.BallSmallColored.png", StartVertex, Vector.Zero, layerColor);
                }
                if (startIsTangent && paramPoint != null)
                {
                    Direction tangent = paramPoint.TrimmedCurveOwner.ProjectPoint(StartVertex).Tangent;
                    if (!tangent.IsZero)
                    {
                        IndicatorHelper.DrawVertexTangentIndicator(render, StartVertex, tangent);
                    }
                }
                ParamPoint paramPoint2 = GetAssociatedParamPoint(1);
                if (endIsTangent && paramPoint2 != null)
                {
                    Direction tangent2 = paramPoint2.TrimmedCurveOwner.ProjectPoint(Vertices[1]).Tangent;
                    if (!tangent2.IsZero)
                    {
                        IndicatorHelper.DrawVertexTangentIndicator(render, Vertices[1], tangent2);
                    }
                }
                result = true;
            }
            return result;
        }

        /// <summary>
        /// The length dimension and the auto-extrude dimension are added only while placing the
        /// end, and only if a first curve is associated; focus then moves to them.
        /// </summary>
        protected override void InitializeCreationDimensions()
        {
            RemoveSketchDimensions();
            if (CurrentState == 1)
            {
                if (GetAssociatedParamPoint(0) == null)
                {
                    return;
                }
                AutoExtrudeDimensions.Add(CreateAutoExtrudeDimension());
                CreationDimensions.Add(new SketchTangentLineLengthDimension(this));
                Window.RootUIObject.AdvanceFocus();
            }
        }

        /// <summary>
        /// Returns null without a section plane. For anything other than one created curve, the
        /// base runs and null is returned. When the single creation dimension was the tangent
        /// length, the drag context includes the new line and the parent sketch curves of every
        /// associated curve that is not deleted, and vertex dimensions are shown at the line's end
        /// point.
        /// </summary>
        protected override SketchDragContext ShowCreatedCurveDimensions(IList<ISketchCurve> createdCurves)
        {
            if (SectionPlane == null)
            {
                return null;
            }
            if (createdCurves.Count != 1)
            {
                base.ShowCreatedCurveDimensions(createdCurves);
                return null;
            }
            UIDimension sketchDimension;
            if (CollectionHelper.TryGetSingleMember(CreationDimensions, out sketchDimension) && sketchDimension is SketchTangentLineLengthDimension)
            {
                ISketchCurve sketchCurve = createdCurves[0];
                List<ISketchCurve> list = new List<ISketchCurve>(createdCurves);
                foreach (KeyValuePair<int, Pair<IEvaluation, ParamPoint>> current in AssociatedCurves)
                {
                    if (!current.Value.First.IsDeleted)
                    {
                        ISketchCurve parentOrSelf = current.Value.First.GetParentOrSelf<ISketchCurve>();
                        if (parentOrSelf != null)
                        {
                            list.Add(parentOrSelf);
                        }
                    }
                }
                SketchDragContext sketchDragContext = new SketchDragContext(list, SectionPlane);
                ICurvePoint curvePoint = sketchCurve.GetCurvePoint(sketchCurve.EndPoint);
                if (curvePoint != null)
                {
                    SketchVertexDimension.GetSketchVertexDimensions(Window, curvePoint, sketchDragContext);
                }
                return sketchDragContext;
            }
            return base.ShowCreatedCurveDimensions(createdCurves);
        }

        /// <summary>
        /// Combines the base providers with this handler's parallel snap provider each time it is
        /// read.
        /// </summary>
        public override ICollection<ISnapProvider> SnapProviders
        {
            get
            {
                return CompoundCollection<ISnapProvider>.Create(base.SnapProviders, new ISnapProvider[] { snapProvider });
            }
        }
    }
}
