/*
 * Builds the transform tool's on-screen handles for the current selection and keeps them
 * consistent with sheet-metal, datum and section rules. SetupHandles is the entry point: it
 * returns early for selections that get no handles, asks GetHandleFrame for a frame and the
 * allowed transformations, and then places handles either through the journaled editHandlesAction
 * or by calling the placement delegate directly. PlaceTransformHandles stores the frame and flip
 * flags in tool state and adds translate, rotate and planar-translate handles for each allowed
 * transformation. It then applies locking and runs two sheet-metal passes:
 * AddSMTBendAngleDimension adds a bend-wall rotate handle, and GrayOutIrrelevantMoveHandles
 * disables handles that do not suit the selected walls. The order matters: later passes only see
 * handles that were added before them, and the grey-out pass skips handles that are already
 * disabled.
 */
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
        /// Rebuilds the handles for the current selection. previousSelectedHandle is passed to
        /// UpdateSelectedHandle after placement so an earlier choice can be kept. xyz replaces the
        /// handle axes with world X/Y/Z and allows translation only. Each early return leaves the
        /// current handles and ruler dimension as they are, because nothing is removed before the
        /// checks pass.
        /// </summary>
        protected void SetupHandles(IInteractionHandler previousSelectedHandle, bool xyz)
        {
            // Section-plane mode needs the section view. When the section is hidden and the tool
            // is enabled, the mode falls back to Objects before the radius and placement below
            // read it.
            if (this.mode == TransformToolMode.SectionPlane && !base.Window.ShowSection && this.IsEnabled)
            {
                this.mode = TransformToolMode.Objects;
            }
            // Read-only geometry cannot be transformed, so no handles are built for it.
            bool allGeometryIsReadOnly = OblaLio.UserInterface.SelectionCache.GetAllSelectedGeometryIsReadOnly(base.Window.RootContext.Selection);
            if (allGeometryIsReadOnly)
            {
                return;
            }
            // Selections made up of sheet-metal edges or junctions get no handles from this path.
            bool allSheetMetalEdges = OblaLio.SheetMetal.SheetMetalHelper.IsAllEdgesOnSheetMetalObjectsOrJunctions(base.Window.RootContext.Selection);
            if (allSheetMetalEdges)
            {
                return;
            }
            // In super-sketcher section mode, a selection that contains a body blocks handles.
            // With datum-based sketching active, every selected item must also sit inside a sketch
            // curve container and must not itself be a datum.
            bool sectionSketching = License.Instance.IsSuperSketcherEnabled && base.Window.SectionMode == SectionMode.Section;
            if (sectionSketching)
            {
                bool anyBody = this.TransformSelectionCache.ModifiedSelection.OfType<INominalBody>().Any<INominalBody>();
                if (anyBody)
                {
                    return;
                }
                bool datumSketching = DCMDataManagerBase.Instance.IsFeatureTracksSuperSketching && base.Window?.ActiveDatumForSketching != null;
                if (datumSketching)
                {
                    // Returns true for the first item that has no sketch-curve-container parent or
                    // that is a datum. One such item is enough to skip handle placement.
                    bool anyOutsideSketch = this.TransformSelectionCache.ModifiedSelection.Any((IEvaluation p) => p.GetParent<IDCMSketchCurveContainer>() == null || p is IDatumBase);
                    if (anyOutsideSketch)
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
            // GetHandleFrame returns the frame and also fills the allowed transformations, the
            // rotation and mirror permissions, the placement freedom and an optional curve
            // generator for transforms along a curve. A null frame means there is nothing to
            // place.
            IFrame handleFrame = this.GetHandleFrame(out transformsAlongCurve, out allowRotation, out allowMirror, out freedom, out transformations);
            bool noHandleFrame = handleFrame == null;
            if (noHandleFrame)
            {
                // Sets the record of the last placed transformations (normally written by
                // PlaceTransformHandles) to -1 and drops the ruler dimension, because no handles
                // will be placed for this selection.
                this.lastTransformations = (Transformations)(-1);
                this.RemoveRulerDimension();
            }
            else
            {
                // On an unfolded sheet-metal part, handles are placed only when the selected faces
                // form a sheet-metal hole and the cache holds a behaviour or unfold info. For
                // example, an unfolded part with a behaviour and a selected hole gives false here
                // and placement continues. An unfolded part with neither behaviour nor unfold info
                // always stops here.
                bool unfoldedWithoutHole = this.TransformSelectionCache.IsUnfoldedSheetMetalPart && ((this.TransformSelectionCache.SheetMetalBehavior == null && this.TransformSelectionCache.SheetMetalUnfoldInfo == null) || !SheetMetalHelper.IsSheetMetalHole(this.TransformSelectionCache.SelectedFaces));
                if (unfoldedWithoutHole)
                {
                    this.RemoveRulerDimension();
                }
                else
                {
                    // The base point is shared by all selected custom objects that report an
                    // origin. It is null when none report one or when their origins differ.
                    Nullable<Point3D> commonBasePoint = this.GetCommonBasePoint();
                    this.basePoint = commonBasePoint;
                    // Handles are drawn with twice the radius in Objects mode compared with the
                    // other modes.
                    double radius = (this.mode == TransformToolMode.Objects) ? 0.05 : 0.025;
                    IPlane snapPlaneTranslate;
                    IPlane snapPlaneRotate;
                    IDatumBase datum;
                    // Snap planes are taken from the frame that GetHandleFrame returned. This
                    // happens before the xyz override below, so world-aligned handles still snap
                    // to the selection's own planes.
                    this.DetermineTransformSnapPlanes(handleFrame, out snapPlaneTranslate, out snapPlaneRotate, out datum);
                    if (xyz)
                    {
                        // Keeps the frame origin but aligns the axes to world X and Y. The
                        // transformation set is narrowed to the three translations, and rotation
                        // and mirroring are turned off.
                        handleFrame = new Frame(handleFrame.Origin, Direction.DirX, Direction.DirY);
                        transformations = Transformations.TranslateX | Transformations.TranslateY | Transformations.TranslateZ;
                        allowRotation = false;
                        allowMirror = false;
                    }
                    // Only the first registered custom move-tool handler is asked. It runs after
                    // the xyz override, so it can change even the world-aligned translation set.
                    ICustomMoveToolHandler customMoveToolHandler = ApplicationManager.Application.CustomMoveToolHandlers.FirstOrDefault<ICustomMoveToolHandler>();
                    bool hasCustomHandler = customMoveToolHandler != null;
                    if (hasCustomHandler)
                    {
                        transformations = customMoveToolHandler.GetOverrideTransformations(base.Window.RootContext.Selection, transformations);
                    }
                    // Placement is wrapped in a delegate so it can run through the journaled
                    // action or directly with the same captured snap planes, datum, curve
                    // generator and transformations. When the setup comes from a proxy, existing
                    // handles are kept rather than rebuilt, but the dimension scheme and the
                    // selected handle are still refreshed.
                    TransformTool.JournalPlaceHandlesAction.PlaceHandlesAction placeHandles = delegate (TransformTool.JournaledOrientation journaledOrientation)
                    {
                        bool notFromProxy = !this.setupFromProxy;
                        if (notFromProxy)
                        {
                            this.RemoveHandles();
                            this.PlaceTransformHandles(base.Window, journaledOrientation.frame, journaledOrientation.flipX, journaledOrientation.flipY, journaledOrientation.radius, this.mode, snapPlaneTranslate, snapPlaneRotate, datum, transformsAlongCurve, transformations);
                        }
                        this.UpdateDimScheme();
                        this.UpdateSelectedHandle(previousSelectedHandle);
                    };
                    // The delegate takes the frame, flip flags and radius from the orientation
                    // object it receives rather than from the locals, so whatever orientation the
                    // action supplies is the one that is placed.
                    TransformTool.JournaledOrientation orientation = new TransformTool.JournaledOrientation(handleFrame, allowRotation, allowMirror, radius);
                    // While the dimension stalker command is running, or while selection
                    // validation is suspended, placement bypasses editHandlesAction and the
                    // delegate is called directly.
                    bool journalPlacement = !(this.Session.CurrentCommand is TransformToolDimensionStalker.DimensionStalkerCommand) && !(bool)SetSelectionCommand.SuspendValidation;
                    if (journalPlacement)
                    {
                        this.editHandlesAction.WriteAndExecute(orientation, placeHandles);
                    }
                    else
                    {
                        placeHandles(orientation);
                    }
                    // The focus is set from the placement freedom only when no handle was selected
                    // before, so a selection restored by UpdateSelectedHandle is not overridden.
                    bool noHandleSelectedBefore = previousSelectedHandle == null;
                    if (noHandleSelectedBefore)
                    {
                        this.FocusHandlesBasedOnFreedom(freedom);
                    }
                }
            }
        }
        
        /// <summary>
        /// Walks the selected custom objects and returns the origin they all share. Objects that
        /// report no origin are skipped. For example, origins (0,0,0) and (0,0,0) return (0,0,0),
        /// while (0,0,0) and (1,0,0) return null at the second object. With no reporting object the
        /// result stays null.
        /// </summary>
        private Nullable<Point3D> GetCommonBasePoint()
        {
            Point3D point3D = default(Point3D);
            Nullable<Point3D> commonBasePoint = default(Point3D?);
            foreach (ICustomObject customObject in this.selectionCache.Selection.OfType<ICustomObject>())
            {
                // point3D is one buffer reused by reference for every object. It is only read when
                // TryGetPositionOrigin reports success.
                bool hasOrigin = customObject.TryGetPositionOrigin(ref point3D);
                if (hasOrigin)
                {
                    // Compares with Point3D's inequality operator against the origin stored so
                    // far. The first origin found only initialises the stored value.
                    bool originDiffers = commonBasePoint.HasValue && commonBasePoint.Value != point3D;
                    if (originDiffers)
                    {
                        return default(Point3D?);
                    }
                    commonBasePoint = point3D;
                }
            }
            return commonBasePoint;
        }
        
        /// <summary>
        /// Gives selection and focus to the Z-axis translate handle when the freedom is Translate,
        /// or to the main Z-axis rotate handle when it is Rotate. Any other freedom changes
        /// nothing. If several handles match, the last match in Handles wins because the loop does
        /// not stop.
        /// </summary>
        private void FocusHandlesBasedOnFreedom(PlacementFreedomType freedom)
        {
            foreach (IInteractionHandler handle in base.Handles)
            {
                TranslateHandle translateHandle = handle as TranslateHandle;
                bool isTranslateHandle = translateHandle != null;
                if (isTranslateHandle)
                {
                    HandleAxis handleAxis = translateHandle.HandleAxis;
                    // Handles on the X or Y axis are passed over, and of the remaining axes only Z
                    // can match below.
                    bool notXOrY = handleAxis != HandleAxis.X && handleAxis != HandleAxis.Y;
                    if (notXOrY)
                    {
                        handleAxis = translateHandle.HandleAxis;
                        bool isZForTranslate = handleAxis == HandleAxis.Z && freedom == PlacementFreedomType.Translate;
                        if (isZForTranslate)
                        {
                            this.SelectedHandle = (this.FocusedHandle = handle);
                        }
                    }
                }
                RotateHandle rotateHandle = handle as RotateHandle;
                bool isRotateHandle = rotateHandle != null;
                if (isRotateHandle)
                {
                    // Skips RotateToolHandle instances, the secondary handles that
                    // PlaceTransformHandles adds next to each rotate circle, so only the main
                    // rotate handle receives focus.
                    bool isMainRotateHandle = !(rotateHandle is RotateToolHandle);
                    if (isMainRotateHandle)
                    {
                        HandleAxis handleAxis = rotateHandle.HandleAxis;
                        bool rotateNotXOrY = handleAxis != HandleAxis.X && handleAxis != HandleAxis.Y;
                        if (rotateNotXOrY)
                        {
                            handleAxis = rotateHandle.HandleAxis;
                            bool isZForRotate = handleAxis == HandleAxis.Z && freedom == PlacementFreedomType.Rotate;
                            if (isZForRotate)
                            {
                                this.SelectedHandle = (this.FocusedHandle = handle);
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns true when the section view is hidden and the cursor ray points along direction
        /// (positive dot product), meaning the axis points away from the viewer. For example, a ray
        /// of (0,0,-1) against a direction of (0,0,-1) gives a dot product of 1, so the result is
        /// true.
        /// </summary>
        private bool ShouldFlip(Direction direction)
        {
            return !base.Window.ShowSection && Vector.Dot(this.CursorRay.Direction, direction) > 0;
        }
        
        /// <summary>
        /// For a folded sheet-metal part whose first selected face borders a bend of a junction,
        /// adds a RotateBendWallHandle: a circle at center, perpendicular to the bend axis, with a
        /// ruler dimension. Every failed lookup (no junction, no bend faces, no axis, non-planar
        /// walls, zero directions) returns without adding anything.
        /// </summary>
        private void AddSMTBendAngleDimension(IInteractionWindow window, Point3D center, double radius, IPlane snapPlaneRotate)
        {
            bool notFoldedOrNoFaces = !this.selectionCache.IsFoldedSheetMetalPart || this.selectionCache.SelectedFaces.Count == 0;
            if (!notFoldedOrNoFaces)
            {
                ISheetMetalBase sheetMetalBase = null;
                ISheetMetalBehavior sheetMetalBehavior = this.selectionCache.SheetMetalBehavior;
                INominalFace firstSelectedFace = this.selectionCache.FirstSelectedFace;
                SelectionPoint selectionPoint = OblaLio.UserInterface.SelectionCache.GetSelectionPoint(this.CurrentContext, firstSelectedFace);
                // Besides the frame, GetFrameForRotation reports the sheet-metal feature found at
                // the selection point. Only a junction lets the method continue.
                IFrame handleFrame = SheetMetalCommandHelper.GetFrameForRotation(sheetMetalBehavior, firstSelectedFace, selectionPoint.ApproximatePoint, out sheetMetalBase);
                bool notJunction = !(sheetMetalBase is ISheetMetalJunction);
                if (!notJunction)
                {
                    ISheetMetalJunction sheetMetalJunction = sheetMetalBase as ISheetMetalJunction;
                    INominalFace firstBendFace;
                    INominalFace secondBendFace;
                    bool foundBendFaces = SheetMetalBendHelper.TryGetBendFaces(sheetMetalBehavior, sheetMetalJunction, out firstBendFace, out secondBendFace);
                    if (foundBendFaces)
                    {
                        ILine line = null;
                        INominalFace bendFace = null;
                        // The bend face used is the one adjacent to the selected wall. For the
                        // first bend face, the handle centre must lie on that face's axis line.
                        bool nextToFirstBendFace = firstBendFace.AdjacentFaces.Contains(firstSelectedFace);
                        if (nextToFirstBendFace)
                        {
                            bendFace = firstBendFace;
                            IHasAxis hasAxis = ((IHasSurface)((IDesignFace)bendFace).ModelerFace).Surface as IHasAxis;
                            bool noAxis = hasAxis == null;
                            if (noAxis)
                            {
                                return;
                            }
                            line = hasAxis.Axis;
                            bool axisMissesCenter = !((ISpatial)line).ContainsPoint(center);
                            if (axisMissesCenter)
                            {
                                return;
                            }
                        }
                        else
                        {
                            // For the second bend face, the test is different: the offset from the
                            // rotation frame's origin to center must be zero or parallel to the
                            // bend axis.
                            bool nextToSecondBendFace = secondBendFace.AdjacentFaces.Contains(firstSelectedFace);
                            if (nextToSecondBendFace)
                            {
                                bendFace = secondBendFace;
                                IHasAxis secondHasAxis = ((IHasSurface)((IDesignFace)bendFace).ModelerFace).Surface as IHasAxis;
                                bool noSecondAxis = secondHasAxis == null;
                                if (noSecondAxis)
                                {
                                    return;
                                }
                                Vector vector = center - handleFrame.Origin;
                                Direction direction = vector.Direction;
                                line = secondHasAxis.Axis;
                                bool offsetNotAlongAxis = !direction.IsZero && !direction.IsParallelTo(line.Direction);
                                if (offsetNotAlongAxis)
                                {
                                    return;
                                }
                            }
                        }
                        bool noBendFace = bendFace == null;
                        if (!noBendFace)
                        {
                            // The bend geometry is looked up from the master bend face and the
                            // sheet thickness. Its arc angle later decides which side the arc
                            // opens to.
                            SheetMetalBendGeometry sheetMetalBendGeometry = SheetMetalBendGeometry.Find(bendFace.GetMaster<INominalFace>(), sheetMetalBehavior.Thickness);
                            bool noBendGeometry = sheetMetalBendGeometry == null;
                            if (!noBendGeometry)
                            {
                                double bendArcAngle;
                                bool noArcAngle = !sheetMetalBendGeometry.ComputeBendArcAngle(out bendArcAngle);
                                if (!noArcAngle)
                                {
                                    INominalFace selectedWall = firstSelectedFace;
                                    // The sheet offset face of the selected wall is needed because
                                    // the junction edges may list either side of the wall.
                                    INominalFace sheetOffsetFace = SheetMetalGeometry.GetSheetOffsetFace(selectedWall);
                                    bool noOffsetFace = sheetOffsetFace == null;
                                    if (!noOffsetFace)
                                    {
                                        // Maps the master faces of both junction edges to their
                                        // occurrences in the junction's context, so they can be
                                        // compared with the selected faces, which are occurrences.
                                        ICollection<INominalFace> firstEdgeFaces = new List<INominalFace>();
                                        ICollection<INominalFace> secondEdgeFaces = new List<INominalFace>();
                                        foreach (INominalFace master in sheetMetalJunction.GetMaster<ISheetMetalJunction>().FirstEdge.Faces)
                                        {
                                            firstEdgeFaces.Add(((IEvaluation)sheetMetalJunction).GetEquivalentOccurrence<INominalFace>(master));
                                        }
                                        foreach (INominalFace masterFace in sheetMetalJunction.GetMaster<ISheetMetalJunction>().SecondEdge.Faces)
                                        {
                                            secondEdgeFaces.Add(((IEvaluation)sheetMetalJunction).GetEquivalentOccurrence<INominalFace>(masterFace));
                                        }
                                        IPlane plane = ((IDesignFace)selectedWall).ModelerFace.GetSurface<IPlane>();
                                        // The other wall is searched on whichever edge does not
                                        // hold the selected wall or its offset face.
                                        ICollection<INominalFace> otherEdgeFaces = firstEdgeFaces.Contains(selectedWall) || firstEdgeFaces.Contains(sheetOffsetFace) ? secondEdgeFaces : firstEdgeFaces;
                                        INominalFace otherWall = null;
                                        // Only the first face on that edge that is not a bend face
                                        // is examined. If it touches the chosen bend face it
                                        // becomes the other wall; otherwise its sheet offset face
                                        // is used. Either way the loop stops there.
                                        foreach (INominalFace edgeFace in otherEdgeFaces)
                                        {
                                            bool isNotBendFace = edgeFace != firstBendFace && edgeFace != secondBendFace;
                                            if (isNotBendFace)
                                            {
                                                bool touchesBendFace = bendFace.AdjacentFaces.Contains(edgeFace);
                                                if (touchesBendFace)
                                                {
                                                    otherWall = edgeFace;
                                                    break;
                                                }
                                                otherWall = SheetMetalGeometry.GetSheetOffsetFace(edgeFace);
                                                break;
                                            }
                                        }
                                        bool noOtherWall = otherWall == null;
                                        if (!noOtherWall)
                                        {
                                            IPlane otherWallPlane = ((IDesignFace)otherWall).ModelerFace.GetSurface<IPlane>();
                                            bool wallNotPlanar = plane == null || otherWallPlane == null;
                                            if (!wallNotPlanar)
                                            {
                                                // hitPoint is the bend midpoint projected onto the
                                                // bend axis. Projecting both points onto each wall
                                                // plane and subtracting gives each wall's in-plane
                                                // direction from the bend midpoint toward the axis.
                                                // The result is zero when the two projections
                                                // coincide.
                                                Point3D bendMidPoint = FaceGeometry.MidPoint(((IDesignFace)bendFace).ModelerFace);
                                                Point3D hitPoint = ((IHasCurve)line).ProjectPoint(bendMidPoint).Point;
                                                Vector vector = ((IHasSurface)plane).ProjectPoint(hitPoint).Point - ((IHasSurface)plane).ProjectPoint(bendMidPoint).Point;
                                                Direction selectedWallDirection = vector.Direction;
                                                vector = ((IHasSurface)otherWallPlane).ProjectPoint(hitPoint).Point - ((IHasSurface)otherWallPlane).ProjectPoint(bendMidPoint).Point;
                                                Direction otherWallDirection = vector.Direction;
                                                bool noWallDirection = selectedWallDirection.IsZero || otherWallDirection.IsZero;
                                                if (!noWallDirection)
                                                {
                                                    // The cross product of the other wall's direction
                                                    // and the axis gives a direction perpendicular to
                                                    // both. The circle spanned by the two therefore lies
                                                    // in a plane normal to the bend axis.
                                                    vector = Vector.Cross(otherWallDirection, line.Direction);
                                                    Direction arcDirection = vector.Direction;
                                                    // For bends up to pi, arcDirection is turned to
                                                    // agree with the selected wall's direction; for
                                                    // larger bends it is turned against it. For example,
                                                    // a pi/2 bend with a dot product of -0.5 flips
                                                    // arcDirection.
                                                    bool bendUpToPi = bendArcAngle <= 3.141592653589793;
                                                    if (bendUpToPi)
                                                    {
                                                        bool pointsAway = Vector.Dot(selectedWallDirection, arcDirection) < 0.0;
                                                        if (pointsAway)
                                                        {
                                                            arcDirection = -arcDirection;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        bool pointsAlong = Vector.Dot(selectedWallDirection, arcDirection) > 0.0;
                                                        if (pointsAlong)
                                                        {
                                                            arcDirection = -arcDirection;
                                                        }
                                                    }
                                                    Point3D circleCenter = center;
                                                    bool hasScene = window.Scenes.Count > 0;
                                                    if (hasScene)
                                                    {
                                                        // Moves the circle centre along the bend axis by one
                                                        // pixel size of the first scene. With no scene the
                                                        // centre stays at center.
                                                        circleCenter += line.Direction * window.Scenes[0].PixelSize;
                                                    }
                                                    // The ruler target is the point on the circle one
                                                    // radius out along the selected wall's direction.
                                                    Point3D rulerTarget = circleCenter + selectedWallDirection * radius;
                                                    // The circle starts at -otherWallDirection. The
                                                    // target is assigned again after
                                                    // CreateRulerDimension so the new ruler dimension
                                                    // points at the same spot as the handle.
                                                    RotateBendWallHandle rotateBendWallHandle = new RotateBendWallHandle(base.Window, new Circle(circleCenter, -otherWallDirection, arcDirection, radius), snapPlaneRotate, HandleAxis.Z, rulerTarget);
                                                    this.AddHandle(rotateBendWallHandle);
                                                    rotateBendWallHandle.CreateRulerDimension(false, true, default(Point3D?));
                                                    rotateBendWallHandle.RulerDimension.TargetPoint = rulerTarget;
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
        /// Disables move handles that do not suit the selected sheet-metal walls. It requires the
        /// incubator option and a sheet-metal behaviour, a selection made only of wall faces, and a
        /// junction at center. A first pass disables rotate handles that cross the bend axis. A
        /// second pass decides, for each handle that is still enabled, whether translation and
        /// rotation are allowed.
        /// </summary>
        private void GrayOutIrrelevantMoveHandles(Point3D center)
        {
            bool notApplicable = !IncubatorOptions.SheetMetalGrayoutMoveHandle || this.SelectionCache.SheetMetalBehavior == null;
            if (!notApplicable)
            {
                // Continues only when the number of selected faces equals the size of the whole
                // selection.
                bool notAllFaces = this.SelectionCache.SelectedFaces.Count != this.SelectionCache.Selection.Count;
                if (!notAllFaces)
                {
                    ICollection<INominalFace> selectedFaces = this.SelectionCache.SelectedFaces;
                    foreach (INominalFace face in selectedFaces)
                    {
                        // A single selected face that is not a wall face stops the whole method
                        // with all handles unchanged.
                        bool notWallFace = !SheetMetalHelper.IsWallFace(face, null, true);
                        if (notWallFace)
                        {
                            return;
                        }
                    }
                    ISheetMetalBase sheetMetalBase = null;
                    ISheetMetalBehavior sheetMetalBehavior = this.selectionCache.SheetMetalBehavior;
                    INominalFace firstSelectedFace = this.selectionCache.FirstSelectedFace;
                    SelectionPoint selectionPoint = OblaLio.UserInterface.SelectionCache.GetSelectionPoint(this.CurrentContext, firstSelectedFace);
                    // Only the sheetMetalBase output of this call is used, and it is looked up at
                    // the handle centre.
                    SheetMetalCommandHelper.GetFrameForRotation(sheetMetalBehavior, firstSelectedFace, new Nullable<Point3D>(center), out sheetMetalBase);
                    // When the feature at the centre is not a junction, the method returns here
                    // and skips the second pass as well.
                    bool isJunction = sheetMetalBase is ISheetMetalJunction;
                    if (isJunction)
                    {
                        ISheetMetalJunction sheetMetalJunction = sheetMetalBase as ISheetMetalJunction;
                        INominalFace firstBendFace;
                        INominalFace secondBendFace;
                        bool foundBendFaces = SheetMetalBendHelper.TryGetBendFaces(sheetMetalBehavior, sheetMetalJunction, out firstBendFace, out secondBendFace);
                        if (foundBendFaces)
                        {
                            IHasAxis hasAxis = null;
                            INominalFace bendFace = null;
                            bool nextToFirstBendFace = firstBendFace.AdjacentFaces.Contains(firstSelectedFace);
                            if (nextToFirstBendFace)
                            {
                                bendFace = firstBendFace;
                                hasAxis = (((IHasSurface)((IDesignFace)bendFace).ModelerFace).Surface as IHasAxis);
                            }
                            else
                            {
                                bool nextToSecondBendFace = secondBendFace.AdjacentFaces.Contains(firstSelectedFace);
                                if (nextToSecondBendFace)
                                {
                                    bendFace = secondBendFace;
                                    hasAxis = (((IHasSurface)((IDesignFace)bendFace).ModelerFace).Surface as IHasAxis);
                                }
                            }
                            bool hasBendAxis = hasAxis != null && bendFace != null;
                            if (hasBendAxis)
                            {
                                foreach (IInteractionHandler handle in base.Handles)
                                {
                                    RotateHandle rotateHandle = handle as RotateHandle;
                                    bool isBendRotateHandle = rotateHandle != null;
                                    if (isBendRotateHandle)
                                    {
                                        // Disables each rotate handle whose axis is not parallel
                                        // to the bend axis, but only when the chosen bend face's
                                        // surface type is a plane. The second pass skips these
                                        // handles, so they stay disabled.
                                        bool crossesBendAxis = !rotateHandle.Direction.IsParallelTo(hasAxis.Axis.Direction) && ((IDesignFace)bendFace).ModelerFace.SurfaceType == SurfaceType.Plane;
                                        if (crossesBendAxis)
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
                    // Handles that are already disabled, whether by the pass above or by
                    // EnableAllTranslateRotateHandles, are skipped and keep their state.
                    foreach (IInteractionHandler handle in base.Handles)
                    {
                        bool isEnabled = handle.IsEnabled;
                        if (isEnabled)
                        {
                            TranslateHandle translateHandle = handle as TranslateHandle;
                            bool isTranslateHandle = translateHandle != null;
                            if (isTranslateHandle)
                            {
                                // A translate handle is enabled as soon as one live face allows
                                // it. A face allows it when it is non-planar or when the handle
                                // leaves the face plane. For an in-plane move, a face also allows
                                // it when a bend-relief portion plane has a normal parallel to the
                                // handle, or when every neighbour is a wall or wall-side face.
                                // Faces that are not alive are ignored.
                                bool translateEnabled = selectedFaces.IsEmpty<INominalFace>();
                                foreach (INominalFace face in selectedFaces)
                                {
                                    bool isAlive = NominalHelper.IsAlive(face);
                                    if (isAlive)
                                    {
                                        IPlane plane = ((IDesignFace)face).ModelerFace.GetSurface<IPlane>();
                                        // Example: for a face with a Z normal, a Z handle is not
                                        // perpendicular to the normal and is enabled at once,
                                        // while an X handle lies in the plane and goes on to the
                                        // neighbour checks.
                                        bool leavesFacePlane = plane == null || !translateHandle.Direction.IsPerpendicularTo(plane.Direction);
                                        if (leavesFacePlane)
                                        {
                                            translateEnabled = true;
                                        }
                                        else
                                        {
                                            bool allNeighboursWalls = true;
                                            foreach (INominalFace adjacentFace in face.AdjacentFaces)
                                            {
                                                // One neighbour that is neither a wall nor a
                                                // wall-side face clears allNeighboursWalls. The
                                                // bend-relief check can still enable the handle.
                                                bool notWallOrSide = !SheetMetalHelper.IsWallFace(adjacentFace, null, true) && !SheetMetalHelper.IsWallSideFace(adjacentFace, null, true);
                                                if (notWallOrSide)
                                                {
                                                    allNeighboursWalls = false;
                                                }
                                                foreach (ISheetMetalBendRelief bendRelief in SheetMetalBendRelief.GetBendReliefs(adjacentFace))
                                                {
                                                    foreach (INominalFace portionFace in bendRelief.GetFaces(SheetMetalBendReliefFaceType.Portion))
                                                    {
                                                        plane = ((IDesignFace)portionFace).ModelerFace.GetSurface<IPlane>();
                                                        bool isPlanar = plane != null;
                                                        if (isPlanar)
                                                        {
                                                            bool parallelToHandle = plane.Direction.IsParallelTo(translateHandle.Direction);
                                                            if (parallelToHandle)
                                                            {
                                                                translateEnabled = true;
                                                                break;
                                                            }
                                                        }
                                                    }
                                                    if (translateEnabled)
                                                    {
                                                        break;
                                                    }
                                                }
                                                if (translateEnabled)
                                                {
                                                    break;
                                                }
                                            }
                                            // When the neighbour loop stopped early on a relief
                                            // match, translateEnabled is already true and
                                            // allNeighboursWalls no longer matters.
                                            bool neighboursAllowMove = allNeighboursWalls;
                                            if (neighboursAllowMove)
                                            {
                                                translateEnabled = true;
                                            }
                                        }
                                        bool translateDecided = translateEnabled;
                                        if (translateDecided)
                                        {
                                            break;
                                        }
                                    }
                                }
                                translateHandle.IsEnabled = translateEnabled;
                            }
                            {
                                // This block is not tied to the translate branch, so every enabled
                                // handle is also tested as a rotate handle.
                                RotateHandle rotateHandle = handle as RotateHandle;
                                bool isRotateHandle = rotateHandle != null;
                                if (isRotateHandle)
                                {
                                    // A rotate handle is enabled when one live face allows
                                    // rotation. Non-planar faces always allow it. A planar face
                                    // blocks it only when the rotation axis is parallel to its
                                    // normal and either the face is not a wall, or a neighbour
                                    // that is not a wall-side face belongs to a junction or tab.
                                    bool rotateEnabled = selectedFaces.IsEmpty<INominalFace>();
                                    foreach (INominalFace face in selectedFaces)
                                    {
                                        bool isAliveFace = NominalHelper.IsAlive(face);
                                        if (isAliveFace)
                                        {
                                            bool faceAllowsRotate = true;
                                            IPlane facePlane = ((IDesignFace)face).ModelerFace.GetSurface<IPlane>();
                                            bool isPlanarFace = facePlane != null;
                                            if (isPlanarFace)
                                            {
                                                bool axisAlongNormal = rotateHandle.Direction.IsParallelTo(facePlane.Direction);
                                                if (axisAlongNormal)
                                                {
                                                    bool faceNotWall = !SheetMetalHelper.IsWallFace(face, null, true);
                                                    if (faceNotWall)
                                                    {
                                                        faceAllowsRotate = false;
                                                    }
                                                    else
                                                    {
                                                        foreach (INominalFace adjacentFace in face.AdjacentFaces)
                                                        {
                                                            bool notWallSide = !SheetMetalHelper.IsWallSideFace(adjacentFace, null, true);
                                                            if (notWallSide)
                                                            {
                                                                ISheetMetalBase feature;
                                                                bool hasFeature = SheetMetalHelper.TryGetSheetMetalFeature(adjacentFace, out feature, null);
                                                                if (hasFeature)
                                                                {
                                                                    bool isJunctionOrTab = feature is ISheetMetalJunction || feature is ISheetMetalTab;
                                                                    if (isJunctionOrTab)
                                                                    {
                                                                        faceAllowsRotate = false;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            bool rotateAllowed = faceAllowsRotate;
                                            if (rotateAllowed)
                                            {
                                                rotateEnabled = true;
                                                break;
                                            }
                                        }
                                    }
                                    rotateHandle.IsEnabled = rotateEnabled;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only for a non-empty collection in which every entity is a sketch curve
        /// whose parent is a DrawingSheet. An empty collection leaves the nullable unset and
        /// returns false. The first entity that fails returns false at once.
        /// </summary>
        private bool AllAreLayoutCurvesInDrawingSheet(ICollection<IEvaluation> entities)
        {
            bool? allLayoutCurves = default(bool?);
            foreach (IEvaluation entity in entities)
            {
                bool? soFar = allLayoutCurves;
                bool notYetSet = !soFar.HasValue;
                if (notYetSet)
                {
                    allLayoutCurves = new bool?(true);
                }
                bool isLayoutCurve = entity is ISketchCurve && (entity as ISketchCurve).Parent is DrawingSheet;
                if (!isLayoutCurve)
                {
                    allLayoutCurves = new bool?(false);
                    break;
                }
            }
            return allLayoutCurves.HasValue && allLayoutCurves.Value;
        }

        /// <summary>
        /// Stores the frame, the flip flags and the transformation set in tool state before
        /// anything else, so these are updated even when a locked datum stops handle creation. The
        /// handles are added in this order: move-tool handle, translate, rotate and planar handles,
        /// then locking, then the sheet-metal passes.
        /// </summary>
        private void PlaceTransformHandles(IInteractionWindow window, IFrame frame, bool flipX, bool flipY, double radius, TransformToolMode mode, IPlane snapPlaneTranslate, IPlane snapPlaneRotate, IDatumBase datum, CurvedPatternGenerator transformsAlongCurve, Transformations transformations)
        {
            this.HandleFrame = frame;
            this.flipX = flipX;
            this.flipY = flipY;
            this.lastTransformations = transformations;
            Point3D origin = frame.Origin;
            // Only X and Y can be flipped; Z never is. With both flips the axes stay right-handed,
            // and with one flip they do not.
            Direction dirX = flipX ? (-frame.DirX) : frame.DirX;
            Direction dirY = flipY ? (-frame.DirY) : frame.DirY;
            Direction dirZ = frame.DirZ;
            bool datumLocked = datum != null && !DatumHelper.CanTransformDatum(datum);
            if (!datumLocked)
            {
                // After the move-tool handle is created, its location replaces the frame origin as
                // the centre of every other handle. HandleFrame keeps the frame's own origin.
                this.InitializeMoveToolHandle(origin, radius, false);
                origin = this.MoveToolHandle.Location;
                bool alongCurve = transformsAlongCurve != null;
                if (alongCurve)
                {
                    // A selection that transforms along a curve gets one Z-tagged translate handle
                    // that follows the curve. It gets no rotate or planar handles, and the locking
                    // and sheet-metal passes below do not run for it.
                    this.AddHandle(new TranslateHandle(window, snapPlaneTranslate, origin, transformsAlongCurve, radius, HandleAxis.Z));
                }
                else
                {
                    bool onSameDatum = TransformHelper.AllSelectionsOnSameDCMDatum(base.Window, null);
                    // Out-of-plane moves require section-plane mode or a hidden section, and a
                    // selection that is not all on the same DCM datum. Layout curves on a drawing
                    // sheet forbid them too. Removing TranslateZ, RotateX and RotateY then leaves
                    // in-plane X/Y translation and Z rotation.
                    bool outOfPlaneAllowed = (mode == TransformToolMode.SectionPlane || !base.Window.ShowSection) && !onSameDatum;
                    bool allLayoutCurves = this.AllAreLayoutCurvesInDrawingSheet(this.selectionCache.Selection);
                    if (allLayoutCurves)
                    {
                        outOfPlaneAllowed = false;
                    }
                    bool inPlaneOnly = !outOfPlaneAllowed;
                    if (inPlaneOnly)
                    {
                        transformations = TransformationsHelper.Remove(transformations, Transformations.TranslateZ | Transformations.RotateX | Transformations.RotateY);
                    }
                    bool translateX = transformations.Contains(Transformations.TranslateX);
                    bool translateY = transformations.Contains(Transformations.TranslateY);
                    bool translateZ = transformations.Contains(Transformations.TranslateZ);
                    bool addXHandle = translateX;
                    if (addXHandle)
                    {
                        this.AddHandle(new TranslateHandle(window, snapPlaneTranslate, origin, new Line(origin, dirX), radius, HandleAxis.X));
                    }
                    bool addYHandle = translateY;
                    if (addYHandle)
                    {
                        this.AddHandle(new TranslateHandle(window, snapPlaneTranslate, origin, new Line(origin, dirY), radius, HandleAxis.Y));
                    }
                    bool addZHandle = translateZ;
                    if (addZHandle)
                    {
                        this.AddHandle(new TranslateHandle(window, snapPlaneTranslate, origin, new Line(origin, dirZ), radius, HandleAxis.Z));
                    }
                    // Each allowed rotation gets one RotateHandle circle spanned by the two other
                    // axes (the circle for RotateZ lies in the XY plane), plus two
                    // RotateToolHandles on the same circle tagged X and Y.
                    bool rotateZ = transformations.Contains(Transformations.RotateZ);
                    if (rotateZ)
                    {
                        this.AddHandle(new RotateHandle(base.Window, new Circle(origin, dirX, dirY, radius), snapPlaneRotate, HandleAxis.Z));
                        this.AddHandle(new RotateToolHandle(window, new Circle(origin, dirX, dirY, radius), HandleAxis.Z, HandleAxis.X));
                        this.AddHandle(new RotateToolHandle(window, new Circle(origin, dirX, dirY, radius), HandleAxis.Z, HandleAxis.Y));
                    }
                    bool rotateX = transformations.Contains(Transformations.RotateX);
                    if (rotateX)
                    {
                        this.AddHandle(new RotateHandle(base.Window, new Circle(origin, dirY, dirZ, radius), snapPlaneRotate, HandleAxis.X));
                        this.AddHandle(new RotateToolHandle(window, new Circle(origin, dirY, dirZ, radius), HandleAxis.X, HandleAxis.X));
                        this.AddHandle(new RotateToolHandle(window, new Circle(origin, dirY, dirZ, radius), HandleAxis.X, HandleAxis.Y));
                    }
                    bool rotateY = transformations.Contains(Transformations.RotateY);
                    if (rotateY)
                    {
                        this.AddHandle(new RotateHandle(base.Window, new Circle(origin, dirZ, dirX, radius), snapPlaneRotate, HandleAxis.Y));
                        this.AddHandle(new RotateToolHandle(window, new Circle(origin, dirZ, dirX, radius), HandleAxis.Y, HandleAxis.X));
                        this.AddHandle(new RotateToolHandle(window, new Circle(origin, dirZ, dirX, radius), HandleAxis.Y, HandleAxis.Y));
                    }
                    // Planar translate handles, tagged by their normal axis, cover all three
                    // planes when all three translations are allowed and only the XY plane when
                    // just X and Y are. Any other combination, such as X with Z, gets none.
                    bool translateXYZ = translateX && translateY && translateZ;
                    if (translateXYZ)
                    {
                        this.AddHandle(new TranslateHandleOnPlane(window, new Circle(origin, dirX, dirY, radius), HandleAxis.Z));
                        this.AddHandle(new TranslateHandleOnPlane(window, new Circle(origin, dirY, dirZ, radius), HandleAxis.X));
                        this.AddHandle(new TranslateHandleOnPlane(window, new Circle(origin, dirZ, dirX, radius), HandleAxis.Y));
                    }
                    else
                    {
                        bool translateXY = translateX && translateY;
                        if (translateXY)
                        {
                            this.AddHandle(new TranslateHandleOnPlane(window, new Circle(origin, dirX, dirY, radius), HandleAxis.Z));
                        }
                    }
                    // Locked bodies or anchored components lock every lockable handle and the
                    // move-tool handle. Handles added after this loop are not covered by it.
                    bool locked = this.selectionCache.AnyLockedBodies || this.selectionCache.AnyAnchoredComponents;
                    foreach (IInteractionHandler handle in base.Handles)
                    {
                        ILockableHandle lockableHandle = handle as ILockableHandle;
                        bool isLockable = lockableHandle != null;
                        if (isLockable)
                        {
                            lockableHandle.IsLocked = locked;
                        }
                        MoveToolHandle moveToolHandle = handle as MoveToolHandle;
                        bool isMoveToolHandle = moveToolHandle != null;
                        if (isMoveToolHandle)
                        {
                            moveToolHandle.IsLocked = locked;
                        }
                    }
                    // Disables the translate and rotate handles when the selection consists only
                    // of pinned datums. Because GrayOutIrrelevantMoveHandles skips disabled
                    // handles, it cannot turn them back on.
                    this.EnableAllTranslateRotateHandles(false);
                    this.LockPartialHandlesInTransformPoint();
                    // The bend-wall handle is added after the locking loop, so that loop never
                    // sets its locked state.
                    this.AddSMTBendAngleDimension(window, origin, radius, snapPlaneRotate);
                    this.GrayOutIrrelevantMoveHandles(origin);
                }
            }
        }
        
        /// <summary>
        /// Sets IsEnabled on every TranslateHandle and RotateHandle, including their subtypes. This
        /// happens only when the selection is non-empty and its size equals the pinned-datum count;
        /// otherwise no handle changes.
        /// </summary>
        private void EnableAllTranslateRotateHandles(bool enabled)
        {
            bool onlyPinnedDatums = this.SelectionCache.SelectedPinnedDatum.Count == this.SelectionCache.Selection.Count && this.SelectionCache.Selection.Count > 0;
            if (onlyPinnedDatums)
            {
                foreach (IInteractionHandler handle in base.Handles)
                {
                    bool isTranslateOrRotate = handle is TranslateHandle || handle is RotateHandle;
                    if (isTranslateOrRotate)
                    {
                        handle.IsEnabled = enabled;
                    }
                }
            }
        }

        /// <summary>
        /// Locks every handle that implements ILockableHandle, whatever its kind. Nothing here
        /// unlocks them again.
        /// </summary>
        private void LockAllTranslateRotateHandles()
        {
            foreach (IInteractionHandler handle in base.Handles)
            {
                ILockableHandle lockableHandle = handle as ILockableHandle;
                bool isLockable = lockableHandle != null;
                if (isLockable)
                {
                    lockableHandle.IsLocked = true;
                }
            }
        }
    }
}
