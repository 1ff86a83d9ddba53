/*
 * Builds and draws arrow handles for pulling a selected edge. Create either makes one handle per
 * distinct candidate direction or, when a frame or an explicit direction is given, a single
 * unselectable offset handle. The candidate directions are a tangent from the adjacent faces, an
 * offset for circle edges, an in-plane offset for coplanar edge sets, and a face normal for smooth
 * edges. Each handle drags along an unbounded line from its location in its direction, and
 * UpdateBaseDirection rebuilds that line. Rendering flips the arrow for extrude-edge pulls, and
 * NameForHandleId ties the handle's identity to its tangent face key.
 */
using System.Collections.Generic;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
    using Drawing = System.Drawing;

    internal partial class SelectablePullEdgeHandle : PullEdgeHandle
    {
        /// <summary>
        /// IsSurvivorOf compares this edge by reference.
        /// </summary>
        private readonly INominalEdge nomEdge;

        /// <summary>
        /// Not readonly because UpdateBaseDirection changes its Direction; PullEdgeHandleInfo is
        /// used as a nullable value type, so the Info property returns a copy.
        /// </summary>
        private PullEdgeHandleInfo info;
        private readonly bool selectable;
        /// <summary>
        /// Read once at construction from the active PullTool, and left at its default when the
        /// active tool is not a PullTool.
        /// </summary>
        private readonly PullAction pullAction;
        private readonly bool skipLinearSnap;

        /// <summary>
        /// Derives the snap plane from info for the active tool's current context, then delegates
        /// to the full constructor.
        /// </summary>
        public SelectablePullEdgeHandle(string name, IInteractionWindow window, INominalEdge nomEdge,
            PullEdgeHandleInfo info, bool selectable) :
            this(name, window, info.GetSnapPlane(window, window.ActiveTool.CurrentContext, nomEdge), nomEdge, info, selectable)
        {
        }

        public SelectablePullEdgeHandle(string name, IInteractionWindow window, IPlane snapPlane, INominalEdge nomEdge,
            PullEdgeHandleInfo info, bool selectable) :
            base(name, window, info.Location, snapPlane)
        {
            this.nomEdge = nomEdge;
            this.info = info;
            this.selectable = selectable;
            PullTool pullTool = window.ActiveTool as PullTool;
            if (pullTool != null)
                this.pullAction = pullTool.Action;
            // The track is an unbounded line through the handle location along the handle
            // direction, so drag values move the handle along that line.
            SetTrack(TrimmedCurve.Create(new OblaLio.Geometry.Line(info.Location, info.Direction)), true);
        }
        /// <summary>
        /// A rebuilt handle takes this one's place only when it refers to the same nominal edge and
        /// the same tangent face; both are compared by reference.
        /// </summary>
        protected override bool IsSurvivorOf(UIObject other)
        {
            SelectablePullEdgeHandle handle = other as SelectablePullEdgeHandle;
            if (handle == null)
                return false;
            return handle.nomEdge == nomEdge && handle.info.TangentFace == info.TangentFace;
        }
        public void UpdateBaseDirection(Direction dir)
        {
            info.Direction = dir;
            // Rebuilds the track through the current Location rather than info.Location, so a
            // handle that has already moved keeps its position and only its direction changes.
            SetTrack(TrimmedCurve.Create(new OblaLio.Geometry.Line(Location, info.Direction)), true);
        }
        public INominalEdge Edge => nomEdge;
        public PullEdgeHandleInfo Info => info;
        protected override bool SuppressHandleSelection(bool primaryView)
        {
            // Create passes false for the single frame or direction handle, so selection of that
            // handle is always suppressed.
            return !selectable;
        }
        protected bool IsSelected => SelectedHandle == this;
        public bool ReverseRendered
        {
            get
            {
                // True only for extrude-edge pulls when the legacy check for 1.174 does not apply;
                // drawing and typed drag values then use the opposite direction.
                return pullAction == PullAction.ExtrudeEdge && !LegacyBehavior.IsLegacy(1.174);
            }
        }
        protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
        {
            Matrix transformation = Transformation;
            Point3D location = transformation * Location;
            Direction dir = transformation * Direction;
            if (ReverseRendered)
                dir = -dir;
            // The pixelSize argument is replaced by the size at the transformed location, so the
            // arrow length tracks the screen scale there; no hit radius is supplied.
            pixelSize = render.GetPixelSize(location);
            double len = PullToolHelper.GetLineLength(render, pixelSize);
            hitRadius = null;
            // A zero direction, such as Direction.Zero from the frame and direction overload,
            // gives a point curve instead of a zero-length segment.
            if ((dir * len).IsLength(0.0))
                return TrimmedCurve.Create(new PointGeometryCurve(location));
            return new LineSegment(location, location + dir * len);
        }

        public override void GoToValueInDrag(double value)
        {
            // The value is negated when dragging backward, or when idle with a reversed arrow, so
            // a typed value moves the handle the way the arrow points.
            if (!IsCurrentlyDraggingForward || (!IsDragging && ReverseRendered))
                value = -value;
            GoToRelativeValue(value);
            // Warping the cursor to the new drag location keeps the pointer on the moved handle.
            CurrentContext.ActiveGraphics.WarpCursor(DragLocation);
        }

        protected override void RenderHandle(IGraphics render, double pixelSize, bool highLight)
        {
            Drawing.Color color = info.IsSheetMetal ? PullToolHelper.GetSheetMetalHandleColor(IsSelected, highLight) : PullToolHelper.GetHandleColor(IsSelected, highLight);
            Drawing.Color? lineColor = info.IsSheetMetal ? (Drawing.Color?)PullToolHelper.GetSheetMetalHandleColor(false, false) : null;

            // Handles that are neither selected nor highlighted draw translucent, at alpha 150 of
            // 255.
            bool renderLine = !IsSelected && !highLight;

            pixelSize = render.GetPixelSize(Transformation * Location);
            double len = PullToolHelper.GetLineLength(render, pixelSize);

            if (renderLine)
                color = Drawing.Color.FromArgb(150, color);
            ITrimmedCurve chain = GetLineChain(render, pixelSize, 1, out _);

            // Selected handles are filled and outlined, and extrude-edge pulls then drop the
            // outline.
            CursorHintFlags flags = IsSelected ? CursorHintFlags.Fill | CursorHintFlags.Outline : CursorHintFlags.None;
            if (pullAction == PullAction.ExtrudeEdge)
                flags &= ~CursorHintFlags.Outline;

            // The previous blend state is saved here and restored after the arrow is drawn, so
            // later drawing keeps its blending.
            int state = DxWrapper.Gx.Device.SetBlendState(DxWrapper.Device.BlendStateDoBlendDoWrite);

            PullToolHelper.DrawArrow(render, chain.StartPoint, chain.EndPoint, Direction, len, color, lineColor, flags, IsEffectivelyLocked);

            DxWrapper.Gx.Device.SetBlendState(state);
        }

        /// <summary>
        /// With neither a frame nor a direction, handles are named PullEdgeHandle1, PullEdgeHandle2
        /// and so on, one per generated info, and are selectable as firstNomEdgeSelected says.
        /// Otherwise at most one handle is made, and it is unselectable.
        /// </summary>
        public static ICollection<IInteractionHandler> Create(IInteractionWindow window, IInteractionContext context,
            ICollection<INominalEdge> allNomEdges, SelectionPoint firstNomEdgeSelectionPoint,
            bool firstNomEdgeSelected, IFrame secondarySelectionFrame, Direction? direction)
        {
            INominalEdge firstNomEdge = firstNomEdgeSelectionPoint.Target as INominalEdge;
            var handles = new List<IInteractionHandler>();
            if (secondarySelectionFrame == null && direction == null)
            {
                int i = 1;
                foreach (PullEdgeHandleInfo info in GenerateHandleInfo(window, context, allNomEdges, firstNomEdge, firstNomEdgeSelectionPoint.ApproximatePoint))
                {
                    handles.Add(new SelectablePullEdgeHandle("PullEdgeHandle" + i, window, firstNomEdge, info, firstNomEdgeSelected));
                    i++;
                }
            }
            else
            {
                PullEdgeHandleInfo? info = GenerateHandleInfo(context, allNomEdges, firstNomEdge, firstNomEdgeSelectionPoint.ApproximatePoint, secondarySelectionFrame, direction);
                if (info != null)
                    handles.Add(new SelectablePullEdgeHandle("PullEdgeHandle1", window, firstNomEdge, info.Value, false));
            }
            return handles;
        }

        private static ICollection<PullEdgeHandleInfo> GenerateHandleInfo(IInteractionWindow window,
            IInteractionContext context, ICollection<INominalEdge> allNomEdges, INominalEdge firstNomEdge, Point3D? hintPoint)
        {
            ICollection<PullEdgeHandleInfo> infos = new List<PullEdgeHandleInfo>();
            // Outside section view, normals and tangents are evaluated at proportion 0.5 along the
            // edge.
            double proportion = 0.5;

            // Without a location no infos are produced, so Create returns no handles.
            if (!TryGetLocation(context, firstNomEdge, hintPoint, out Point3D location))
                return infos;

            foreach (INominalFace face in firstNomEdge.Faces)
            {
                Direction normal;
                // In section view the face normal is taken at the cross-section location,
                // otherwise at proportion 0.5; either way the outward normal from EdgeHelper is
                // negated.
                if (window.ShowSection)
                    normal = -EdgeHelper.OutwardNormal(face.ModelerFace, firstNomEdge.ModelerEdge, location);
                else
                    normal = -EdgeHelper.OutwardNormal(face.ModelerFace, firstNomEdge.ModelerEdge, proportion);
                ITrimmedCurve crossSectionCurve = null;
                // When a cross-section curve exists, its tangent at the location replaces the
                // normal, flipped where needed so its dot product with the normal is not negative.
                if (window.ShowSection && ToolHelper.TryGetCrossSectionCurve(context, face, location, out crossSectionCurve))
                {
                    ICurveEvaluation eval = crossSectionCurve.ProjectPoint(location);
                    if (Vector.Dot(eval.Tangent, normal) < 0)
                        normal = -eval.Tangent;
                    else
                        normal = eval.Tangent;

                }
                // Directions within 5 × AngleAccuracy of an existing info are skipped, so faces
                // that give the same direction make only one handle.
                if (FindDirection(infos, normal))
                    continue;
                infos.Add(new PullEdgeHandleInfo(location, normal, PullEdgeHandleType.Tangent, crossSectionCurve, face));

                // The list is empty for the first face, so that face always adds a tangent handle;
                // a smooth edge stops here, so only its first face contributes.
                if (firstNomEdge.ModelerEdge.IsSmooth)
                    break;
            }

            // Circle edges get an offset along the first face's normal at the location, if that
            // direction is new and the section mode allows it.
            if (firstNomEdge.ModelerEdge.Type == EdgeType.Circle)
            {
                Direction normal = FaceGeometry.Normal(firstNomEdge.Faces.GetFirstMember().ModelerFace, location);
                if (!FindDirection(infos, normal) && DisplayHandle(window, context, location, normal))
                    infos.Add(new PullEdgeHandleInfo(location, normal, PullEdgeHandleType.Offset));
            }

            // When all edges lie in one plane, an offset handle points within that plane across
            // the edge: the plane normal crossed with the edge tangent, flipped to agree with the
            // first face's normal.
            if (TrimmedCurve.IsPlanarSet(allNomEdges.ConvertAll(delegate (INominalEdge nomEdge)
            { return nomEdge.ModelerEdge; }), out IPlane plane))
            {
                ICurveEvaluation eval;
                if (window.ShowSection)
                    eval = firstNomEdge.ModelerEdge.ProjectPoint(location);
                else
                    eval = firstNomEdge.ModelerEdge.EvalProportion(proportion);
                Direction planarCurvePlaneDir = Vector.Cross(plane.DirZ, eval.Tangent).Direction;
                Direction faceForNormal = FaceGeometry.Normal(firstNomEdge.Faces.GetFirstMember().ModelerFace, eval.Point);
                if (Vector.Dot(planarCurvePlaneDir, faceForNormal) < 0)
                    planarCurvePlaneDir = -planarCurvePlaneDir;
                if (!FindDirection(infos, planarCurvePlaneDir) && DisplayHandle(window, context, location, planarCurvePlaneDir))
                    infos.Add(new PullEdgeHandleInfo(location, planarCurvePlaneDir, PullEdgeHandleType.Offset));
            }

            // For smooth edges the face normal is taken at proportion 0.5 on the edge, while the
            // handle itself still sits at location.
            if (firstNomEdge.ModelerEdge.IsSmooth)
            {
                Point3D point = firstNomEdge.ModelerEdge.EvalProportion(proportion).Point;
                Direction edgeNormal = FaceGeometry.Normal(firstNomEdge.Faces.GetFirstMember().ModelerFace, point);
                if (!FindDirection(infos, edgeNormal) && DisplayHandle(window, context, location, edgeNormal))
                    infos.Add(new PullEdgeHandleInfo(location, edgeNormal, PullEdgeHandleType.Offset));

            }

            return infos;
        }

        protected override bool IsCurrentlyDraggingForward
        {
            get
            {
                return IsDriven || base.IsCurrentlyDraggingForward;
            }
        }

        /// <summary>
        /// Part mode never shows the handle and RealProfile always does. Plane mode shows it only
        /// when the location lies on the sketching plane and the direction lies in that plane. Any
        /// other mode hides it.
        /// </summary>
        private static bool DisplayHandle(IInteractionWindow window, IInteractionContext context, Point3D location, Direction dir)
        {
            switch (window.SectionMode)
            {
                case SectionMode.Part:
                    return false;
                case SectionMode.Plane:
                    IPlane sketchingPlane = context.SketchingPlane;
                    if (!sketchingPlane.ContainsPoint(location))
                        return false;
                    if (!dir.IsPerpendicularTo(sketchingPlane.DirZ))
                        return false;
                    return true;
                case SectionMode.RealProfile:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// An explicit direction takes precedence over the frame's Z axis; with neither,
        /// Direction.Zero is used.
        /// </summary>
        private static PullEdgeHandleInfo? GenerateHandleInfo(IInteractionContext context, ICollection<INominalEdge> allNomEdges,
            INominalEdge firstNomEdge, Point3D? hintPoint, IHasFrame frame, Direction? direction)
        {
            if (!TryGetLocation(context, firstNomEdge, hintPoint, out Point3D location))
                return null;

            if (direction != null)
            {
                Direction normal = direction.Value;
                return new PullEdgeHandleInfo(location, normal, PullEdgeHandleType.Offset);
            }
            if (frame != null)
                return new PullEdgeHandleInfo(location, frame.DirZ, PullEdgeHandleType.Offset);
            return new PullEdgeHandleInfo(location, Direction.Zero, PullEdgeHandleType.Offset);
        }

        /// <summary>
        /// A deleted edge yields no location. With new section modes and a sketching plane, the
        /// cross-section point nearest the hint is used. In every other case the edge midpoint is
        /// used.
        /// </summary>
        private static bool TryGetLocation(IInteractionContext context, INominalEdge nomEdge, Point3D? hintPoint, out Point3D location)
        {
            location = Point3D.Origin;
            if (nomEdge.IsDeleted)
                return false;
            if (LegacyHelper.NewSectionModes && context.SketchingPlane != null)
            {
                if (ToolHelper.TryGetCrossSectionPoint(context, nomEdge, hintPoint, out Point3D point))
                {
                    location = point;
                    return true;
                }

                //Place this here will get pull to point to work if the edge doesn't intersect
                if (IncubatorOptions.ValdanoMark)
                {
                    // The midpoint fallback is used only when the ValdanoMark option is on;
                    // otherwise no location is found.
                    location = nomEdge.ModelerEdge.MidPoint;
                    return true;
                }
                return false;
            }
            location = nomEdge.ModelerEdge.MidPoint;
            return true;
        }

        private static bool FindDirection(IEnumerable<PullEdgeHandleInfo> infos, Direction dir)
        {
            foreach (PullEdgeHandleInfo info in infos)
            {
                Direction testDir = info.Direction;
                if (testDir.IsParallelTo(dir, 5 * Accuracy.AngleAccuracy))
                    return true;
            }
            return false;
        }

        protected override SnapInstance Snap(ILine cursorRay, ref double dragValue)
        {
            return skipLinearSnap ? null : base.Snap(cursorRay, ref dragValue);
        }

        public override void RenderPreview(IGraphics render, double pixelSize)
        {
            // The preview draws only this handle's edge, moved by the handle's current
            // transformation.
            ToolHelper.RenderPreview(render, new[] { nomEdge }.Create(), Transformation);
        }
         
        protected override string NameForHandleId
        {
            get
            {
                /***
                 * The id of the tangent ModelerFace is only used when a PivotEdge, ExtrudeEdge or SheetMetalEdge
                 * pull is active and this is one of the primary edge handles.
                 ***/

                PullTool tool = this.Window.ActiveTool as PullTool;
                // Without an active PullTool, p is null and the name is null.
                IPuller p = tool == null ? null : tool.ActivePuller;
                if (p is PivotEdgePuller || p is ExtrudeEdgePuller || p is SheetMetalEdgePuller)
                {
                    if (base.Name.Contains("PullEdgeHandle"))
                    {
                        var face = this.Info.TangentFace;
                        // Each link is checked so that a deleted tangent face or modeler face
                        // falls back to null; offset handles built without a tangent face also
                        // fall back to null.
                        if (face != null
                            && face.IsDeleted == false
                            && face.ModelerFace != null
                            && face.ModelerFace.IsDeleted == false)
                        {
                            return face.ModelerFace.Key.Value.ToString();

                        }
                    }
                }
                return null;
            }
        }
    }

}
