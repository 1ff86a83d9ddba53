/*
 * Builds and maintains the on-screen dimensions that place one sketch vertex, and turns edits of
 * those dimensions into one command that moves the vertex. GetSketchVertexDimensions picks a
 * scheme for the vertex: polar from the far end of a line, an angle plus diameter about an arc's
 * center, or Cartesian from a nearby coordinate system. The SetupCartesianDimensions and
 * SetupPolarDimensions overloads switch the live set between schemes. Each dimension keeps its
 * curve point and drag context, follows session updates to keep its base point on the anchor, and
 * on a value change sends the values of every non-informational sibling dimension to
 * SetCurvePointDimensionCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Drawing;
using OblaLio.Numeric;
using OblaLio.Sketch;
using Direction = OblaLio.Geometry.Direction;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Constrains a Vertex in Sketching.
    /// </summary>
    internal partial class SketchVertexDimension : UIDimension
    {
        /// <summary>
        /// The vertex this dimension places; it is cleared on dispose, and once it is null or
        /// deleted the dimension counts as disabled.
        /// </summary>
        ICurvePoint curvePoint;
        /// <summary>
        /// Gives the sketch plane, the vertex's coincident connections and a cache that is cleared
        /// after each edit; DimensionSchemeSetup reuses it when the scheme is rebuilt.
        /// </summary>
        SketchDragContext dragContext;

        /// <summary>
        /// A dimension of the vertex at curvePoint; it follows the session's updates and edits move
        /// the vertex, solving the other dimensions on the same parent with it.
        /// </summary>
        public SketchVertexDimension(UIObject parent, ICurvePoint curvePoint, bool noOffset, IUIDimensionGeometry geometry, SketchDragContext dragContext)
            : base(parent, noOffset, geometry)
        {
            this.curvePoint = curvePoint;
            this.dragContext = dragContext;
            // Makes OnSessionUpdated run after each session update, so the base point keeps up
            // with a moving anchor.
            Session.Current.HandleUpdated(this, OnSessionUpdated);
            // Routes every value edit to dimensionSetValue, which builds and runs the move
            // command.
            SetValue += dimensionSetValue;
        }

        /// <summary>
        /// Same as the main constructor, but shows the value through the given ValueInfo instead of
        /// the geometry's own; the arc scheme passes the diameter info here.
        /// </summary>
        public SketchVertexDimension(UIObject parent, ICurvePoint curvePoint, ValueInfo specialValueInfo, bool noOffset, IUIDimensionGeometry geometry, SketchDragContext dragContext)
            : this(parent, curvePoint, noOffset, geometry, dragContext)
        {
            // Runs after the chained constructor has set up the curve point, the update handler
            // and the SetValue handler.
            SpecialValueInfo = specialValueInfo;
        }

        public ICurvePoint CurvePoint
        {
            get { return curvePoint; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                dragContext = null;
                curvePoint = null;

                // Detaches the value handler before base disposal, so a late SetValue cannot reach
                // the cleared curvePoint and dragContext.
                SetValue -= dimensionSetValue;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Updates the base point of the dimension.
        /// </summary>
        public void OnSessionUpdated(object sender, EventArgs e)
        {
            // A disabled dimension, for example one whose vertex is deleted, skips the update.
            if (!IsEnabled)
            {
                return;
            }

            // Only an anchor that is itself a live curve point drags the base point along; other
            // anchors leave the base point where it is.
            ICurvePoint cp = this.StartAnchorSelection as ICurvePoint;
            // Comparing first avoids setting the base point when the anchor has not moved.
            if (cp != null && !cp.IsDeleted && cp.Point != this.BasePoint)
            {
                TrySetBasePoint(cp.Point);
            }

            // Runs even when the base point is unchanged, because the geometry or value info may
            // still need to switch to match the vertex.
            UpdateHasRadius();
        }

        public override IInteractionContext CurrentContext
        {
            get
            {
                // Reading the context of a dimension whose vertex is gone takes the dimension off
                // its parent as a side effect and yields null.
                if (curvePoint == null || curvePoint.IsDeleted)
                {
                    this.Parent.Remove(this);
                    return null;
                }

                // Resolves the vertex against the window's root context, so the context returned
                // belongs to the vertex and not to the dimension's parent.
                return NativeContextHelper.GetNativeContext(Window.RootContext, curvePoint);
            }
        }

        protected override bool IsEnabledUIDimension
        {
            get
            {
                // Checks for a deleted vertex before the base rule, so a dimension whose vertex
                // was deleted never counts as enabled.
                return this.curvePoint != null
                    && !this.curvePoint.IsDeleted
                    && base.IsEnabledUIDimension;
            }
        }

        public override Point3D TargetPoint
        {
            get
            {
                // Each read copies the vertex position into the base target first, so the target
                // always reflects the vertex as it is now, even after a solve has moved it.
                base.TargetPoint = curvePoint.Point;
                return base.TargetPoint;
            }
            set
            {
                base.TargetPoint = value;
            }
        }

        public override IEvaluation StartAnchorSelection
        {
            get
            {
                return base.StartAnchorSelection;
            }
            set
            {
                base.StartAnchorSelection = value;
                // The radius and diameter state depends on the anchor, so it is refreshed as soon
                // as the anchor changes.
                UpdateHasRadius();

                ICurvePoint cp = value as ICurvePoint;
                // Only an angle dimension re-anchored to a different curve point gets a new
                // reference direction, and only when reference changes are allowed.
                if (cp != null && curvePoint != cp && ValueInfo is AngleValueInfo && AllowChangingReferenceDirection)
                {
                    // Passes the direction from the new anchor to the vertex as the one to avoid,
                    // so the reference is never taken along the dimension's own leg.
                    Direction newRefDir = GetAngleReferenceDirection(cp, (TargetPoint - cp.Point).Direction, dragContext);
                    TrySetDirection(newRefDir, false);
                }
            }
        }

        /// <summary>
        /// Gives a fixed order to coincident points by building a SelectionHit at each point's own
        /// position with a third argument of 0 and using SelectionHit's comparison, so the
        /// reference search below sees the candidates in a stable order.
        /// </summary>
        private static int CurvePointSorter(ICurvePoint a, ICurvePoint b)
        {
            SelectionHit aHit = new SelectionHit(a, a.Point, 0);
            SelectionHit bHit = new SelectionHit(b, b.Point, 0);
            return aHit.CompareTo(bHit);
        }

        /// <summary>
        /// Returns the point together with every point the drag context reports as connected to it,
        /// sorted. The point is added when the context does not list it, so the result always holds
        /// at least one entry.
        /// </summary>
        private static ICollection<ICurvePoint> GetConnectedCurvePoints(ICurvePoint curvePoint, SketchDragContext dragContext)
        {
            List<ICurvePoint> coincidents = new List<ICurvePoint>();
            coincidents.AddRange(dragContext.GetCurvePointConnections(curvePoint));
            if (!coincidents.Contains(curvePoint))
            {
                coincidents.Add(curvePoint);
            }
            coincidents.Sort(CurvePointSorter);
            return coincidents;
        }

        /// <summary>
        /// Searches the vertex's connected points for an angle reference that is not parallel to
        /// the given direction. A line uses its tangent, and a line's end point uses the negated
        /// tangent, so the reference points along the line away from the shared vertex. For an arc
        /// center, it uses the direction to the arc's start point, or to its end point if the start
        /// is parallel.
        /// </summary>
        private static Direction GetAngleReferenceDirection(ICurvePoint curvePoint, Direction parallel, SketchDragContext dragContext)
        {
            // A zero direction marks that no candidate has been found yet; the plane X axis
            // replaces it after the loop.
            Direction refDir = Direction.Zero;
            foreach (ICurvePoint cp in GetConnectedCurvePoints(curvePoint, dragContext))
            {
                if (cp.Tangent.IsParallelTo(parallel))
                {
                    // A curve running along the avoided direction would give a zero-size angle, so
                    // it is skipped.
                    continue;
                }
                if (cp.Parent.TrimmedCurve.IsGeometry<ILine>())
                {
                    refDir = cp.Tangent;
                    EndPoint ep = cp.Evaluation as EndPoint;
                    if (ep != null && !ep.IsStart)
                    {
                        refDir = -refDir;
                    }
                    break;
                }
                else if (cp.Evaluation is OriginPoint && cp.Parent.TrimmedCurve.IsGeometry<ICircle>() && !TrimmedCurve.IsPeriodic(cp.Parent.TrimmedCurve))
                {
                    Direction d = (cp.Parent.StartPoint - cp.Point).Direction;
                    if (!d.IsParallelTo(parallel))
                    {
                        refDir = d;
                        break;
                    }
                    d = (cp.Parent.EndPoint - cp.Point).Direction;
                    if (!d.IsParallelTo(parallel))
                    {
                        refDir = d;
                        break;
                    }
                }
            }
            if (refDir.IsZero)
            {
                // Fallback when nothing fits, for example a vertex whose only curves all run along
                // the avoided direction.
                refDir = dragContext.Plane.DirX;
            }
            return refDir;
        }

        /// <summary>
        /// Picks the first scheme that gives any dimensions, in the order line endpoint, arc
        /// endpoint, then origin or spline point.
        /// </summary>
        public static ICollection<UIDimension> GetSketchVertexDimensions(IInteractionWindow window, ICurvePoint selectedCurvePoint, SketchDragContext dragContext)
        {
            // Maps the selection into the window's root context; a point that cannot be mapped
            // gets no dimensions.
            selectedCurvePoint = NativeContextHelper.GetNativeEval(window.RootContext, selectedCurvePoint);
            if (selectedCurvePoint == null)
            {
                return EmptyCollection<UIDimension>.Default;
            }

            ICollection<ICurvePoint> connected = GetConnectedCurvePoints(selectedCurvePoint, dragContext);
            // A vertex shared with other curve points gets no dimensions at all, so the Setup
            // methods below only ever see the one selected point.
            if (connected.Count > 1)
            {
                return EmptyCollection<UIDimension>.Default;
            }
            // Line Endpoints
            ICollection<UIDimension> dims = SetupLineEndpointDimension(window, connected, dragContext);
            if (dims.Count == 0)
            {
                // Arc Endpoints
                dims = SetupArcEndpointDimension(window, connected, dragContext);
            }
            if (dims.Count == 0)
            {
                dims = SetupOriginDimension(window, connected, dragContext);
            }
            return dims;
        }

        /// <summary>
        /// Sets up the chosen scheme with its origin at the vertex itself and the sketch plane's
        /// axes, with no anchor, and then starts moving the base point of the first dimension so
        /// the user can click the origin they want.
        /// </summary>
        public static ICollection<UIDimension> GetSketchVertexDimensions(IInteractionWindow window, ICurvePoint selectedCurvePoint, SketchDragContext dragContext, bool cartesian)
        {
            selectedCurvePoint = NativeContextHelper.GetNativeEval(window.RootContext, selectedCurvePoint);
            if (selectedCurvePoint == null)
            {
                return EmptyCollection<UIDimension>.Default;
            }
            IPlane plane = dragContext.Plane;
            // The frame sits on the vertex, so until it is re-anchored each dimension measures
            // from the vertex's own position.
            IFrame frame = new Frame(selectedCurvePoint.Point, plane.DirX, plane.DirY);

            ICollection<UIDimension> dims;

            if (cartesian)
            {

                dims = SetupCartesianDimensions(window, new DimensionSchemeSetup(dragContext, null, frame, selectedCurvePoint));
            }
            else
            {
                dims = SetupPolarDimensions(window, new DimensionSchemeSetup(dragContext, null, frame, selectedCurvePoint));
            }

            if(dims.Count > 0)
            {
                // The second argument is passed as false; a null result means the dimensions are
                // left where they are, with no gizmo.
                UIDimensionChangingGizmo gizmo = MoveBasePointGizmo.StartReanchor(dims.GetFirstMember(),false);
                if (gizmo != null)
                {
                    window.RootUIObject.Add(gizmo);
                    // The gizmo becomes the tool's selected handle and gets a click at the current
                    // cursor line, so the next pointer input drives the base-point move.
                    window.ActiveTool.SelectedHandle = gizmo;
                    gizmo.StartClick(gizmo.CurrentContext.ActiveGraphics.CursorLine);
                }
            }
            return dims;
        }

        /// <summary>
        /// For the endpoint of a line, builds polar dimensions measured from the line's other
        /// endpoint. The angle reference comes from that endpoint's own connections while avoiding
        /// this line's tangent, and the frame's Y axis is the plane normal crossed with it. For
        /// example, with a plane normal of +Z and a reference of +X, Y is +Y. Returns an empty
        /// collection when the point is not a line endpoint.
        /// </summary>
        private static ICollection<UIDimension> SetupLineEndpointDimension(IInteractionWindow window, IEnumerable<ICurvePoint> curvePoints, SketchDragContext dragContext)
        {
            foreach (ICurvePoint cp in curvePoints)
            {
                EndPoint ep = cp.Evaluation as EndPoint;
                if (cp.Parent.TrimmedCurve.IsGeometry<ILine>() && ep != null)
                {
                    Direction d = GetAngleReferenceDirection(cp.Parent.GetCurvePoint(ep.OtherEndPoint), ep.Tangent, dragContext);
                    Vector crossProduct = Vector.Cross(dragContext.Plane.DirZ, d);
                    IFrame frame = new Frame(ep.OtherEndPoint.Point, d, crossProduct.Direction);

                    // Anchors the dimensions to the curve point at the other end, so
                    // OnSessionUpdated keeps their base on that endpoint as it moves.
                    ICurvePoint startAnchorSelection = cp.Parent.GetCurvePoint(ep.OtherEndPoint.Point);
                    ICollection<UIDimension> dims = SetupPolarDimensions(window, new DimensionSchemeSetup(dragContext, startAnchorSelection, frame, cp));
                    return dims;
                }
            }
            return EmptyCollection<UIDimension>.Default;
        }

        /// <summary>
        /// For the endpoint of an arc, builds an angle dimension about the arc's center, measured
        /// from the direction to the other endpoint, together with a diameter dimension from the
        /// center. The angle's axis is the circle normal flipped for the start endpoint, so the
        /// angle is measured in opposite senses at the two ends.
        /// </summary>
        private static ICollection<UIDimension> SetupArcEndpointDimension(IInteractionWindow window, IEnumerable<ICurvePoint> curvePoints, SketchDragContext dragContext)
        {
            foreach (ICurvePoint cp in curvePoints)
            {
                EndPoint ep = cp.Evaluation as EndPoint;
                ICircle circle = cp.Parent.TrimmedCurve.GetGeometry<ICircle>();
                if (circle != null && ep != null)
                {
                    Direction endPointDir = (ep.OtherEndPoint.Point - circle.Origin).Direction;

                    // Anchors both dimensions to the center, which is the condition
                    // UpdateHasRadius checks to keep the diameter display.
                    ICurvePoint startAnchorSelection = cp.Parent.GetCurvePoint(circle.Origin);
                    ICollection<UIDimension> dims = CollectionHelper.Create<UIDimension>(
                                        new SketchVertexDimension(window.RootUIObject, cp, false,
                                                                    new AngleUIDimensionGeometry(circle.Origin, endPointDir, true, false, true,
                                                                        ep.IsStart ? -circle.DirZ : circle.DirZ), dragContext),
                                        new SketchVertexDimension(window.RootUIObject, cp,
                                                                    DiameterValueInfo.Instance, true,
                                                                    new ShortestDistanceUIDimensionGeometry(circle.Origin), dragContext));
                    foreach (UIDimension dim in dims)
                    {
                        dim.StartAnchorSelection = startAnchorSelection;
                        window.RootUIObject.Add(dim);
                        window.RootUIObject.SetFocus(dim.DimensionText);
                    }
                    return dims;
                }
            }
            return EmptyCollection<UIDimension>.Default;
        }

        /// <summary>
        /// Chooses the origin frame for Cartesian dimensions. A vertex on a drawing sheet uses the
        /// sheet's frame. Otherwise it uses the non-default coordinate system of the part whose
        /// origin lies on the plane and is nearest the vertex. Failing that, it returns a frame
        /// just off the vertex when useArbitraryPoint is set, and null when it is not.
        /// </summary>
        private static IFrame GetBasePoint(ICurvePoint curvePoint, IPlane plane, bool useArbitraryPoint)
        {
            IPart part = curvePoint.GetParentOrSelf<IPart>();
            List<IFrame> csList = new List<IFrame>();

            IDrawingSheet drawingSheet = curvePoint.Parent.Parent as IDrawingSheet;
            if (drawingSheet != null)
            {
                return drawingSheet.Frame;
            }

            if (part != null)
            {
                foreach (ICoordinateSystem cs in part.GetChildren<ICoordinateSystem>())
                {
                    if (!cs.IsDefault)
                    {
                        IFrame frame = cs.Frame;
                        if (plane.ContainsPoint(frame.Origin))
                        {
                            csList.Add(frame);
                        }
                    }
                }
            }
            if (csList.Count > 0)
            {
                // Sorts by distance from the vertex to each system's origin, so the first entry is
                // the nearest one.
                csList.Sort(delegate (IFrame a, IFrame b) { return (curvePoint.Point - a.Origin).Magnitude.CompareTo((curvePoint.Point - b.Origin).Magnitude); });
                IFrame frame = csList[0];
                Direction d;
                // Takes the first axis of the coordinate system that is not along the plane
                // normal, so that after projection it leaves a nonzero in-plane direction.
                if (!frame.DirX.IsParallelTo(plane.DirZ))
                {
                    d = frame.DirX;
                }
                else if (!frame.DirY.IsParallelTo(plane.DirZ))
                {
                    d = frame.DirY;
                }
                else
                {
                    d = frame.DirZ;
                }
                // Projects the chosen axis onto the plane by removing its normal part. For
                // example, with a normal of +Z, an axis (1,0,1)/√2 becomes the direction +X, and Y
                // is then Z×X, which is +Y.
                d = (d.UnitVector - Vector.Dot(plane.DirZ, d) * plane.DirZ).Direction;
                return new Frame(frame.Origin, d, Vector.Cross(plane.DirZ, d).Direction);
            }
            else if (useArbitraryPoint)
            {
                //return a frame that won't overlap the currEval
                return new Frame(curvePoint.Point - .01 * (plane.DirX + plane.DirY), plane.DirX, plane.DirY);
            }
            // Null here makes SetupOriginDimension give no dimensions, and makes
            // TryGetCurrentScheme fail when the dimensions do not share a base point.
            return null;
        }

        /// <summary>
        /// Builds Cartesian dimensions for an origin point or any point on a spline. Spline points
        /// after the first, and end points that are not the start, measure from the curve's start
        /// point using the plane axes. All other points measure from GetBasePoint's coordinate
        /// system, and get nothing when there is none.
        /// </summary>
        private static ICollection<UIDimension> SetupOriginDimension(IInteractionWindow window, IEnumerable<ICurvePoint> curvePoints, SketchDragContext dragContext)
        {
            foreach (ICurvePoint cp in curvePoints)
            {
                if (cp.Evaluation is OriginPoint || cp.Parent.TrimmedCurve.IsGeometry<ISpline>())
                {
                    IFrame coordinateSystem;
                    if (cp.Evaluation is SplinePoint sp && sp.Index != 0)
                    {
                        coordinateSystem = new Frame(cp.Parent.TrimmedCurve.StartPoint, dragContext.Plane.DirX, dragContext.Plane.DirY);
                    }
                    else if (cp.Evaluation is EndPoint ep && !ep.IsStart)
                    {
                        coordinateSystem = new Frame(cp.Parent.TrimmedCurve.StartPoint, dragContext.Plane.DirX, dragContext.Plane.DirY);
                    }
                    else
                    {
                        coordinateSystem = GetBasePoint(cp, dragContext.Plane, false);
                    }
                    if (coordinateSystem != null)
                    {
                        ICollection<UIDimension> dims = SetupCartesianDimensions(window, new DimensionSchemeSetup(dragContext, null, coordinateSystem, cp));
                        return dims;
                    }
                }
            }
            return EmptyCollection<UIDimension>.Default;
        }

        /// <summary>
        /// Creates two directed-distance dimensions from the frame's origin, along its X and Y
        /// axes, adds them to the window's root object and gives each text the focus in turn. The
        /// public overload also serves the rebuild that switches schemes.
        /// </summary>
        public static ICollection<UIDimension> SetupCartesianDimensions(IInteractionWindow window, DimensionSchemeSetup setup)
        {
            ICollection<UIDimension> dims = CollectionHelper.Create<UIDimension>(
                                                            new SketchVertexDimension(window.RootUIObject, setup.CurvePoint, true,
                                                                        new DirectedDistanceUIDimensionGeometry(setup.Frame.Origin, setup.Frame.DirX), setup.DragContext),
                                                            new SketchVertexDimension(window.RootUIObject, setup.CurvePoint, true,
                                                                        new DirectedDistanceUIDimensionGeometry(setup.Frame.Origin, setup.Frame.DirY), setup.DragContext));
            foreach (UIDimension dim in dims)
            {
                dim.StartAnchorSelection = setup.StartAnchorSelection;
                window.RootUIObject.Add(dim);
                window.RootUIObject.SetFocus(dim.DimensionText);
            }
            return dims;
        }

        /// <summary>
        /// Creates a distance dimension from the frame's origin and an angle dimension measured
        /// from the frame's X axis about its Z axis. Both are added to the window's root object,
        /// and each gets the focus in turn.
        /// </summary>
        private static ICollection<UIDimension> SetupPolarDimensions(IInteractionWindow window, DimensionSchemeSetup setup)
        {

            ICollection<UIDimension> dims = CollectionHelper.Create<UIDimension>(
                                                            new SketchVertexDimension(window.RootUIObject, setup.CurvePoint, false,
                                                                        new ShortestDistanceUIDimensionGeometry(setup.Frame.Origin), setup.DragContext),
                                                            new SketchVertexDimension(window.RootUIObject, setup.CurvePoint, false,
                                                                        new AngleUIDimensionGeometry(setup.Frame.Origin, setup.Frame.DirX, false, false, true,
                                                                                                        setup.Frame.DirZ),
                                                                setup.DragContext));
            foreach (UIDimension dim in dims)
            {
                dim.StartAnchorSelection = setup.StartAnchorSelection;
                window.RootUIObject.Add(dim);
                window.RootUIObject.SetFocus(dim.DimensionText);
            }
            return dims;


        }

        /// <summary>
        /// Replaces the current vertex dimensions with a Cartesian pair built from the same vertex,
        /// anchor and base point. It returns false, changing nothing, when no common scheme is
        /// found.
        /// </summary>
        public static bool SetupCartesianDimensions()
        {
            if (!TryGetDimensionSetup(out IInteractionWindow activeWindow, out List<SketchVertexDimension> dimensions, out DimensionSchemeSetup setup))
            {
                return false;
            }

            foreach (SketchVertexDimension dim in dimensions)
            {
                // The old dimensions are removed before the new ones are added, so only one
                // scheme's dimensions exist for the vertex at a time.
                activeWindow.RootUIObject.Remove(dim);
            }

            SetupCartesianDimensions(activeWindow, setup);
            activeWindow.UpdateScenes();
            return true;
        }

        /// <summary>
        /// Gathers every vertex dimension in the active window and leaves out those coincident with
        /// a gizmo that is in a mouse operation. It then asks DimensionSchemeSetup for a scheme the
        /// remaining dimensions share.
        /// </summary>
        private static bool TryGetDimensionSetup(out IInteractionWindow activeWindow, out List<SketchVertexDimension> dimensions, out DimensionSchemeSetup setup)
        {
            activeWindow = InteractionWindow.ActiveWindow;
            if (activeWindow == null)
            {
                return TryGetHelper.Failed(out activeWindow, out dimensions, out setup);
            }

            dimensions = new List<SketchVertexDimension>(activeWindow.RootUIObject.UIObjects.Filter<SketchVertexDimension>());

            foreach (UIDimensionChangingGizmo gizmo in activeWindow.RootUIObject.UIObjects.Filter<UIDimensionChangingGizmo>())
            {
                if (gizmo.MouseOperation != MouseOperation.None)
                {
                    foreach (SketchVertexDimension dim in gizmo.CurrentlyCoincidentDimensions.Filter<SketchVertexDimension>())
                    {
                        dimensions.Remove(dim);
                    }
                }
            }
            bool foundScheme = DimensionSchemeSetup.TryGetCurrentScheme(dimensions, out setup);

            return foundScheme;
        }

        /// <summary>
        /// Runs the same search as the scheme switch but discards its results, so it reports
        /// whether a switch would be possible.
        /// </summary>
        static public bool CanChangeDimensionSetup()
        {
            return TryGetDimensionSetup(out IInteractionWindow _, out List<SketchVertexDimension> _, out DimensionSchemeSetup _);
        }

        /// <summary>
        /// Polar counterpart of the parameterless SetupCartesianDimensions: it removes the current
        /// dimensions and rebuilds them as a distance and angle pair.
        /// </summary>
        public static bool SetupPolarDimensions()
        {
            if (!TryGetDimensionSetup(out IInteractionWindow activeWindow, out List<SketchVertexDimension> dimensions, out DimensionSchemeSetup setup))
            {
                return false;
            }

            foreach (SketchVertexDimension dim in dimensions)
            {
                activeWindow.RootUIObject.Remove(dim);
            }

            SetupPolarDimensions(activeWindow, setup);
            activeWindow.UpdateScenes();
            return true;
        }

        /// <summary>
        /// Turns this dimension into an angle measured at its current base point, or with checkOnly
        /// only reports whether it could. A directed distance gives a reference perpendicular to
        /// its direction within the plane, for example direction +X with normal +Z gives X×Z = −Y.
        /// Any other geometry uses the plane's X axis. It returns false when the geometry is
        /// already an angle, when there is no sketching plane, or when the new geometry is refused.
        /// </summary>
        public bool TryMakeDimensionAngular(bool checkOnly)
        {
            if (this.Geometry is AngleUIDimensionGeometry)
            {
                return false;
            }
            AngleUIDimensionGeometry newGeometry;
            Point3D pos = BasePoint;

            DirectedDistanceUIDimensionGeometry newDdGeometry = this.Geometry as DirectedDistanceUIDimensionGeometry;

            IPlane plane = CurrentContext.SketchingPlane;
            if (plane == null)
            {
                return false;
            }
            if (newDdGeometry != null)
            {
                newGeometry = new AngleUIDimensionGeometry(pos, Vector.Cross(newDdGeometry.Direction, plane.DirZ).Direction);
            }
            else
            {
                newGeometry = new AngleUIDimensionGeometry(pos, plane.DirX);
            }
            if (UIDimensionHelper.CanSetGeometry(this, newGeometry))
            {
                if (!checkOnly)
                {
                    // Drops any diameter display or callout style, since those belong to the old
                    // geometry.
                    SpecialValueInfo = null;
                    IsCalloutDimension = false;
                    this.Geometry = newGeometry;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Turns this dimension into a straight distance from its base point, or with checkOnly
        /// only tests whether that is allowed; it returns false when it already is one.
        /// </summary>
        public bool TryMakeDimensionDistance(bool checkOnly)
        {
            if (this.Geometry is ShortestDistanceUIDimensionGeometry)
            {
                return false;
            }
            ShortestDistanceUIDimensionGeometry newGeometry = new ShortestDistanceUIDimensionGeometry(BasePoint);
            if (UIDimensionHelper.CanSetGeometry(this, newGeometry))
            {
                if (!checkOnly)
                {
                    SpecialValueInfo = null;
                    IsCalloutDimension = false;
                    this.Geometry = newGeometry;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Turns this dimension into a directed distance from its base point. If another
        /// non-informational dimension on the same parent is already directed, the new direction is
        /// perpendicular to the first such one in the plane, for example +X becomes −Y when the
        /// normal is +Z. Otherwise it uses the plane's X axis. With checkOnly it only tests.
        /// </summary>
        public bool TryMakeDimensionDirectedDistance(bool checkOnly)
        {
            if (this.Geometry is DirectedDistanceUIDimensionGeometry)
            {
                return false;
            }
            DirectedDistanceUIDimensionGeometry newGeometry;
            DirectedDistanceUIDimensionGeometry dd = null;
            foreach (UIDimension dim in Parent.UIObjects.Filter<UIDimension>())
            {
                if (dim != this && !dim.IsInformational)
                {
                    dd = dim.Geometry as DirectedDistanceUIDimensionGeometry;
                    // Only the first directed sibling found is used.
                    if (dd != null) break;
                }
            }
            IPlane plane = CurrentContext.SketchingPlane;
            if (plane == null)
            {
                return false;
            }
            if (dd != null)
            {
                newGeometry = new DirectedDistanceUIDimensionGeometry(BasePoint, Vector.Cross(dd.Direction, plane.DirZ).Direction);
            }
            else
            {
                newGeometry = new DirectedDistanceUIDimensionGeometry(BasePoint, plane.DirX);
            }
            if (UIDimensionHelper.CanSetGeometry(this, newGeometry))
            {
                if (!checkOnly)
                {
                    SpecialValueInfo = null;
                    IsCalloutDimension = false;
                    this.Geometry = newGeometry;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Keeps the dimension's form in step with whether it measures from the center of the arc
        /// its vertex ends. That is true when the vertex is a circle endpoint and the base point
        /// equals the circle's origin. An angle has its radius form toggled when that flag and
        /// FollowTarget differ. A distance shows diameter in callout style while the flag holds,
        /// and its own value otherwise.
        /// </summary>
        private void UpdateHasRadius()
        {
            bool hasRadius = false;

            AngleUIDimensionGeometry aUIDG = this.Geometry as AngleUIDimensionGeometry;
            ShortestDistanceUIDimensionGeometry dUIDG = this.Geometry as ShortestDistanceUIDimensionGeometry;

            // Only angle and shortest-distance geometries have a radius form, so other geometries
            // are left unchanged.
            if (aUIDG == null && dUIDG == null)
            {
                return;
            }
            EndPoint ep = this.curvePoint.Evaluation as EndPoint;
            if (ep != null)
            {
                ICircle circle = ep.Curve as ICircle;
                if (circle != null && circle.Origin == this.BasePoint)
                {
                    hasRadius = true;
                }
            }
            if (aUIDG != null && hasRadius != aUIDG.FollowTarget)
            {
                Geometry = AngleUIDimensionGeometry.ToggleHasRadius(aUIDG);
            }
            else if (dUIDG != null)
            {
                // A ValueInfo that differs from the geometry's own means a special display is
                // active; it is dropped only once the base point has moved off the center.
                if (ValueInfo != Geometry.ValueInfo && !hasRadius)
                {
                    SpecialValueInfo = null;
                    IsCalloutDimension = false;
                }
                else if (ValueInfo == Geometry.ValueInfo && hasRadius)
                {
                    SpecialValueInfo = DiameterValueInfo.Instance;
                    IsCalloutDimension = true;
                }
            }
        }

        /// <summary>
        /// Handles an edit to any dimension on this parent. It snapshots every non-informational
        /// sibling's value, with the sender's new value in place of its current one. It then runs
        /// one command that solves the vertex move for all of them together, and afterward drops
        /// the whole set if any has become invalid.
        /// </summary>
        private void dimensionSetValue(object sender, DimensionChangedEventArgs e)
        {
            List<UIDimension> relevantDimensions = new List<UIDimension>();
            foreach (UIDimension dim in Parent.UIObjects.Filter<UIDimension>())
            {
                if (dim.IsInformational)
                {
                    continue;
                }
                relevantDimensions.Add(dim);
            }

            Dictionary<UIDimension, double> dimensionToValueMap = new Dictionary<UIDimension, double>();
            foreach (UIDimension dim in relevantDimensions)
            {
                if (dim == sender)
                {
                    dimensionToValueMap[dim] = e.NewValue;
                }
                else
                {
                    dimensionToValueMap[dim] = dim.Value;
                }
            }

            // A running drag is aborted first, so the command's move does not compete with a mouse
            // operation that is still going on.
            if (Window.InteractionHandler != null
                && Window.InteractionHandler.IsDragging)
            {
                Window.InteractionHandler.AbortMouseOperation();
            }
            Session.Current.ExecuteCommand(new SetCurvePointDimensionCommand(Window, CurrentContext, dragContext, curvePoint, dimensionToValueMap));

            if (dragContext != null)
            {
                // The vertex's connections may have changed with the move, so cached results in
                // the drag context are discarded.
                dragContext.ClearCache();
            }
            RemoveInvalidDimensions(relevantDimensions);
        }

        /// <summary>
        /// All or nothing: if even one dimension is disabled after the edit, for example because
        /// its vertex was deleted, every dimension in the set is removed from the root object.
        /// </summary>
        private void RemoveInvalidDimensions(IEnumerable<UIDimension> relevantDimensions)
        {
            bool anyInvalid = false;
            foreach (UIDimension dim in relevantDimensions)
            {
                if (!dim.IsEnabled)
                {
                    anyInvalid = true;
                }
            }
            if (anyInvalid)
            {
                foreach (UIDimension dim in relevantDimensions)
                {
                    this.Window.RootUIObject.Remove(dim);
                }
            }
        }

        /// <summary>
        /// Holds what a scheme needs: the vertex, the frame whose origin and axes the new
        /// dimensions measure from, the anchor to set on each, and the drag context to give each.
        /// </summary>
        public struct DimensionSchemeSetup
        {
            public ICurvePoint CurvePoint;
            public IFrame Frame;
            public IEvaluation StartAnchorSelection;
            public SketchDragContext DragContext;
            public DimensionSchemeSetup(SketchDragContext dragContext, IEvaluation startAnchorSelection, IFrame frame, ICurvePoint curvePoint)
            {
                DragContext = dragContext;
                StartAnchorSelection = startAnchorSelection;
                Frame = frame;
                CurvePoint = curvePoint;
            }

            /// <summary>
            /// Rebuilds a scheme from live dimensions. They must share one curve point and one drag
            /// context. A shared non-null anchor is carried over if found. If they also share a
            /// base point, the frame goes there with the axes of GetBasePoint's frame; otherwise
            /// the frame comes from the nearest coordinate system, and without one the attempt
            /// fails.
            /// </summary>
            public static bool TryGetCurrentScheme(IEnumerable<SketchVertexDimension> dimensions, out DimensionSchemeSetup setup)
            {
                if(!dimensions.TryGetCommonValue(delegate(SketchVertexDimension dimension){return dimension.curvePoint;}, out ICurvePoint cp))
                {
                    return TryGetHelper.Failed(out setup);
                }

                if(!dimensions.TryGetCommonValue(delegate(SketchVertexDimension dimension){return dimension.dragContext;}, out SketchDragContext dragContext))
                {
                    return TryGetHelper.Failed(out setup);
                }

                // The result is not checked, so dimensions with no shared anchor still give a
                // scheme.
                dimensions.TryGetCommonNonNullValue(delegate(SketchVertexDimension dimension){return dimension.StartAnchorSelection; }, out IEvaluation startAnchorSelection);

                IFrame frame;
                if(!dimensions.TryGetCommonValue(delegate(SketchVertexDimension dimension){return dimension.BasePoint;}, out Point3D pt))
                {
                    frame = GetBasePoint(cp, dragContext.Plane, false);
                    if(frame == null)
                    {
                        return TryGetHelper.Failed(out setup);
                    }
                }
                else
                {
                    IFrame arbitraryFrame = GetBasePoint(cp, dragContext.Plane, true);
                    // Only the axes of the fallback frame are used; its origin, which may be
                    // offset from the vertex, is replaced by the shared base point.
                    frame = new Frame(pt, arbitraryFrame.DirX, arbitraryFrame.DirY);
                }

                setup = new DimensionSchemeSetup(dragContext, startAnchorSelection, frame, cp);
                return true;
            }
        }
    }
}
