/*
 * Works out where the transform tool's handle gizmo sits and how it is oriented, and also sets its
 * snap planes and handle focus. GetHandleFrame runs the main pipeline: GetSelectionFrame refreshes
 * the selection cache and builds a frame from the section datum or the selected objects. The frame
 * is then adjusted in order for the anchor, radial move, stored orientation, handle orientation
 * and centre overrides, last sketched point, move-along curve and sketching plane. The steps share
 * state through selectionCache, mode, handleOrientation, handleCenter, radialMoveInformation and
 * MoveToolHandle. The focus setter and ResetHandles both remove any XYZDimension overlay before
 * reworking the handles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.Sketch;
using Plane = OblaLio.Geometry.Plane;
namespace OblaLio.UserInterface
{
    internal partial class TransformTool : MoveableTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, 
        IHasSmtToolPersonality, ICustomBackgroundRender, IHasToolOptions, 
        IHasToolProxy, ITool, IUndoableState<TransformTool.UndoState>, ICustomCursor, 
        IHasToolHints, Commands.IHasRulerDimension, ICustomUIDimensionSelectability, 
        ITreeHandler, ICustomSortSelectionPostFilter, ISelectionPostFilter, 
        IHasMinimalInfo, ICurveGroupTool
    {
        /// <summary>
        /// When the selection yields a curve, the frame's origin is projected onto the full curve,
        /// and the frame is rebuilt at that point and aligned to the curve tangent there. The curve
        /// comes back through moveAlongCurve, and when there is none the frame is returned
        /// unchanged.
        /// </summary>
        private Geometry.IFrame ModifyFrameForMoveAlongTrajectory(Geometry.IFrame currentFrame, out CurvedPatternGenerator moveAlongCurve)
        {
            moveAlongCurve = this.GetMoveAlongCurveFromSelection();
            if (moveAlongCurve != null)
            {
                Geometry.ICurveEvaluation curveEvaluation = ((IHasCurve)moveAlongCurve.FullCurve).ProjectPoint(currentFrame.Origin);
                // When Z already equals the tangent, the existing X and Y axes are kept, so the
                // handles do not spin. Otherwise the frame is rebuilt from the point and tangent
                // alone.
                if (currentFrame.DirZ == curveEvaluation.Tangent)
                {
                    return new Frame(curveEvaluation.Point, currentFrame.DirX, currentFrame.DirY);
                }
                return new Frame(curveEvaluation.Point, curveEvaluation.Tangent);
            }
            return currentFrame;
        }

        /// <summary>
        /// The origin is handed to MoveToolHandle, and the handle's Location is read back
        /// afterwards. So what the handle does with the point decides the new origin, while the
        /// axes stay as they were.
        /// </summary>
        private Geometry.IFrame ModifyFrameForAnchor(Geometry.IFrame currentFrame)
        {
            if (this.MoveToolHandle == null)
            {
                return currentFrame;
            }
            this.MoveToolHandle.UpdateLocation(currentFrame.Origin);
            return new Frame(
                this.MoveToolHandle.Location, currentFrame.DirX, currentFrame.DirY);
        }

        /// <summary>
        /// Returns true with the midpoint of the first edge of bendNomFace whose neighbouring face
        /// is one of the joggle's neutral faces, together with that face. It fails with default
        /// outputs when the joggle has no common nominal body, has no neutral faces, or no edge
        /// borders one. Every edge visited is cast to IDesignEdge before the neutral check.
        /// </summary>
        private bool FindApproximateNeutralFace(ISheetMetalJoggle joggle,
            INominalFace bendNomFace, out INominalFace adjacentNeutralFace,
            out Point3D pt)
        {
            // The body itself is discarded, and only its existence is required.
            if (!NominalHelper.TryGetCommonNominalBody<ISheetMetalJoggle>(
                    CollectionHelper.Collection<ISheetMetalJoggle>(joggle), out INominalBody _))
            {
                return TryGetHelper.Failed<INominalFace, Point3D>(out adjacentNeutralFace, out pt);
            }
            ICollection<INominalFace> neutralFaces = SheetMetalJoggle.FindNeutralFaces(joggle);
            if (neutralFaces.Count == 0)
            {
                return TryGetHelper.Failed<INominalFace, Point3D>(out adjacentNeutralFace, out pt);
            }
            foreach (INominalEdge edge in bendNomFace.Edges)
            {
                Modeler.IEdge modelerEdge = ((IDesignEdge)edge).ModelerEdge;
                INominalFace adjacentFace = NominalFaceHelper.GetAdjacentFace(bendNomFace, edge);
                if (neutralFaces.Contains(adjacentFace))
                {
                    pt = ((ITrimmedCurve)modelerEdge).MidPoint;
                    adjacentNeutralFace = adjacentFace;
                    return true;
                }
            }
            return TryGetHelper.Failed<INominalFace, Point3D>(out adjacentNeutralFace, out pt);
        }

        /// <summary>
        /// Passes CurrentContext through to the shared helper and changes nothing else.
        /// </summary>
        private bool TryGetFrameForEdgePointsInLaminarFaces(ICollection<IEvaluation> selections, out Geometry.IFrame frame)
        {
            return TransformHelper.TryGetFrameForEdgePointsInLaminarFaces(this.CurrentContext, selections, out frame);
        }

        /// <summary>
        /// Builds the frame from the given objects, with patterns expanded into their members.
        /// Reference images that fail IsValid are dropped, and every other kind of object is kept.
        /// The selection cache supplies the surrounding context, and the helper sets freedom and
        /// transformations.
        /// </summary>
        private Geometry.IFrame GetFrameForObjects(
            ICollection<IEvaluation> selections, Geometry.IFrame previousFrame, 
            ref PlacementFreedomType freedom,
            out Geometry.Transformations transformations)
        {
            selections = TransformTool.DownSelectPatternToMembers(selections);
            List<IEvaluation> validSelections = new List<IEvaluation>(selections.Count);
            foreach (IEvaluation evaluation in (IEnumerable<IEvaluation>)selections)
            {
                if (!(evaluation is IRefImage) || this.IsValid(evaluation, false))
                {
                    validSelections.Add(evaluation);
                }
            }
            return TransformHelper.GetFrameForObjects((ICollection<IEvaluation>)validSelections,
                previousFrame, this.CurrentContext, this.SelectionCache.Selection,
                this.SelectionCache.ModifiedSelection, this.SelectionCache.SelectionPoints,
                this.SelectionCache.SelectedFaces, this.SelectionCache.FirstSelectedFace,
                this.SelectionCache.SelectedFilletWelds,
                this.SelectionCache.SelectedWeldPoints,
                this.SelectionCache.IsFoldedSheetMetalPart,
                this.SelectionCache.SheetMetalBehavior, ref freedom, out transformations,
                false);
        }

        /// <summary>
        /// Returns a copy in which each pattern whose members all have only non-null faces is
        /// replaced by those members, appended at the end. For example, [A, P] with P's members M1
        /// and M2 fully resolved becomes [A, M1, M2]. A pattern with any null face stays as the
        /// pattern. Walking the original collection while editing the copy keeps the loop valid. A
        /// member that was already selected is added again.
        /// </summary>
        public static ICollection<IEvaluation> DownSelectPatternToMembers(
            ICollection<IEvaluation> selections)
        {
            List<IEvaluation> source = new List<IEvaluation>((IEnumerable<IEvaluation>)selections);
            foreach (IPattern pattern in Walk.Filter<IPattern>((IEnumerable)selections))
            {
                if (!((IEnumerable<IPatternMember>)pattern.Members)
                    .Any<IPatternMember>((Func<IPatternMember, bool>)(member =>
                    ((IEnumerable<INominalFace>)member.Faces).Any<INominalFace>(
                        (Func<INominalFace, bool>)(nomFace => nomFace == null)))))
                {
                    source.Remove((IEvaluation)pattern);
                    source.AddRange((IEnumerable<IEvaluation>)((IEnumerable<IPatternMember>)pattern.Members)
                        .Cast<IEvaluation>());
                }
            }
            return (ICollection<IEvaluation>)source;
        }

        /// <summary>
        /// Counts how many of a's three axes are parallel to some axis of b, giving a result from 0
        /// to 3. The stored index only marks that a match was found. For example, a turned 90°
        /// about Z relative to b scores 3, and turned 45° about Z scores 1, since only Z still
        /// matches.
        /// </summary>
        private static int MatchingAxes(Geometry.Matrix a, Geometry.Matrix b)
        {
            int xMatch = -1;
            int yMatch = -1;
            int zMatch = -1;
            for (int index = 0; index < 3; ++index)
            {
                if (a.DirX.IsParallelTo(b.GetAxisDirection(index)))
                {
                    xMatch = index;
                    break;
                }
            }
            for (int index = 0; index < 3; ++index)
            {
                if (a.DirY.IsParallelTo(b.GetAxisDirection(index)))
                {
                    yMatch = index;
                    break;
                }
            }
            for (int index = 0; index < 3; ++index)
            {
                if (a.DirZ.IsParallelTo(b.GetAxisDirection(index)))
                {
                    zMatch = index;
                    break;
                }
            }
            int count = 0;
            if (xMatch != -1)
            {
                ++count;
            }
            if (yMatch != -1)
            {
                ++count;
            }
            if (zMatch != -1)
            {
                ++count;
            }
            return count;
        }

        private Geometry.IFrame ModifyFrameToForceGizmoOnPlane(Geometry.IFrame frame)
        {
            Geometry.IPlane sketchingPlane = this.CurrentContext.SketchingPlane;
            Geometry.Point3D origin = frame.Origin;
            // In section-plane mode the origin is dropped onto the sketching plane and then
            // recentred on screen.
            if (this.mode == TransformToolMode.SectionPlane && sketchingPlane != null)
            {
                origin = sketchingPlane.ProjectPoint(origin).Point;
                origin = TransformHelper.GetCenterOnScreen(origin, sketchingPlane, this.CurrentContext);
            }
            // In Away or Toward section modes the origin is projected onto the plane again, and
            // with new section modes the whole frame is rebuilt as well.
            if ((((IHostWindow)this.Window).SectionMode == SectionMode.Away ||
                ((IHostWindow)this.Window).SectionMode == SectionMode.Toward) &&
                sketchingPlane != null)
            {
                origin = sketchingPlane.ProjectPoint(origin).Point;
                if (LegacyHelper.NewSectionModes)
                {
                    Geometry.Direction dirX;
                    // The first of the frame's Z, X and Y axes that is perpendicular to the plane
                    // normal becomes the new X axis. Because such an axis lies in the plane, it
                    // falls back to the plane's own X. Crossing the normal with it gives a Y that
                    // also lies in the plane.
                    if (frame.DirZ.IsPerpendicularTo(sketchingPlane.DirZ))
                    {
                        dirX = frame.DirZ;
                    }
                    else if (frame.DirX.IsPerpendicularTo(sketchingPlane.DirZ))
                    {
                        dirX = frame.DirX;
                    }
                    else if (frame.DirY.IsPerpendicularTo(sketchingPlane.DirZ))
                    {
                        dirX = frame.DirY;
                    }
                    else
                    {
                        dirX = sketchingPlane.DirX;
                    }
                    Geometry.Direction dirY = Geometry.Vector.Cross(sketchingPlane.DirZ, dirX).Direction;
                    // The point is recentred on screen only when the projected origin is not
                    // reported as on the plane.
                    if (!sketchingPlane.ContainsPoint(origin))
                    {
                        origin = sketchingPlane.ProjectPoint(origin).Point;
                        origin = TransformHelper.GetCenterOnScreen(origin, sketchingPlane, this.CurrentContext);
                    }
                    frame = new Frame(origin, dirX, dirY);
                }
            }
            // Keeps whichever axes the frame has by now, and only the origin is replaced.
            return new Frame(origin, frame.DirX, frame.DirY);
        }

        /// <summary>
        /// Returns null in section-plane mode when the section is hidden or no section datum can be
        /// found. It replaces sectionDatum when the current one is not valid for the window's
        /// section plane. In other modes it uses the given selections, or the cached selection when
        /// those are null or empty. The selection cache is refreshed from the window unless
        /// updatingSelectionCache is set.
        /// </summary>
        private Geometry.IFrame GetSelectionFrame(Geometry.IFrame previousFrame, 
            ref PlacementFreedomType freedom, ICollection<IEvaluation> selections,
            out Geometry.Transformations transformations)
        {
            // All (every flag bit set) is returned unchanged whenever the section-plane path
            // runs, since only GetFrameForObjects assigns transformations.
            transformations = Geometry.Transformations.All;
            IInteractionWindow window = this.Window;
            if (!(bool)this.updatingSelectionCache)
            {
                this.selectionCache.Update(window);
            }
            if (this.mode == TransformToolMode.SectionPlane)
            {
                if (!((IHasSectionSite)window).ShowSection)
                {
                    return (Geometry.IFrame)null;
                }
                if (!this.IsSectionDatumValid(((IHasSectionSiteReadOnly)window).SectionPlane))
                {
                    this.sectionDatum = SectionPlaneHelper.GetSectionDatumForTransform(window);
                }
                if (this.sectionDatum == null)
                {
                    return (Geometry.IFrame)null;
                }
            }
            Geometry.IFrame frame;
            if (this.mode == TransformToolMode.SectionPlane)
            {
                frame = this.GetFrameForSectionPlane();
            }
            else
            {
                frame = this.GetFrameForObjects(selections == null || selections.Count == 0 ? 
                    (ICollection<IEvaluation>)this.selectionCache.Selection : selections, 
                    previousFrame, ref freedom, out transformations);
                // While a section is shown, the object frame is turned a quarter turn about its Z
                // axis, so new X is old Y and new Y is minus old X, and Z is unchanged.
                if (frame != null && ((IHasSectionSite)window).ShowSection)
                {
                    frame = new Frame(frame.Origin, frame.DirY, -frame.DirX);
                }
            }
            return frame;
        }

        /// <summary>
        /// All outputs are defaulted first, so a null return leaves moveAlongCurve null, both flips
        /// false and freedom zero. The order of the adjustments matters, because each later step
        /// overrides the origin or axes set by an earlier one.
        /// </summary>
        private Geometry.IFrame GetHandleFrame(out CurvedPatternGenerator moveAlongCurve,
            out bool flipX, out bool flipY, out PlacementFreedomType freedom,
            out Geometry.Transformations transformations)
        {
            moveAlongCurve = (CurvedPatternGenerator)null;
            flipX = flipY = false;
            freedom = (PlacementFreedomType)0;
            // The selection frame is kept as selectionFrame so the final transformations can be
            // updated relative to where the selection itself sits, not the adjusted handle.
            IFrame selectionFrame = this.GetSelectionFrame((IFrame)null, ref freedom, (ICollection<IEvaluation>)null, out transformations);
            if (selectionFrame == null)
            {
                return (Geometry.IFrame)null;
            }
            IFrame frame = this.ModifyFrameForAnchor(selectionFrame);
            IFrame adjustedFrame = TransformHelper.ModifyFrameForRadialMove(frame, selectionFrame, this.radialMoveInformation);
            // This origin is the one after anchor and radial adjustment, and it is compared at the
            // end to decide whether the move handle must be relocated.
            Geometry.Point3D origin = adjustedFrame.Origin;
            // An orientation stored for this selection replaces the axes and keeps the origin.
            Geometry.Matrix orientation = StoreTransformToolOrientationCommand.GetStoredOrientation(this.Window).GetOrientation(this.SelectionCache.ModifiedSelection);
            if (orientation != (Geometry.Matrix)null)
            {
                adjustedFrame = new Frame(adjustedFrame.Origin, orientation.DirX, orientation.DirY);
            }
            // The handle orientation and centre overrides below apply only when the legacy check
            // for this value is false.
            if (!LegacyBehavior.IsLegacy(1.143))
            {
                if (this.handleOrientation != null)
                {
                    // The remembered handle orientation, and its flip flags, are used only when
                    // there is no radial move or the radial data accepts a handle at handleCenter,
                    // or at the current origin, pointing along that X axis.
                    if (this.radialMoveInformation == null || this.radialMoveInformation.IsHandleFitForRadial(
                        this.handleCenter ?? adjustedFrame.Origin, this.handleOrientation.DirX))
                    {
                        adjustedFrame = new Frame(adjustedFrame.Origin, this.handleOrientation.DirX, this.handleOrientation.DirY);
                        flipX = this.flipX;
                        flipY = this.flipY;
                    }
                }
                if (this.handleCenter.HasValue)
                {
                    adjustedFrame = new Frame(this.handleCenter.Value, adjustedFrame.DirX, adjustedFrame.DirY);
                }
            }
            // In section-plane mode the last sketched point, when present, takes over as the
            // origin.
            if (this.mode == TransformToolMode.SectionPlane && this.LastSketchedPoint.HasValue)
            {
                adjustedFrame = new Frame(this.LastSketchedPoint.Value, adjustedFrame.DirX, adjustedFrame.DirY);
            }
            if (this.mode != TransformToolMode.SectionPlane)
            {
                adjustedFrame = this.ModifyFrameForMoveAlongTrajectory(adjustedFrame, out moveAlongCurve);
            }
            adjustedFrame = this.ModifyFrameToForceGizmoOnPlane(adjustedFrame);
            // When the later steps moved the origin, the handle's anchor is reset and it is placed
            // at the final origin, so it stays with the gizmo.
            if (this.MoveToolHandle != null && adjustedFrame.Origin != origin)
            {
                this.MoveToolHandle.ResetAnchor();
                this.MoveToolHandle.UpdateLocation(adjustedFrame.Origin);
            }
            // With a radial move the transformations are left for ModifyHandlesForRadialMove to
            // set. Otherwise they are remapped from the selection frame onto the adjusted frame.
            if (this.radialMoveInformation == null)
            {
                transformations = Geometry.TransformationsHelper.Update(transformations, selectionFrame, adjustedFrame);
            }
            this.ModifyHandlesForRadialMove(selectionFrame, ref adjustedFrame, ref transformations);
            return adjustedFrame;
        }

        /// <summary>
        /// Does nothing unless radial move data exists and either a radial direction is needed or
        /// there is more than one input group. The frame is reoriented about the radial axis,
        /// except in Away or Toward section modes that have a sketching plane.
        /// </summary>
        private void ModifyHandlesForRadialMove(Geometry.IFrame selectionFrame, 
            ref Geometry.IFrame currentFrame, ref Geometry.Transformations transformations)
        {
            if (this.radialMoveInformation == null)
            {
                return;
            }
            bool needRadialDirection = this.radialMoveInformation.NeedRadialDirection;
            if (!needRadialDirection && this.radialMoveInformation.NumberOfInputGroups <= 1)
            {
                return;
            }
            // With a handle centre the current origin is kept, and otherwise the gizmo moves to
            // the origin of the radial axis.
            Geometry.Point3D frameOrigin = this.handleCenter.HasValue
                ? ((Geometry.IHasOrigin)currentFrame).Origin
                : ((Geometry.IHasOrigin)this.radialMoveInformation.RadialMoveAxis).Origin;

            Geometry.Direction direction = ((Geometry.IHasDirection)this.radialMoveInformation.RadialMoveAxis).Direction;
            // The radial direction points from the selection origin's foot on the axis out to that
            // origin. It is zero when the selection origin lies on the axis.
            Geometry.Direction radialDirection = (((Geometry.IHasOrigin)selectionFrame).Origin - ((Geometry.IHasCurve)this.radialMoveInformation.RadialMoveAxis)
                .ProjectPoint(((Geometry.IHasOrigin)selectionFrame).Origin).Point).Direction;
            if (((IHostWindow)this.Window).SectionMode != SectionMode.Away &&
                ((IHostWindow)this.Window).SectionMode != SectionMode.Toward ||
                this.CurrentContext.SketchingPlane == null)
            {
                // A remembered handle orientation keeps the current axes. Otherwise X points
                // radially and Y is the axis direction crossed with X.
                Geometry.Direction dirX = this.handleOrientation != null
                    ? ((Geometry.IHasFrame)currentFrame).DirX
                    : radialDirection;
                Geometry.Direction dirY = this.handleOrientation != null
                    ? ((Geometry.IHasFrame)currentFrame).DirY
                    : Geometry.Vector.Cross(direction, dirX).Direction;
                // A zero X, when the selection sits on the axis and there is no handle
                // orientation, cannot define axes, so the frame is built around the axis direction
                // instead.
                if (!dirX.IsZero)
                {
                    currentFrame = (Geometry.IFrame)new Frame((Geometry.Point3D)frameOrigin, dirX, dirY);
                }
                else
                {
                    currentFrame = (Geometry.IFrame)new Frame((Geometry.Point3D)frameOrigin, direction);
                }
            }
            if (!needRadialDirection)
            {
                return;
            }
            // The transformations value becomes TranslateX, TranslateY or TranslateZ, for the
            // handle axis that lies closest to the radial direction.
            transformations = Geometry.Transformations.TranslateX;
            // Any non-zero X component keeps TranslateX, switching to TranslateY only when X is
            // parallel to the axis, and a zero radial direction takes the same branch. Y and Z are
            // compared only when the radial direction is perpendicular to X, the larger one
            // winning and ties going to Y. For example, components (0, 1, 0) give TranslateY.
            double bestComponent = Math.Abs(Geometry.Vector.Dot((Geometry.Vector)radialDirection, ((Geometry.IHasFrame)currentFrame).DirX));
            if (radialDirection.IsZero || !Geometry.Accuracy.LengthIsZero(bestComponent))
            {
                if (((Geometry.IHasFrame)currentFrame).DirX.IsParallelTo(direction))
                {
                    transformations = Geometry.Transformations.TranslateY;
                    return;
                }
            }
            else
            {
                double yComponent = Math.Abs(Geometry.Vector.Dot((Geometry.Vector)radialDirection, ((Geometry.IHasFrame)currentFrame).DirY));
                if (yComponent > bestComponent)
                {
                    bestComponent = yComponent;
                    transformations = Geometry.Transformations.TranslateY;
                }
                double zComponent = Math.Abs(Geometry.Vector.Dot((Geometry.Vector)radialDirection, ((Geometry.IHasFrame)currentFrame).DirZ));
                if (zComponent <= bestComponent)
                {
                    return;
                }
                transformations = Geometry.Transformations.TranslateZ;
            }
        }

        /// <summary>
        /// The frame is returned unchanged, and only the two flip flags are computed, each from
        /// ShouldFlip on its axis.
        /// </summary>
        private Geometry.IFrame ModifyFrameToPointHandlesTowardUser(
            Geometry.IFrame frame, out bool flipX, out bool flipY)
        {
            flipX = this.ShouldFlip(frame.DirX);
            flipY = this.ShouldFlip(frame.DirY);
            return frame;
        }

        /// <summary>
        /// A planar datum gives its own plane. A line gives a plane through its origin that
        /// contains the line, spanned by its direction and an arbitrary perpendicular. A point
        /// gives a plane through it with the global X and Y directions. Any other datum gives null.
        /// </summary>
        private static Geometry.IPlane GetPlane(IDatumBase datum)
        {
            if (datum is IDatumPlanarBase datumPlanarBase)
            {
                return datumPlanarBase.Plane;
            }
            if (datum is IDatumLine datumLine)
            {
                Geometry.ILine line = datumLine.Line;
                Geometry.Direction direction = ((Geometry.IHasDirection)line).Direction;
                Geometry.Direction arbitraryPerpendicular = 
                    ((Geometry.IHasDirection)line).Direction.ArbitraryPerpendicular;
                return (Geometry.IPlane)new Plane(((Geometry.IHasOrigin)line).Origin, direction, arbitraryPerpendicular);
            }
            return !(datum is IDatumPoint datumPoint) ? (Geometry.IPlane)null : (Geometry.IPlane)new Plane(datumPoint.Point, Geometry.Direction.DirX, Geometry.Direction.DirY);
        }

        /// <summary>
        /// The translation snap plane comes from a non-deleted datum that is the first selected
        /// object, looked up only when the modified selection is non-empty. Failing that it is the
        /// plane of a face found at the frame origin, and then the window's selected plane. The
        /// rotation snap plane comes from the first usable object, or from the section datum in
        /// section-plane mode.
        /// </summary>
        private void DetermineTransformSnapPlanes(
            Geometry.IFrame frame, out Geometry.IPlane snapPlaneTranslate,
            out Geometry.IPlane snapPlaneRotate, out IDatumBase datum)
        {
            datum = (IDatumBase)null;
            if (this.selectionCache.ModifiedSelection.Count > 0)
            {
                datum = this.selectionCache.FirstSelectedObject as IDatumBase;
                if (datum != null && datum.IsDeleted)
                {
                    datum = (IDatumBase)null;
                }
            }
            snapPlaneTranslate = (Geometry.IPlane)null;
            if (datum != null)
            {
                snapPlaneTranslate = TransformTool.GetPlane(datum);
            }
            else
            {
                INominalFace nomFace = ToolHelper.TryFindFaceFromComponentOrSolid(
                    this.selectionCache.FirstSelectedObject, frame.Origin);
                if (nomFace != null)
                {
                    snapPlaneTranslate = 
                        nomFace.ModelerFace.GetSurface<Geometry.IPlane>();
                }
                // The window's selected plane is used when no face is found or the face gives no
                // plane.
                if (snapPlaneTranslate == null)
                {
                    snapPlaneTranslate = ToolHelper.GetSelectedPlane(
                        this.Window, this.CurrentContext);
                }
            }
            snapPlaneRotate = (Geometry.IPlane)null;
            // Candidates are tried in order: face, edge, sketch curve in mode 0, coordinate
            // system, then a reference image whose placement is not locked. A deleted pick is
            // discarded, and the datum is then the fallback.
            IEvaluation firstObject = CommandHelper.GetFirstNominalFace(
                this.selectionCache.ModifiedSelection);
            if (firstObject == null)
            {
                firstObject = ToolHelper.GetFirstObject<INominalEdge>(
                    this.selectionCache.ModifiedSelection);
            }
            if (firstObject == null && this.Mode == 0)
            {
                firstObject = ToolHelper.GetFirstObject<ISketchCurve>(
                    this.selectionCache.ModifiedSelection);
            }
            if (firstObject == null)
            {
                firstObject = this.selectionCache.FirstSelectedObject as ICoordinateSystem;
            }
            if (firstObject == null && this.selectionCache.FirstSelectedObject is IRefImage
                    firstSelectedObject && (firstSelectedObject.Lock & RefImageLock.Placement) != RefImageLock.Placement)
            {
                firstObject = (IEvaluation)firstSelectedObject;
            }
            if (firstObject != null && firstObject.IsDeleted)
            {
                firstObject = (IEvaluation)null;
            }
            IEvaluation planeSource = mode != TransformToolMode.SectionPlane
                ? (firstObject ?? (IEvaluation)datum)
                : (IEvaluation)this.sectionDatum;
            // A face gives a plane at its midpoint with the face normal. Other sources give a
            // plane only if they implement IDatum, and otherwise the rotation plane stays null.
            if (planeSource is INominalFace nominalFace)
            {
                Modeler.IFace modelerFace = nominalFace.ModelerFace;
                snapPlaneRotate = (Geometry.IPlane)new Plane((Geometry.Point3D)Modeler.FaceGeometry.MidPoint(modelerFace), (Geometry.Direction)Modeler.FaceGeometry.Normal(modelerFace));
            }
            else
            {
                if (!(planeSource is IDatum planeDatum))
                {
                    return;
                }
                snapPlaneRotate = planeDatum.Plane;
            }
        }

        protected override void RemoveHandles()
        {
            base.RemoveHandles();
            // After the base removal, the setupFromProxy flag is cleared, so the next setup no
            // longer counts as coming from a proxy.
            this.setupFromProxy = false;
        }

        public override IInteractionHandler FocusedHandle
        {
            get => base.FocusedHandle;
            set
            {
                // Setting focus removes any XYZDimension overlay and re-enables every handle.
                TransformTool.XYZDimension xyzDimension = ((IEnumerable)((UIObject)this.Window.RootUIObject).UIObjects)
                    .OfType<TransformTool.XYZDimension>().FirstOrDefault<TransformTool.XYZDimension>();
                if (xyzDimension != null)
                {
                    ((UIObject)xyzDimension).Parent.Remove((UIObject)xyzDimension);
                    foreach (IInteractionHandler handle in this.Handles)
                        handle.IsEnabled = true;
                }
                // This is compared before the base property is assigned, because afterwards the
                // two would always be equal. The transform command's handle is updated only on a
                // real change with no symmetric plane. A handle that is not a TrackTransformHandle
                // is passed as null.
                bool focusChanged = this.FocusedHandle != value;
                if (focusChanged && this.transformCommand.SymmetricPlane == null)
                {
                    this.UpdateTransformCommandHandle(value as TrackTransformHandle);
                }
                base.FocusedHandle = value;
                this.SetupDimensionStalkers(this.selectionCache.ModifiedSelection, null);
                // The ruler dimension is created only when focus moves onto a translate handle and
                // a base point exists.
                if (focusChanged && value is TranslateHandle && this.basePoint.HasValue)
                {
                    this.CreateRulerDimension(false);
                }
                TransformTool.SetFocusedDimensionText(value, this.Handles);
                this.UpdateDimScheme();
            }
        }

        /// <summary>
        /// Uses the last RotateBendWallHandle in the list, found by walking it in reverse. Nothing
        /// happens when focus is null or no such handle exists. Focusing a translate handle clears
        /// the keyboard focus, and focusing any other handle puts keyboard focus on the wall
        /// handle's ruler dimension text.
        /// </summary>
        private static void SetFocusedDimensionText(IInteractionHandler focusedHandle, IList<IInteractionHandler> handles)
        {

            if (focusedHandle == null)
            {
                return;
            }

            RotateBendWallHandle walldHandle = null;

            foreach (IInteractionHandler handle in Walk.InReverse<IInteractionHandler>((IList<IInteractionHandler>)handles))
            {
                if (handle is RotateBendWallHandle)
                {
                    walldHandle = handle as RotateBendWallHandle;
                    break;
                }
            }

            if (walldHandle == null)
            {
                return;
            }

            if (focusedHandle is TranslateHandle)
            {
                walldHandle.RootUIObject.ClearFocus();

                return;
            }

            walldHandle.RootUIObject.SetFocus(walldHandle.RulerDimension.DimensionText);
        }

        protected override void ResetHandles()
        {
            // Whether an XYZDimension overlay was present is remembered, so it can be rebuilt
            // after the handles are.
            TransformTool.XYZDimension xyzDimension = ((IEnumerable)((UIObject)this.Window.RootUIObject).UIObjects)
                .OfType<TransformTool.XYZDimension>().FirstOrDefault<TransformTool.XYZDimension>();
            if (xyzDimension != null)
            {
                ((UIObject)xyzDimension).Parent.Remove((UIObject)xyzDimension);
            }
            // The focused handle is read before RemoveHandles, so it can be passed on to
            // SetupHandles.
            IInteractionHandler focusedHandle = this.FocusedHandle;
            this.RemoveHandles();
            this.SetupHandles(focusedHandle, xyzDimension != null);
            if (xyzDimension != null)
            {
                this.SetupXYZDimension();
            }
            this.UpdateHudPanel();
            ((IHostWindow)this.Window).UpdateScenes();
        }

        /// <summary>
        /// Sets up handles with no previously focused handle and no XYZ dimension to restore.
        /// </summary>
        protected override void SetupHandles() => this.SetupHandles((IInteractionHandler)null, false);
    }
}
