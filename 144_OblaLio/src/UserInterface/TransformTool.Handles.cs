using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.SheetMetal;

namespace OblaLio.UserInterface
{
    internal partial class TransformTool : MoveableTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasSmtToolPersonality, ICustomBackgroundRender, IHasToolOptions, IHasToolProxy, ITool, IUndoableState<TransformTool.UndoState>, ICustomCursor, IHasToolHints, Commands.IHasRulerDimension, ICustomUIDimensionSelectability, ITreeHandler, ICustomSortSelectionPostFilter, ISelectionPostFilter, IHasMinimalInfo, ICurveGroupTool
    {
        /// <summary>
        /// Rebuilds the transform handles for the current selection. On read-only geometry,
        /// edge-only sheet metal selections, or blocked sketch selections it returns before the
        /// ruler dimension is removed, so existing handles are not cleared on those paths.
        /// </summary>
        protected void SetupHandles(IInteractionHandler previousSelectedHandle, bool xyz)
        {
            // Section plane mode is only valid while the section view is showing. When it is
            // hidden, the mode falls back to objects so the handle frame is computed for objects.
            if (this.mode == TransformToolMode.SectionPlane && !base.Window.ShowSection && this.IsEnabled)
            {
                this.mode = TransformToolMode.Objects;
            }
            bool allGeometryIsReadOnly = OblaLio.UserInterface.SelectionCache.GetAllSelectedGeometryIsReadOnly(base.Window.RootContext.Selection);
            if (allGeometryIsReadOnly)
            {
                return;
            }
            bool flag = OblaLio.SheetMetal.SheetMetalHelper.IsAllEdgesOnSheetMetalObjectsOrJunctions(base.Window.RootContext.Selection);
            if (flag)
            {
                return;
            }
            // In section mode with the sketcher license, nominal bodies get no handles. When datum
            // sketch tracking is active, items outside a sketch curve container and datums also
            // get none.
            bool flag2 = License.Instance.IsSuperSketcherEnabled && base.Window.SectionMode == SectionMode.Section;
            if (flag2)
            {
                bool flag3 = this.TransformSelectionCache.ModifiedSelection.OfType<INominalBody>().Any<INominalBody>();
                if (flag3)
                {
                    return;
                }
                bool flag4 = DCMDataManagerBase.Instance.IsFeatureTracksSuperSketching && base.Window?.ActiveDatumForSketching != null;
                if (flag4)
                {
                    bool flag5 = this.TransformSelectionCache.ModifiedSelection.Any((IEvaluation p) => p.GetParent<IDCMSketchCurveContainer>() == null || p is IDatumBase);
                    if (flag5)
                    {
                        return;
                    }
                }
            }
            Transformations transformations;
            bool allowRotation;
            bool allowMirror;
            PlacementFreedomType freedom;
            CurvedPatternGenerator transformsAlongCurve;
            IFrame handleFrame = this.GetHandleFrame(out transformsAlongCurve, out allowRotation, out allowMirror, out freedom, out transformations);
            bool flag6 = handleFrame == null;
            if (flag6)
            {
                // Casting -1 to the enum sets every flag bit. This cannot match any real set of
                // transformations, so any later comparison sees a change.
                this.lastTransformations = (Transformations)(-1);
                this.RemoveRulerDimension();
            }
            else
            {
                // Unfolded sheet metal parts get no handles, except when sheet metal behavior or
                // unfold info exists and the selected faces form a sheet metal hole.
                bool flag7 = this.TransformSelectionCache.IsUnfoldedSheetMetalPart && ((this.TransformSelectionCache.SheetMetalBehavior == null && this.TransformSelectionCache.SheetMetalUnfoldInfo == null) || !SheetMetalHelper.IsSheetMetalHole(this.TransformSelectionCache.SelectedFaces));
                if (flag7)
                {
                    this.RemoveRulerDimension();
                }
                else
                {
                    Nullable<Point3D> commonBasePoint = this.GetCommonBasePoint();
                    this.basePoint = commonBasePoint;
                    // Handles are drawn at half size outside objects mode: 0.05 in objects mode,
                    // 0.025 in other modes.
                    double radius = (this.mode == TransformToolMode.Objects) ? 0.05 : 0.025;
                    IPlane plane;
                    IPlane plane2;
                    IDatumBase datum;
                    this.DetermineTransformSnapPlanes(handleFrame, out plane, out plane2, out datum);
                    // The xyz request replaces the frame with one aligned to the world axes at the
                    // same origin. It then allows only the three translations, with no rotation or
                    // mirror.
                    if (xyz)
                    {
                        handleFrame = new Frame(handleFrame.Origin, Direction.DirX, Direction.DirY);
                        transformations = Transformations.TranslateX | Transformations.TranslateY | Transformations.TranslateZ;
                        allowRotation = false;
                        allowMirror = false;
                    }
                    // Only the first registered custom handler may override the allowed
                    // transformations.
                    ICustomMoveToolHandler customMoveToolHandler = ApplicationManager.Application.CustomMoveToolHandlers.FirstOrDefault<ICustomMoveToolHandler>();
                    bool flag10 = customMoveToolHandler != null;
                    if (flag10)
                    {
                        transformations = customMoveToolHandler.GetOverrideTransformations(base.Window.RootContext.Selection, transformations);
                    }
                    // The placement logic is passed as a delegate so the journaled action can
                    // replay it with the recorded orientation. When the tool is set up from a
                    // proxy, the existing handles are kept and only the dimensions and selection
                    // are refreshed.
                    TransformTool.JournalPlaceHandlesAction.PlaceHandlesAction placeHandles = delegate (TransformTool.JournaledOrientation journaledOrientation)
                    {
                        bool flag12 = !this.setupFromProxy;
                        if (flag12)
                        {
                            this.RemoveHandles();
                            this.PlaceTransformHandles(base.Window, journaledOrientation.frame, journaledOrientation.flipX, journaledOrientation.flipY, journaledOrientation.radius, this.mode, plane, plane2, datum, transformsAlongCurve, transformations);
                        }
                        this.UpdateDimScheme();
                        this.UpdateSelectedHandle(previousSelectedHandle);
                    };
                    TransformTool.JournaledOrientation orientation = new TransformTool.JournaledOrientation(handleFrame, allowRotation, allowMirror, radius);
                    // While the dimension stalker command runs or selection validation is
                    // suspended, handles are placed directly without writing a journal entry.
                    bool flag11 = !(this.Session.CurrentCommand is TransformToolDimensionStalker.DimensionStalkerCommand) && !(bool)SetSelectionCommand.SuspendValidation;
                    if (flag11)
                    {
                        this.editHandlesAction.WriteAndExecute(orientation, placeHandles);
                    }
                    else
                    {
                        placeHandles(orientation);
                    }
                    // Focus is moved by freedom only when no handle was selected before. Otherwise
                    // UpdateSelectedHandle keeps the user's earlier choice.
                    bool flag13 = previousSelectedHandle == null;
                    if (flag13)
                    {
                        this.FocusHandlesBasedOnFreedom(freedom);
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns the position origin shared by all custom objects in the selection. It returns
        /// null when two origins differ or when none of the objects reports an origin.
        /// </summary>
        private Nullable<Point3D> GetCommonBasePoint()
        {
            Point3D point3D = default(Point3D);
            Nullable<Point3D> commonBasePoint = default(Point3D?);
            foreach (ICustomObject current in this.selectionCache.Selection.OfType<ICustomObject>())
            {
                bool flag = current.TryGetPositionOrigin(ref point3D);
                if (flag)
                {
                    bool flag2 = commonBasePoint.HasValue && commonBasePoint.Value != point3D;
                    if (flag2)
                    {
                        return default(Point3D?);
                    }
                    commonBasePoint = point3D;
                }
            }
            return commonBasePoint;
        }
        
        /// <summary>
        /// Focuses the Z translate handle for translate freedom, or the main Z rotate handle for
        /// rotate freedom. Secondary RotateToolHandle instances are skipped. If several handles
        /// match, the last one wins.
        /// </summary>
        private void FocusHandlesBasedOnFreedom(PlacementFreedomType freedom)
        {
            foreach (IInteractionHandler current in base.Handles)
            {
                TranslateHandle translateHandle = current as TranslateHandle;
                bool flag = translateHandle != null;
                if (flag)
                {
                    HandleAxis handleAxis = translateHandle.HandleAxis;
                    bool flag2 = handleAxis != HandleAxis.X && handleAxis != HandleAxis.Y;
                    if (flag2)
                    {
                        handleAxis = translateHandle.HandleAxis;
                        bool flag3 = handleAxis == HandleAxis.Z && freedom == PlacementFreedomType.Translate;
                        if (flag3)
                        {
                            this.SelectedHandle = (this.FocusedHandle = current);
                        }
                    }
                }
                RotateHandle rotateHandle = current as RotateHandle;
                bool flag4 = rotateHandle != null;
                if (flag4)
                {
                    bool flag5 = !(rotateHandle is RotateToolHandle);
                    if (flag5)
                    {
                        HandleAxis handleAxis = rotateHandle.HandleAxis;
                        bool flag6 = handleAxis != HandleAxis.X && handleAxis != HandleAxis.Y;
                        if (flag6)
                        {
                            handleAxis = rotateHandle.HandleAxis;
                            bool flag7 = handleAxis == HandleAxis.Z && freedom == PlacementFreedomType.Rotate;
                            if (flag7)
                            {
                                this.SelectedHandle = (this.FocusedHandle = current);
                            }
                        }
                    }
                }
            }
        }
        
        private bool ShouldFlip(Direction direction)
        {
            // Handles are never flipped while the section view is showing. Otherwise an axis is
            // flipped when it points away from the viewer, along the cursor ray.
            return !base.Window.ShowSection && Vector.Dot(this.CursorRay.Direction, direction) > 0;
        }
        
        /// <summary>
        /// Adds a rotate handle for the bend angle only when the selection is a face on a folded
        /// sheet metal part next to a bend. Every failed lookup below returns quietly, so in those
        /// cases no bend handle appears and nothing else changes.
        /// </summary>
        private void AddSMTBendAngleDimension(IInteractionWindow window, Point3D center, double radius, IPlane snapPlaneRotate)
        {
            // An empty face selection is rejected here because FirstSelectedFace is used right
            // after this check.
            bool flag = !this.selectionCache.IsFoldedSheetMetalPart || this.selectionCache.SelectedFaces.Count == 0;
            if (!flag)
            {
                ISheetMetalBase sheetMetalBase = null;
                ISheetMetalBehavior sheetMetalBehavior = this.selectionCache.SheetMetalBehavior;
                INominalFace firstSelectedFace = this.selectionCache.FirstSelectedFace;
                SelectionPoint selectionPoint = OblaLio.UserInterface.SelectionCache.GetSelectionPoint(this.CurrentContext, firstSelectedFace);
                IFrame handleFrame = SheetMetalCommandHelper.GetFrameForRotation(sheetMetalBehavior, firstSelectedFace, selectionPoint.ApproximatePoint, out sheetMetalBase);
                // The bend handle is built only when the feature under the selected face is a
                // junction. Walls and other features get no bend handle.
                bool flag2 = !(sheetMetalBase is ISheetMetalJunction);
                if (!flag2)
                {
                    ISheetMetalJunction sheetMetalJunction = sheetMetalBase as ISheetMetalJunction;
                    INominalFace nominalFace;
                    INominalFace nominalFace2;
                    bool flag3 = SheetMetalBendHelper.TryGetBendFaces(sheetMetalBehavior, sheetMetalJunction, out nominalFace, out nominalFace2);
                    if (flag3)
                    {
                        ILine line = null;
                        INominalFace nominalFace3 = null;
                        // The bend face next to the selected face gives the rotation axis. When
                        // the first bend face matches, the axis has to pass through the handle
                        // center. Otherwise the handle would circle a point off the bend.
                        bool flag4 = nominalFace.AdjacentFaces.Contains(firstSelectedFace);
                        if (flag4)
                        {
                            nominalFace3 = nominalFace;
                            IHasAxis hasAxis = ((IHasSurface)((IDesignFace)nominalFace3).ModelerFace).Surface as IHasAxis;
                            bool flag5 = hasAxis == null;
                            if (flag5)
                            {
                                return;
                            }
                            line = hasAxis.Axis;
                            bool flag6 = !((ISpatial)line).ContainsPoint(center);
                            if (flag6)
                            {
                                return;
                            }
                        }
                        else
                        {
                            // For the second bend face the test is weaker. The offset from the
                            // rotation frame origin to the center only has to be zero or parallel
                            // to the bend axis.
                            bool flag7 = nominalFace2.AdjacentFaces.Contains(firstSelectedFace);
                            if (flag7)
                            {
                                nominalFace3 = nominalFace2;
                                IHasAxis hasAxis2 = ((IHasSurface)((IDesignFace)nominalFace3).ModelerFace).Surface as IHasAxis;
                                bool flag8 = hasAxis2 == null;
                                if (flag8)
                                {
                                    return;
                                }
                                Vector vector = center - handleFrame.Origin;
                                Direction direction = vector.Direction;
                                line = hasAxis2.Axis;
                                bool flag9 = !direction.IsZero && !direction.IsParallelTo(line.Direction);
                                if (flag9)
                                {
                                    return;
                                }
                            }
                        }
                        bool flag10 = nominalFace3 == null;
                        if (!flag10)
                        {
                            // The bend arc angle, in radians, decides which way the handle's
                            // reference direction points further down.
                            SheetMetalBendGeometry sheetMetalBendGeometry = SheetMetalBendGeometry.Find(nominalFace3.GetMaster<INominalFace>(), sheetMetalBehavior.Thickness);
                            bool flag11 = sheetMetalBendGeometry == null;
                            if (!flag11)
                            {
                                double num;
                                bool flag12 = !sheetMetalBendGeometry.ComputeBendArcAngle(out num);
                                if (!flag12)
                                {
                                    INominalFace nominalFace4 = firstSelectedFace;
                                    // The selected wall face must have an opposite sheet face.
                                    // That face is used to work out which junction edge the
                                    // selection belongs to.
                                    INominalFace sheetOffsetFace = SheetMetalGeometry.GetSheetOffsetFace(nominalFace4);
                                    bool flag13 = sheetOffsetFace == null;
                                    if (!flag13)
                                    {
                                        ICollection<INominalFace> collection = new List<INominalFace>();
                                        ICollection<INominalFace> collection2 = new List<INominalFace>();
                                        // The master junction's edge faces are mapped to their
                                        // occurrences in this context. That way the Contains
                                        // checks below compare faces from the same occurrence as
                                        // the selection.
                                        foreach (INominalFace master in sheetMetalJunction.GetMaster<ISheetMetalJunction>().FirstEdge.Faces)
                                        {
                                            collection.Add(((IEvaluation)sheetMetalJunction).GetEquivalentOccurrence<INominalFace>(master));
                                        }
                                        foreach (INominalFace master2 in sheetMetalJunction.GetMaster<ISheetMetalJunction>().SecondEdge.Faces)
                                        {
                                            collection2.Add(((IEvaluation)sheetMetalJunction).GetEquivalentOccurrence<INominalFace>(master2));
                                        }
                                        IPlane plane = ((IDesignFace)nominalFace4).ModelerFace.GetSurface<IPlane>();
                                        // Takes the faces of the opposite edge: if either side of
                                        // the selected wall is on the first edge, the other wall
                                        // is on the second edge, and the reverse.
                                        ICollection<INominalFace> collection3 = collection.Contains(nominalFace4) || collection.Contains(sheetOffsetFace) ? collection2 : collection;
                                        INominalFace nominalFace5 = null;
                                        foreach (INominalFace nominalFace6 in collection3)
                                        {
                                            // Skips the bend faces and keeps the first remaining
                                            // face on the other side. If that face does not touch
                                            // the bend face, its offset face is used instead. The
                                            // loop always stops at the first face that is not a
                                            // bend face.
                                            bool flag14 = nominalFace6 != nominalFace && nominalFace6 != nominalFace2;
                                            if (flag14)
                                            {
                                                bool flag15 = nominalFace3.AdjacentFaces.Contains(nominalFace6);
                                                if (flag15)
                                                {
                                                    nominalFace5 = nominalFace6;
                                                    break;
                                                }
                                                nominalFace5 = SheetMetalGeometry.GetSheetOffsetFace(nominalFace6);
                                                break;
                                            }
                                        }
                                        bool flag16 = nominalFace5 == null;
                                        if (!flag16)
                                        {
                                            IPlane plane2 = ((IDesignFace)nominalFace5).ModelerFace.GetSurface<IPlane>();
                                            // Both walls must be planar, because the in-plane
                                            // directions below come from projecting onto those
                                            // planes.
                                            bool flag17 = plane == null || plane2 == null;
                                            if (!flag17)
                                            {
                                                // The bend face midpoint is projected onto the bend
                                                // axis. The vector from the midpoint to that foot,
                                                // projected into each wall plane, points from that
                                                // wall toward the axis. A zero result means the
                                                // midpoint lies on the axis in that plane, so no
                                                // direction can be found.
                                                Point3D point3D = FaceGeometry.MidPoint(((IDesignFace)nominalFace3).ModelerFace);
                                                Point3D hitPoint = ((IHasCurve)line).ProjectPoint(point3D).Point;
                                                Vector vector = ((IHasSurface)plane).ProjectPoint(hitPoint).Point - ((IHasSurface)plane).ProjectPoint(point3D).Point;
                                                Direction direction2 = vector.Direction;
                                                vector = ((IHasSurface)plane2).ProjectPoint(hitPoint).Point - ((IHasSurface)plane2).ProjectPoint(point3D).Point;
                                                Direction direction3 = vector.Direction;
                                                bool flag18 = direction2.IsZero || direction3.IsZero;
                                                if (!flag18)
                                                {
                                                    vector = Vector.Cross(direction3, line.Direction);
                                                    Direction direction4 = vector.Direction;
                                                    // For bends up to pi radians the reference direction
                                                    // is turned to the same side as the selected wall's
                                                    // direction. Above pi it is turned to the opposite
                                                    // side, so the arc starts on the correct side of the
                                                    // fold.
                                                    bool flag19 = num <= 3.141592653589793;
                                                    if (flag19)
                                                    {
                                                        bool flag20 = Vector.Dot(direction2, direction4) < 0.0;
                                                        if (flag20)
                                                        {
                                                            direction4 = -direction4;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        bool flag21 = Vector.Dot(direction2, direction4) > 0.0;
                                                        if (flag21)
                                                        {
                                                            direction4 = -direction4;
                                                        }
                                                    }
                                                    Point3D point3D2 = center;
                                                    // Moves the circle center one pixel along the bend
                                                    // axis, which keeps the handle from lying exactly on
                                                    // the bend geometry. With no scene this step is
                                                    // skipped.
                                                    bool flag22 = window.Scenes.Count > 0;
                                                    if (flag22)
                                                    {
                                                        point3D2 += line.Direction * window.Scenes[0].PixelSize;
                                                    }
                                                    // The ruler target point sits one handle radius from
                                                    // the shifted center, toward the selected wall. For
                                                    // example, with radius 0.05 it is 0.05 along that
                                                    // direction.
                                                    Point3D point3D3 = point3D2 + direction2 * radius;
                                                    RotateBendWallHandle rotateBendWallHandle = new RotateBendWallHandle(base.Window, new Circle(point3D2, -direction3, direction4, radius), snapPlaneRotate, HandleAxis.Z, point3D3);
                                                    this.AddHandle(rotateBendWallHandle);
                                                    rotateBendWallHandle.CreateRulerDimension(false, true, default(Point3D?));
                                                    rotateBendWallHandle.RulerDimension.TargetPoint = point3D3;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Disables move and rotate handles that do not apply when only sheet metal wall faces are
        /// selected. It does nothing unless the incubator option is on, there is sheet metal
        /// behavior, and every selected item is a face.
        /// </summary>
        private void GrayOutIrrelevantMoveHandles(Point3D center)
        {
            bool flag = !IncubatorOptions.SheetMetalGrayoutMoveHandle || this.SelectionCache.SheetMetalBehavior == null;
            if (!flag)
            {
                bool flag2 = this.SelectionCache.SelectedFaces.Count != this.SelectionCache.Selection.Count;
                if (!flag2)
                {
                    ICollection<INominalFace> selectedFaces = this.SelectionCache.SelectedFaces;
                    foreach (INominalFace current in selectedFaces)
                    {
                        // If any selected face is not a wall face, the method returns and every
                        // handle keeps its state.
                        bool flag3 = !SheetMetalHelper.IsWallFace(current, null, true);
                        if (flag3)
                        {
                            return;
                        }
                    }
                    ISheetMetalBase sheetMetalBase = null;
                    ISheetMetalBehavior sheetMetalBehavior = this.selectionCache.SheetMetalBehavior;
                    INominalFace firstSelectedFace = this.selectionCache.FirstSelectedFace;
                    SelectionPoint selectionPoint = OblaLio.UserInterface.SelectionCache.GetSelectionPoint(this.CurrentContext, firstSelectedFace);
                    SheetMetalCommandHelper.GetFrameForRotation(sheetMetalBehavior, firstSelectedFace, new Nullable<Point3D>(center), out sheetMetalBase);
                    // Handles are changed only when the wall borders a junction. For any other
                    // feature the method returns before either handle pass.
                    bool flag4 = sheetMetalBase is ISheetMetalJunction;
                    if (flag4)
                    {
                        ISheetMetalJunction sheetMetalJunction = sheetMetalBase as ISheetMetalJunction;
                        INominalFace nominalFace;
                        INominalFace nominalFace2;
                        bool flag5 = SheetMetalBendHelper.TryGetBendFaces(sheetMetalBehavior, sheetMetalJunction, out nominalFace, out nominalFace2);
                        if (flag5)
                        {
                            IHasAxis hasAxis = null;
                            INominalFace nominalFace3 = null;
                            bool flag6 = nominalFace.AdjacentFaces.Contains(firstSelectedFace);
                            if (flag6)
                            {
                                nominalFace3 = nominalFace;
                                hasAxis = (((IHasSurface)((IDesignFace)nominalFace3).ModelerFace).Surface as IHasAxis);
                            }
                            else
                            {
                                bool flag7 = nominalFace2.AdjacentFaces.Contains(firstSelectedFace);
                                if (flag7)
                                {
                                    nominalFace3 = nominalFace2;
                                    hasAxis = (((IHasSurface)((IDesignFace)nominalFace3).ModelerFace).Surface as IHasAxis);
                                }
                            }
                            bool flag8 = hasAxis != null && nominalFace3 != null;
                            if (flag8)
                            {
                                foreach (IInteractionHandler current2 in base.Handles)
                                {
                                    RotateHandle rotateHandle = current2 as RotateHandle;
                                    bool flag9 = rotateHandle != null;
                                    if (flag9)
                                    {
                                        // Rotate handles whose axis is not parallel to the bend
                                        // axis are disabled, but only while the adjacent bend face
                                        // is planar.
                                        bool flag10 = !rotateHandle.Direction.IsParallelTo(hasAxis.Axis.Direction) && ((IDesignFace)nominalFace3).ModelerFace.SurfaceType == SurfaceType.Plane;
                                        if (flag10)
                                        {
                                            rotateHandle.IsEnabled = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                    // Only handles still enabled after the bend check are looked at again. Setting
                    // IsEnabled below can re-enable a handle, but handles disabled above are
                    // skipped here.
                    foreach (IInteractionHandler current3 in base.Handles)
                    {
                        bool isEnabled = current3.IsEnabled;
                        if (isEnabled)
                        {
                            TranslateHandle translateHandle = current3 as TranslateHandle;
                            bool flag11 = translateHandle != null;
                            if (flag11)
                            {
                                // Starts as true only for an empty face list, so an empty
                                // selection leaves the handle enabled. Dead faces are skipped and
                                // leave the value as it is.
                                bool flag12 = selectedFaces.IsEmpty<INominalFace>();
                                foreach (INominalFace current4 in selectedFaces)
                                {
                                    bool flag13 = NominalHelper.IsAlive(current4);
                                    if (flag13)
                                    {
                                        IPlane plane = ((IDesignFace)current4).ModelerFace.GetSurface<IPlane>();
                                        // A translate handle stays enabled when it is not in the
                                        // face plane, that is, when it is not perpendicular to the
                                        // face normal or the face is not planar.
                                        bool flag14 = plane == null || !translateHandle.Direction.IsPerpendicularTo(plane.Direction);
                                        if (flag14)
                                        {
                                            flag12 = true;
                                        }
                                        else
                                        {
                                            bool flag15 = true;
                                            foreach (INominalFace current5 in current4.AdjacentFaces)
                                            {
                                                // An in-plane move is allowed when all adjacent
                                                // faces are wall or wall side faces. It is also
                                                // allowed when a bend relief portion face has its
                                                // normal parallel to the handle.
                                                bool flag16 = !SheetMetalHelper.IsWallFace(current5, null, true) && !SheetMetalHelper.IsWallSideFace(current5, null, true);
                                                if (flag16)
                                                {
                                                    flag15 = false;
                                                }
                                                foreach (ISheetMetalBendRelief current6 in SheetMetalBendRelief.GetBendReliefs(current5))
                                                {
                                                    foreach (INominalFace current7 in current6.GetFaces(SheetMetalBendReliefFaceType.Portion))
                                                    {
                                                        plane = ((IDesignFace)current7).ModelerFace.GetSurface<IPlane>();
                                                        bool flag17 = plane != null;
                                                        if (flag17)
                                                        {
                                                            bool flag18 = plane.Direction.IsParallelTo(translateHandle.Direction);
                                                            if (flag18)
                                                            {
                                                                flag12 = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    if (flag12)
                                                    {
                                                        break;
                                                    }
                                                }
                                                if (flag12)
                                                {
                                                    break;
                                                }
                                            }
                                            bool flag19 = flag15;
                                            if (flag19)
                                            {
                                                flag12 = true;
                                            }
                                        }
                                        bool flag20 = flag12;
                                        if (flag20)
                                        {
                                            break;
                                        }
                                    }
                                }
                                translateHandle.IsEnabled = flag12;
                            }
                            {
                                RotateHandle rotateHandle2 = current3 as RotateHandle;
                                bool flag21 = rotateHandle2 != null;
                                if (flag21)
                                {
                                    bool flag22 = selectedFaces.IsEmpty<INominalFace>();
                                    foreach (INominalFace current8 in selectedFaces)
                                    {
                                        bool flag23 = NominalHelper.IsAlive(current8);
                                        if (flag23)
                                        {
                                            bool flag24 = true;
                                            IPlane plane2 = ((IDesignFace)current8).ModelerFace.GetSurface<IPlane>();
                                            bool flag25 = plane2 != null;
                                            if (flag25)
                                            {
                                                // A rotate handle whose axis is parallel to a face
                                                // normal is disabled when the face is not a wall. It
                                                // is also disabled when a neighbour that is not a
                                                // side face belongs to a junction or tab. Handles
                                                // whose axis is not parallel stay enabled.
                                                bool flag26 = rotateHandle2.Direction.IsParallelTo(plane2.Direction);
                                                if (flag26)
                                                {
                                                    bool flag27 = !SheetMetalHelper.IsWallFace(current8, null, true);
                                                    if (flag27)
                                                    {
                                                        flag24 = false;
                                                    }
                                                    else
                                                    {
                                                        foreach (INominalFace nominalFace4 in current8.AdjacentFaces)
                                                        {
                                                            bool flag28 = !SheetMetalHelper.IsWallSideFace(nominalFace4, null, true);
                                                            if (flag28)
                                                            {
                                                                ISheetMetalBase sheetMetalBase2;
                                                                bool flag29 = SheetMetalHelper.TryGetSheetMetalFeature(nominalFace4, out sheetMetalBase2, null);
                                                                if (flag29)
                                                                {
                                                                    bool flag30 = sheetMetalBase2 is ISheetMetalJunction || sheetMetalBase2 is ISheetMetalTab;
                                                                    if (flag30)
                                                                    {
                                                                        flag24 = false;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            bool flag31 = flag24;
                                            if (flag31)
                                            {
                                                flag22 = true;
                                                break;
                                            }
                                        }
                                    }
                                    rotateHandle2.IsEnabled = flag22;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false for an empty collection, because the nullable flag is never set. It
        /// returns true only when every item is a sketch curve whose parent is a drawing sheet.
        /// </summary>
        private bool AllAreLayoutCurvesInDrawingSheet(ICollection<IEvaluation> entities)
        {
            bool? flag = default(bool?);
            foreach (IEvaluation current in entities)
            {
                bool? flag2 = flag;
                bool flag3 = !flag2.HasValue;
                if (flag3)
                {
                    flag = new bool?(true);
                }
                bool flag4 = current is ISketchCurve && (current as ISketchCurve).Parent is DrawingSheet;
                if (!flag4)
                {
                    flag = new bool?(false);
                    break;
                }
            }
            return flag.HasValue && flag.Value;
        }

        private void PlaceTransformHandles(IInteractionWindow window, IFrame frame, bool flipX, bool flipY, double radius, TransformToolMode mode, IPlane snapPlaneTranslate, IPlane snapPlaneRotate, IDatumBase datum, CurvedPatternGenerator transformsAlongCurve, Transformations transformations)
        {
            this.HandleFrame = frame;
            this.flipX = flipX;
            this.flipY = flipY;
            this.lastTransformations = transformations;
            Point3D origin = frame.Origin;
            // Flipping reverses only the in-plane X and Y axes. Z is left as is, so it may no
            // longer follow the right-hand rule.
            Direction direction = flipX ? (-frame.DirX) : frame.DirX;
            Direction direction2 = flipY ? (-frame.DirY) : frame.DirY;
            Direction dirZ = frame.DirZ;
            // A datum that cannot be transformed gets no handles at all, not even the move tool
            // handle.
            bool flag = datum != null && !DatumHelper.CanTransformDatum(datum);
            if (!flag)
            {
                this.InitializeMoveToolHandle(origin, radius, false);
                // Later handles are centered on the move tool handle's location, which may differ
                // from the frame origin.
                origin = this.MoveToolHandle.Location;
                bool flag2 = transformsAlongCurve != null;
                if (flag2)
                {
                    this.AddHandle(new TranslateHandle(window, snapPlaneTranslate, origin, transformsAlongCurve, radius, HandleAxis.Z));
                }
                else
                {
                    bool flag3 = TransformHelper.AllSelectionsOnSameDCMDatum(base.Window, null);
                    // Out-of-plane motion is allowed only in section plane mode or when no section
                    // is shown. It is never allowed when all items are on one sketch datum or are
                    // layout curves on a drawing sheet.
                    bool flag4 = (mode == TransformToolMode.SectionPlane || !base.Window.ShowSection) && !flag3;
                    bool flag5 = this.AllAreLayoutCurvesInDrawingSheet(this.selectionCache.Selection);
                    if (flag5)
                    {
                        flag4 = false;
                    }
                    bool flag6 = !flag4;
                    if (flag6)
                    {
                        transformations = TransformationsHelper.Remove(transformations, Transformations.TranslateZ | Transformations.RotateX | Transformations.RotateY);
                    }
                    bool flag7 = transformations.Contains(Transformations.TranslateX);
                    bool flag8 = transformations.Contains(Transformations.TranslateY);
                    bool flag9 = transformations.Contains(Transformations.TranslateZ);
                    bool flag10 = flag7;
                    if (flag10)
                    {
                        this.AddHandle(new TranslateHandle(window, snapPlaneTranslate, origin, new Line(origin, direction), radius, HandleAxis.X));
                    }
                    bool flag11 = flag8;
                    if (flag11)
                    {
                        this.AddHandle(new TranslateHandle(window, snapPlaneTranslate, origin, new Line(origin, direction2), radius, HandleAxis.Y));
                    }
                    bool flag12 = flag9;
                    if (flag12)
                    {
                        this.AddHandle(new TranslateHandle(window, snapPlaneTranslate, origin, new Line(origin, dirZ), radius, HandleAxis.Z));
                    }
                    bool flag13 = transformations.Contains(Transformations.RotateZ);
                    if (flag13)
                    {
                        this.AddHandle(new RotateHandle(base.Window, new Circle(origin, direction, direction2, radius), snapPlaneRotate, HandleAxis.Z));
                        this.AddHandle(new RotateToolHandle(window, new Circle(origin, direction, direction2, radius), HandleAxis.Z, HandleAxis.X));
                        this.AddHandle(new RotateToolHandle(window, new Circle(origin, direction, direction2, radius), HandleAxis.Z, HandleAxis.Y));
                    }
                    bool flag14 = transformations.Contains(Transformations.RotateX);
                    if (flag14)
                    {
                        this.AddHandle(new RotateHandle(base.Window, new Circle(origin, direction2, dirZ, radius), snapPlaneRotate, HandleAxis.X));
                        this.AddHandle(new RotateToolHandle(window, new Circle(origin, direction2, dirZ, radius), HandleAxis.X, HandleAxis.X));
                        this.AddHandle(new RotateToolHandle(window, new Circle(origin, direction2, dirZ, radius), HandleAxis.X, HandleAxis.Y));
                    }
                    bool flag15 = transformations.Contains(Transformations.RotateY);
                    if (flag15)
                    {
                        this.AddHandle(new RotateHandle(base.Window, new Circle(origin, dirZ, direction, radius), snapPlaneRotate, HandleAxis.Y));
                        this.AddHandle(new RotateToolHandle(window, new Circle(origin, dirZ, direction, radius), HandleAxis.Y, HandleAxis.X));
                        this.AddHandle(new RotateToolHandle(window, new Circle(origin, dirZ, direction, radius), HandleAxis.Y, HandleAxis.Y));
                    }
                    // Plane translate handles are added for all three planes only when X, Y and Z
                    // are all allowed. With X and Y alone, only the XY plane handle is added.
                    bool flag16 = flag7 && flag8 && flag9;
                    if (flag16)
                    {
                        this.AddHandle(new TranslateHandleOnPlane(window, new Circle(origin, direction, direction2, radius), HandleAxis.Z));
                        this.AddHandle(new TranslateHandleOnPlane(window, new Circle(origin, direction2, dirZ, radius), HandleAxis.X));
                        this.AddHandle(new TranslateHandleOnPlane(window, new Circle(origin, dirZ, direction, radius), HandleAxis.Y));
                    }
                    else
                    {
                        bool flag17 = flag7 && flag8;
                        if (flag17)
                        {
                            this.AddHandle(new TranslateHandleOnPlane(window, new Circle(origin, direction, direction2, radius), HandleAxis.Z));
                        }
                    }
                    // Locking is applied after every handle exists, so all lockable handles and
                    // the move tool handle get the same locked state.
                    bool flag18 = this.selectionCache.AnyLockedBodies || this.selectionCache.AnyAnchoredComponents;
                    foreach (IInteractionHandler current in base.Handles)
                    {
                        ILockableHandle lockableHandle = current as ILockableHandle;
                        bool flag19 = lockableHandle != null;
                        if (flag19)
                        {
                            lockableHandle.IsLocked = flag18;
                        }
                        MoveToolHandle moveToolHandle = current as MoveToolHandle;
                        bool flag20 = moveToolHandle != null;
                        if (flag20)
                        {
                            moveToolHandle.IsLocked = flag18;
                        }
                    }
                    // Handles are disabled when the selection is only pinned datums. The sheet
                    // metal checks that follow may disable or re-enable handles again.
                    this.EnableAllTranslateRotateHandles(false);
                    this.LockPartialHandlesInTransformPoint();
                    this.AddSMTBendAngleDimension(window, origin, radius, snapPlaneRotate);
                    this.GrayOutIrrelevantMoveHandles(origin);
                }
            }
        }
        
        private void EnableAllTranslateRotateHandles(bool enabled)
        {
            // The check needs a non-empty selection. Without it, two empty counts would match and
            // handles would be disabled with nothing selected.
            bool flag = this.SelectionCache.SelectedPinnedDatum.Count == this.SelectionCache.Selection.Count && this.SelectionCache.Selection.Count > 0;
            if (flag)
            {
                foreach (IInteractionHandler current in base.Handles)
                {
                    bool flag2 = current is TranslateHandle || current is RotateHandle;
                    if (flag2)
                    {
                        current.IsEnabled = enabled;
                    }
                }
            }
        }

        private void LockAllTranslateRotateHandles()
        {
            foreach (IInteractionHandler current in base.Handles)
            {
                ILockableHandle lockableHandle = current as ILockableHandle;
                bool flag = lockableHandle != null;
                if (flag)
                {
                    lockableHandle.IsLocked = true;
                }
            }
        }
    }
}
