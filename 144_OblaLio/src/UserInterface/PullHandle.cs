/*
 * Provides a draggable pull arrow that moves along a straight track line through its location. The
 * constructors choose the track direction and then call Initialize. The 3D rules use a given
 * direction, the face normal or the frame Z axis; the 2D rules use a cross-section plane and
 * curve. During a drag, Snap picks one of three routes: sketch snapping, a one-shot up-to-face
 * snap, or regular linear snapping. Each route rewrites the drag parameter and sets the snapped
 * flag that Render uses to highlight. When the handle is created, sheet-metal thickness may be
 * stored as a forced distance snap, which is halved for a symmetric pull.
 */
using System;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Base class for PullHandles.
    /// </summary>
    internal partial class PullHandle : TrackTransformHandle, ICustomHandle
    {
        /// <summary>
        /// Plane geometry of the pulled face, taken in Initialize; exposed through Plane and passed
        /// to linear snapping. It stays unset when the handle has no face.
        /// </summary>
        private IPlane planarSurface;
        /// <summary>
        /// Reset at the start of every Snap call and set true only when a snap result is accepted,
        /// so Render highlights only the current frame's snap.
        /// </summary>
        private bool snapped;
        /// <summary>
        /// Up-to target for the next Snap call only; Snap clears it right after using it.
        /// </summary>
        private SnapCandidate upToCandidate;
        private INominalFace nomFace;
        /// <summary>
        /// Sheet-metal thickness from GetSheetMetalDistanceSnap, or null when no forced snap
        /// applies.
        /// </summary>
        private double? forcedDistanceSnap;
        /// <summary>
        /// When true, Snap goes straight to SketchSnap and skips up-to and linear snapping.
        /// </summary>
        private bool isSketch;

        /// <summary>
        /// Builds a 3D handle: the direction comes from Get3DTrackDirection and then feeds the
        /// track in Initialize.
        /// </summary>
        protected PullHandle(IInteractionWindow window, Point3D location, INominalFace nomFace, Direction? direction, IHasFrame frame, double? forcedDistanceSnap) :
            base(window, location)
        {
            Direction trackDirection = Get3DTrackDirection(nomFace, direction, frame, null);
            Initialize(nomFace, trackDirection, forcedDistanceSnap);
        }

        /// <summary>
        /// Builds a handle on a cross-section: the direction comes from the section plane and
        /// curve, and Location must already be set by base for the curve projection.
        /// </summary>
        private PullHandle(IInteractionWindow window, Point3D location, INominalFace nomFace, ITrimmedCurve sectionCurve, IPlane plane, IHasFrame frame, double? forcedDistanceSnap)
            : base(window, location)
        {
            Direction trackDirection = Get2DTrackDirection(nomFace, sectionCurve, plane, frame);
            Initialize(nomFace, trackDirection, forcedDistanceSnap);
        }

        // The 3D handle of a face or of a sketch (CreateFor3D, CreateForSection): the track as the
        // 3D form finds it, with the sketch flag kept.
        private PullHandle(IInteractionWindow window, Point3D location, INominalFace nomFace, IHasFrame frame, Direction? direction, double? forcedDistanceSnap, bool isSketch)
            : this(window, location, nomFace, direction, frame, forcedDistanceSnap)
        {
            // Assigned after the chained constructor has run Initialize, which leaves this flag
            // alone.
            this.isSketch = isSketch;
        }


        /// <summary>
        /// Lays the track as a line through Location along the chosen direction, so the drag value
        /// is a parameter along that line. It also resets the snap state.
        /// </summary>
        private void Initialize(INominalFace nomFace, Direction trackDirection, double? forcedDistanceSnap)
        {
            this.SetTrack(TrimmedCurve.Create(new Line(Location, trackDirection)), true);
            this.snapped = false;
            this.upToCandidate = null;
            this.nomFace = nomFace;
            // A sketch handle from CreateForSection may have no face, in which case planarSurface
            // stays unset.
            if(nomFace != null)
                this.planarSurface = nomFace.ModelerFace.GetGeometry<IPlane>();
            this.forcedDistanceSnap = forcedDistanceSnap;
        }
        
        /// <summary>
        /// Returns an in-plane direction: first the frame Z axis flattened into the plane, else the
        /// in-plane perpendicular to the section curve.
        /// </summary>
        private Direction Get2DTrackDirection(INominalFace nomFace, ITrimmedCurve sectionCurve, IPlane plane, IHasFrame frame)
        {
            Direction trackDirection = Direction.Zero;
            // Try using the frame information first
            if (frame != null)
            {
                // Moves one unit along frame Z, projects back onto the plane and takes the offset
                // from the origin. If frame Z is along the plane normal, the projection lands on
                // the origin and the offset vector is zero, so the fallback below runs.
                Point3D frameLocation = plane.Origin + frame.DirZ.UnitVector;
                trackDirection = (((IHasSurface)plane).ProjectPoint(frameLocation).Point - plane.Origin).Direction;
            }

            // If that didnt work, try creating from the curve tangent and plane normal
            if (trackDirection.Equals(Direction.Zero))
            {
                // The curve tangent at the point nearest Location, crossed with the plane normal,
                // lies in the plane at right angles to the curve.
                trackDirection = Vector.Cross(sectionCurve.ProjectPointToCurve(Location).Tangent, plane.DirZ).Direction;

                //Flip direction if not aligned with curve normal
                //This prevents random flipping if the arrow is dragged in the opposite direction
                Direction normal = FaceGeometry.Normal(nomFace.ModelerFace, Location);
                // Example: the cross product gives (0,-1,0) and the face normal at Location is
                // (0,1,0); the dot product is -1, so the direction becomes (0,1,0).
                if (Vector.Dot(trackDirection, normal) < 0)
                {
                    trackDirection = -trackDirection;
                }

            }
            return trackDirection;
        }

        /// <summary>
        /// Picks the 3D track direction in priority order: a user direction, a given non-zero
        /// direction, the face normal (only with an empty secondary selection), and otherwise
        /// frame.DirZ, which then needs a non-null frame.
        /// </summary>
        private Direction Get3DTrackDirection(INominalFace nomFace, Direction? inDirection, IHasFrame frame, Direction? userDefinedDirection)
        {
            Direction trackDirection;
            if (userDefinedDirection.HasValue)
            {
                trackDirection = userDefinedDirection.Value;
            }
            else if (inDirection.HasValue && !inDirection.Value.IsZero)
            {
                trackDirection = inDirection.Value;
                // A given direction is flipped only when it points against the face normal by more
                // than the angular tolerance. Example: normal (0,0,1) and given (0,0,-1) give a
                // dot of -1, so the result is (0,0,1); nearly perpendicular directions keep their
                // sign.
                if (nomFace != null && !nomFace.IsDeleted && Vector.Dot(this.GetFaceNormal(nomFace.ModelerFace), trackDirection) < -Accuracy.AngleAccuracy)
                {
                    trackDirection = -trackDirection;
                }
            }
            else if (nomFace != null && !nomFace.IsDeleted && this.CurrentContext.SecondarySelection.Count == 0)
            {
                this.planarSurface = nomFace.ModelerFace.GetGeometry<IPlane>();
                INominalFace masterFace = Occurrence.GetMaster(nomFace);
                // For a subdivision face, the normal is read on the master face at the middle of
                // its parameter range.
                if (masterFace.ModelerFace is OblaLio.Modeler.ISubDivFace)
                {
                    trackDirection = masterFace.ModelerFace.EvalProportion(0.5, 0.5).Normal;
                    var masterOccurrence = nomFace as INominalFaceOcc;
                    // For an occurrence, that master-space normal is mapped into the occurrence's
                    // space so that it matches the displayed face.
                    if (masterOccurrence != null)
                        trackDirection = masterOccurrence.TransformFromMaster * trackDirection;
                }
                else
                    trackDirection = this.GetFaceNormal(nomFace.ModelerFace);
            }
            else
            {
                trackDirection = frame.DirZ;
            }

            return trackDirection;
        }

        private Direction GetFaceNormal(Modeler.IFace face)
        {
            // Uses the normal at the face's midpoint when that point lies on the face; otherwise
            // it uses the normal at the handle location, which sits on the handle's own position.
            return face.ContainsPoint(FaceGeometry.MidPoint(face)) ? FaceGeometry.Normal(face) : FaceGeometry.Normal(face, this.Location);
        }

        public INominalFace Face
        {
            get
            {
                return this.nomFace;
            }
        }

        public IPlane Plane
        {
            get
            {
                return this.planarSurface;
            }
        }
        
        /// <summary>
        /// Example: a thickness of 2.0 with symmetric pull both enabled and switched on gives 1.0;
        /// in every other case the stored value, including null, is returned unchanged.
        /// </summary>
        protected override double? ForcedDistanceSnap
        {
            get
            {
                if (this.forcedDistanceSnap.HasValue)
                {
                    var pullTool = this.Window.ActiveTool as PullTool;
                    if (pullTool != null && pullTool.Options.PullSymetric && pullTool.Options.EnablePullSymetric) { return 0.5 * this.forcedDistanceSnap;}
                }

                return this.forcedDistanceSnap;
            }
        }

        /// <summary>
        /// Snap function for the up to face handles
        /// </summary>
        /// <returns>SnapInstance.</returns>
        private SnapInstance SnapUpTo(ref double dragValue, SnapCandidate uptoCandidate)
        {
            // The point on the track for the current drag parameter.
            Point3D trackPoint = this.Track.Evaluate(dragValue).Point;

            //Snap to surface
            this.snapped = false;
            var geometry = new SnapFaceGeometry(CurrentContext);
            // The bounding-box diameter of the candidate is passed in as the size for the snap
            // search.
            var context = new SnapInfo(null, uptoCandidate, null, uptoCandidate.Bounded.GetBoundingBox(Matrix.Identity).Diameter, CurrentContext.SnapManager.SnapSettings);
            // The reference plane passes through Location shifted by the current drag displacement
            // and is normal to the handle direction.
            context.ReferencePlane = new Plane(Matrix.CreateTranslation(trackPoint - StartLocation) * this.Location, this.Direction);
            SnapInstance snap = null;
            // Only the last instance the enumeration yields is kept.
            foreach (SnapInstance inst in geometry.Snap(OblaLio.Geometry.Point3D.Origin, context))
                snap = inst;
            if (snap != null)
            {
                // The snap point is projected onto the track, then shifted by StartLocation minus
                // Location, undoing the shift applied to the reference plane.
                trackPoint = Matrix.CreateTranslation(StartLocation - this.Location) * this.Track.ProjectPoint(snap.SnapPoint).Point;
                // Turns the snapped point back into a track parameter, which replaces the caller's
                // drag value.
                dragValue = this.Track.ProjectPointToCurve(trackPoint).Param;
                this.snapped = true;
                return snap;
            }

            return null;
        }

        protected override SnapInstance Snap(ILine cursorRay, ref double dragValue)
        {
            this.snapped = false;
            // Sketch handles never set snapped, so Render does not highlight their snaps.
            if (this.isSketch)
            {
                // Sketch snapping
                return this.SketchSnap(cursorRay, ref dragValue);
            }

            if (this.upToCandidate != null)
            {
                var snap = this.SnapUpTo(ref dragValue, upToCandidate);
                // Cleared whether or not a snap was found, so the next call falls through to
                // regular snapping.
                this.upToCandidate = null;
                return snap;
            }

            //Regular snap
            var snapInstance = HandleHelper.ComputeLinearSnap(this, this.UnSnappedDragValue, this.Plane, this.Track.Curve as ILine, cursorRay, ref dragValue);
            if (snapInstance != null)
            {
                this.snapped = true;
            }

            return snapInstance;
        }

        private SnapInstance SketchSnap(ILine cursorRay, ref double dragValue)
        {
            SnapInstance result = null;
            Point3D trackPoint = this.Track.Evaluate(dragValue).Point;

            // Sketch solid snapping runs only when linear snapping is switched off; otherwise this
            // returns null and leaves dragValue unchanged.
            if (!this.CurrentContext.SnapManager.IsSnapLinearEnabled)
            {
                var referencePlane = new Plane(Matrix.CreateTranslation(trackPoint - StartLocation) * this.Location, this.Direction);
                result = this.CurrentContext.SnapManager.SnapSolid(cursorRay, referencePlane, null);

                // Update the stored Handle location to the snapped point
                if (result != null)
                {
                    // Same mapping as in SnapUpTo: project onto the track, undo the drag shift,
                    // then convert to a parameter.
                    trackPoint = Matrix.CreateTranslation(StartLocation - this.Location) * this.Track.ProjectPoint(result.SnapPoint).Point;
                    dragValue = this.Track.ProjectPointToCurve(trackPoint).Param;
                }
            }

            return result;
        }
       
        /// <summary>
        /// True when the active pull tool also holds an offset-face-curve handle; false for any
        /// other tool.
        /// </summary>
        private bool TogetherWithOffsetFaceCurveHandle
        {
            get
            {
                PullTool pullTool = this.Window.ActiveTool as PullTool;
                if (pullTool == null)
                {
                    return false;
                }

                foreach (IInteractionHandler handle in pullTool.Handles)
                {
                    if (handle is OffsetFaceCurveHandle)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// True when the active pull tool also holds a tangent-surfacing handle; false for any
        /// other tool.
        /// </summary>
        internal bool TogetherWithTangentSurfacingHandle
        {
            get
            {
                PullTool pullTool = this.Window.ActiveTool as PullTool;
                if (pullTool == null)
                {
                    return false;
                }

                foreach (IInteractionHandler handle in pullTool.Handles)
                {
                    if (handle is TangentSurfacingHandle)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

		/// <summary>
		/// Renders just the geometry needed for anchor face selection preview
		/// </summary>
		public override void RenderPreview(IGraphics render, double pixelSize)
		{
			ToolHelper.RenderPreview(render, this.nomFace, this.Transformation);
		}
		
		
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (this.IsDragging && this.snapped)
            {
                // Highlight the snap point
                render.DrawSnapManager();
            }
            
            var color = PullToolHelper.GetHandleColor(true, highLight);
            var cursorHints = CursorHintFlags.None;

            PullTool pullTool = this.Window.ActiveTool as PullTool;
            // Cursor hints are shown only outside anchor selection and only while the focused
            // handle is not an offset-face-curve handle; holding Control drops the face-select
            // toggle hint.
            if (pullTool != null && pullTool.TransformSelectMode != TransformSelectMode.Anchor)
            {
                // Let user know they can click and drag
                if (!(pullTool.FocusedHandle is OffsetFaceCurveHandle))
                {
                    cursorHints = ModifierKeyHelper.IsPressed(Keys.Control) ? CursorHintFlags.ConstrainedProfileCanvasEdit : CursorHintFlags.ToggleFaceSelect | CursorHintFlags.ConstrainedProfileCanvasEdit; 
                }
            }

            // The arrow is hidden while a different transform handle is selected, unless that
            // handle is an offset-face-curve handle.
            if (pullTool == null || pullTool.SelectedHandle == null || !(pullTool.SelectedHandle is TransformHandle) || pullTool.SelectedHandle == this || pullTool.SelectedHandle is OffsetFaceCurveHandle)
            {
                // The second direction is mapped through the inverse of the drag's undo-view
                // transform.
                PullToolHelper.DrawDoubleArrow(render, this.Window, this.Transformation * this.Location, this.Direction, this.TransformToUndoViewTransformationDuringDrag.Inverse * this.Direction, color, cursorHints, this.IsEffectivelyLocked);
            }
            // Always returns false.
            return false;
        }

        protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
        {
            Direction pullDirection = this.Direction;
            Point3D origin = this.Transformation * Location;
            // No custom hit radius is set for the arrow line.
            hitRadius = null;

            return PullToolHelper.GetArrowLine(render, true, origin, pullDirection);
        }

        public override Point3D DimensionReferenceLocation
        {
            get
            {
                // Example: Location (0,0,10), direction +Z and offset 2 give (0,0,8), a point
                // behind the handle.
                return this.Location - this.Direction * this.DimensionReferenceOffset;
            }
        }

        /// <summary>
        /// Don't select anything, just handle angle preview in DuringDrag.
        /// </summary>
        protected override bool SuppressHandleSelection(bool primaryView)
        {
            // The tangent-surfacing check comes first, so it wins over an offset-face-curve handle
            // when both are present.
            if (TogetherWithTangentSurfacingHandle)
            {
                return true;
            }
            
            if(TogetherWithOffsetFaceCurveHandle)
            {
                return false;
            }

            // Otherwise selection is suppressed when base asks for it or one of the legacy version
            // checks applies.
            return base.SuppressHandleSelection(primaryView) || LegacyBehavior.IsLegacy(1.18) || (LegacyBehavior.IsCurrent(1.185) && primaryView);
        }

        public static PullHandle CreateFor3D(PullTool tool, Point3D location, INominalFace nomFace, Direction? direction, IFrame frame)
        {
            // The forced distance snap is computed once here, from the face and the current
            // extrude type.
            return new PullHandle(tool.Window, location, nomFace, direction, frame, PullHandle.GetSheetMetalDistanceSnap(tool, nomFace, tool.Options.ExtrudeType));
        }

        public static PullHandle CreateFor3D(PullTool tool, Point3D location, INominalFace nomFace, IFrame frame, Direction? userDefinedDirection, bool isSketch)
        {
            // Passes the direction and the sketch flag to the constructor that keeps the flag.
            return new PullHandle(tool.Window, location, nomFace, frame, userDefinedDirection, PullHandle.GetSheetMetalDistanceSnap(tool, nomFace, tool.Options.ExtrudeType), isSketch);
        }

        public static PullHandle CreateForSection(PullTool tool, IInteractionContext context, INominalFace nomFace, IFrame secondaryFrame, IFrame frame, bool isSketch)
        {
            if (isSketch)
            {
                // A sketch handle sits at the frame origin, with no forced snap, and may have no
                // face.
                return new PullHandle(tool.Window, frame.Origin, nomFace, frame, null, null, true);
            }

            if (nomFace == null)
            {
                return null;
            }

            ITrimmedCurve sectionCurve;
            IPlane plane;
            // Returns null when no cross-section curve and plane can be found for the face.
            if (!ToolHelper.TryGetCrossSectionCurve(context, nomFace, null, out sectionCurve, out plane))
            {
                return null;
            }

            // The handle starts at the curve midpoint; only secondaryFrame steers the in-plane
            // direction in this path.
            return new PullHandle(tool.Window, sectionCurve.MidPoint, nomFace, sectionCurve, plane, secondaryFrame, PullHandle.GetSheetMetalDistanceSnap(tool, nomFace, tool.Options.ExtrudeType));
        }

        /// <summary>
        /// Returns the sheet-metal thickness only when every check passes: there is a face, sheet
        /// metal is enabled, the extrusion is not an add, the part has sheet-metal behavior, the
        /// body is open, and the part is the window's current part. Otherwise it returns null.
        /// </summary>
        private static double? GetSheetMetalDistanceSnap(PullTool tool, INominalFace nomFace, ExtrudeType extrudeType)
        {
            if (nomFace == null)
            {
                return null;
            }

            if (!tool.SelectionCache.SheetMetalEnabled)
            {
                return null;
            }

            if (extrudeType == ExtrudeType.Add || extrudeType == ExtrudeType.AddNew)
            {
                return null;
            }

            var part = nomFace.GetParent<IPart>();
            var sheetMetalBehavior = SheetMetalBehavior.GetBehavior(part);
            if (sheetMetalBehavior == null)
            {
                return null;
            }

            if ((nomFace.Parent.Form as IBodyForm).Body.IsClosedBody)
            {
                return null;
            }

            if (part == CurrentPartHelper.GetCurrentPart(tool.Window))
            {
                return sheetMetalBehavior.Thickness;
            }

            return null;
        }

        public override void GetDragThresholdParameters(ref int pixels, ref int milliseconds)
        {
            var pullTool = Window.ActiveTool as PullTool;
            if (pullTool != null)
            {
                // With a blend puller the time threshold drops to zero; the pixel threshold is
                // left as passed in.
                if (pullTool.ActivePuller is BlendPuller)
                {
                    milliseconds = 0;
                }
            }
        }

        /// <summary>
        /// Pull handles can be anchored.
        /// </summary>
        public bool CanAnchor => true;

        protected void ReverseHandle()
        {
            // Reverses the track so that the handle points the opposite way.
            this.SetTrack(TrimmedCurve.ReverseTrimmedCurve(this.Track), true);
        }
    }  
}
