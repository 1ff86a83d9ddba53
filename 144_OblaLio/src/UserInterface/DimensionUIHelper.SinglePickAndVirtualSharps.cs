/*
 * Decides whether the pick under the cursor can produce a dimension, and also manages virtual
 * sharp presentations, filters dimension tool targets and draws preview segments. The TryGet
 * methods scan a pool of (dimension type, derived pick result) pairs. For each candidate they
 * compare the cursor with the box of the picked geometry to choose which derived geometry to
 * build, rebuild it in the presentation space when that space differs, and stop at the first valid
 * linear geometry. IsValidForSinglePickGeometry builds one pool and runs these builders in a fixed
 * priority order. The virtual sharp helpers find matching presentations under a parent and upgrade
 * them, IsValidDimToolReference applies an ordered chain of accept and reject rules to a target,
 * and TryRenderPreviewSegment draws the manager's preview segments as dashed lines.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    public partial class DimensionUIHelper
    {
        /// <summary>
        /// Looks for a picked implicit extrema or body section and builds a linear dimension
        /// between two opposite extremes of its box in the plane. The extremes are Left and Right
        /// when the cursor classifies as horizontal, and Bottom and Top otherwise, so the dimension
        /// spans either the box width or the box height. Returns true for the first pair that
        /// yields valid geometry.
        /// </summary>
        public static bool TryGetBoundedNominalBodyDimensionDerivedGeometry(
          ICollection<Pair<DimType, DerivedGeometryPickResult>> pool,
          IPlane plane,
          Point3D cursorPosition,
          AlignmentDirection? dimensionOrientation,
          out bool isHorizontal,
          out ILinearDimensionGeometry geometry,
          out DerivedGeometryPickResult pickResult0,
          out DerivedGeometryPickResult pickResult1)
        {
            // The outputs get their defaults first, so a false return leaves geometry null,
            // isHorizontal false and two empty pick results.
            geometry = null;
            isHorizontal = false;
            pickResult0 = new DerivedGeometryPickResult();
            pickResult1 = new DerivedGeometryPickResult();
            // Every pair is tried whatever its DimType, unlike the cylinder builder below, which
            // filters to Length pairs.
            foreach (Pair<DimType, DerivedGeometryPickResult> pair in pool)
            {
                DerivedGeometryPickResult firstPickResult = pair.Second;
                DerivedGeometryPickResult geometryPickResult = firstPickResult;
                IDerivedBoundedGeometry spaceDerivedCurve = firstPickResult.DimensionSpaceDerivedCurve;
                // Only these two derived kinds have a box with extremes that this method can
                // measure; any other kind, or a null curve, skips the pair.
                if (spaceDerivedCurve != null && (spaceDerivedCurve is ImplicitExtremaOfBoundedGeometric || spaceDerivedCurve is BodySectionDerivedGeometry))
                {
                    // The determinants are the evaluations the derived curve depends on; an empty
                    // collection skips the pair, because the first member is needed below.
                    ICollection<IEvaluation> determinants = spaceDerivedCurve.Determinants(firstPickResult.DimensionSpaceDerivedCurveContext);
                    if (determinants.Count != 0)
                    {
                        IBoundedGeometric firstMember = CollectionHelper.GetFirstMember(determinants) as IBoundedGeometric;
                        OrientedBox box = OrientedBox.Empty;
                        IBoundedSpatial boundedSpatial = null;
                        // For implicit extrema the determinant itself is measured; for a body
                        // section the section's bounded geometry in this plane is measured
                        // instead.
                        if (spaceDerivedCurve is ImplicitExtremaOfBoundedGeometric)
                            boundedSpatial = (IBoundedSpatial)firstMember;
                        else
                            boundedSpatial = ((BodySectionDerivedGeometry)spaceDerivedCurve).GetBoundedGeometry(firstPickResult.DimensionSpaceDerivedCurveContext, plane, false, true);
                        // The box is aligned with the plane's X, Y and Z directions, so its width
                        // and height match the plane's horizontal and vertical. If no exact box
                        // can be found, the pair is skipped.
                        if (boundedSpatial != null && OrientedBox.TryGetExactOrientedBox((IHasExtremePoints)boundedSpatial, new Point3D?(), plane.DirX, plane.DirY, plane.DirZ, out box))
                        {
                            Point3D center = box.Center;
                            // isHorizontal is set from where the cursor lies relative to the box
                            // center in the plane, and it picks the extreme directions below.
                            DeterminePointLocationInCross(center, plane, cursorPosition, out isHorizontal);
                            IDerivedBoundedGeometry createPanel0_Selection;
                            IDerivedBoundedGeometry createPanel1_Selection;
                            if (spaceDerivedCurve is ImplicitExtremaOfBoundedGeometric)
                            {
                                createPanel0_Selection = ExtremePointOnBoundedGeometric.TryCreate(firstMember, isHorizontal ? MeasurementDirection.Left : MeasurementDirection.Bottom);
                                createPanel1_Selection = ExtremePointOnBoundedGeometric.TryCreate(firstMember, isHorizontal ? MeasurementDirection.Right : MeasurementDirection.Top);
                            }
                            else
                            {
                                createPanel0_Selection = (IDerivedBoundedGeometry)BodySectionDerivedGeometry.CreateFrom((BodySectionDerivedGeometry)spaceDerivedCurve, new MeasurementDirection?(isHorizontal ? MeasurementDirection.Left : MeasurementDirection.Bottom));
                                createPanel1_Selection = (IDerivedBoundedGeometry)BodySectionDerivedGeometry.CreateFrom((BodySectionDerivedGeometry)spaceDerivedCurve, new MeasurementDirection?(isHorizontal ? MeasurementDirection.Right : MeasurementDirection.Top));
                            }
                            // This first attempt uses identity transforms, so it measures in
                            // dimension space; its result is only used directly when the
                            // presentation is in the same space.
                            ILinearDimensionGeometry planarMainLinearDimensionGeometry = DimensionCreationHelper.CreatePlanarMainLinearDimensionGeometry(createPanel0_Selection, createPanel1_Selection, Matrix.Identity, Matrix.Identity, firstPickResult.View, geometryPickResult.View, false, false, plane, new bool?(isHorizontal), new Direction?(), firstPickResult.DimensionSpaceDerivedCurveContext, BuildVersion.MajorReleaseVersions.Release231Dev, true, false, false, out ITrimmedCurve[] _);
                            firstPickResult.DimensionSpaceDerivedCurve = createPanel0_Selection;
                            geometryPickResult.DimensionSpaceDerivedCurve = createPanel1_Selection;
                            // Zero-length results are rejected, for example when the two opposite
                            // extremes coincide for a flat section seen edge-on.
                            if (planarMainLinearDimensionGeometry != null && planarMainLinearDimensionGeometry.IsValid && !Accuracy.LengthIsZero(planarMainLinearDimensionGeometry.Value))
                            {
                                // When the view presents the geometry in a different space, the
                                // box, the cursor test and the extremes are all redone under the
                                // view's annotation frame transform.
                                if (pair.Second.IsPresentationInDifferentSpace)
                                {
                                    Matrix identity = Matrix.Identity;
                                    // identity starts as the identity matrix and is changed in
                                    // place by the call to hold the view's annotation frame
                                    // transforms; if the call applies nothing it stays the
                                    // identity.
                                    Dimension.TryApplyViewAnnotationFrameTransforms(pair.Second.View, pair.Second.View.OrientationTransformation, ref identity);
                                    TransformedBoundedSpatial bounds = new TransformedBoundedSpatial(boundedSpatial, identity);
                                    // Failing to get a box in presentation space moves on to the
                                    // next pair instead of returning.
                                    if (!OrientedBox.TryGetExactOrientedBox((IHasExtremePoints)bounds, new Point3D?(), plane.DirX, plane.DirY, plane.DirZ, out box))
                                        continue;
                                    // The cursor is in presentation space, so the center is
                                    // transformed before it is classified again; the horizontal or
                                    // vertical choice can therefore differ from the first pass.
                                    DeterminePointLocationInCross(identity * center, plane, cursorPosition, out isHorizontal);
                                    if (spaceDerivedCurve is ImplicitExtremaOfBoundedGeometric)
                                    {
                                        createPanel0_Selection = (IDerivedBoundedGeometry)ExtremePointOnBoundedGeometric.TryCreate(firstMember, isHorizontal ? MeasurementDirection.Left : MeasurementDirection.Bottom);
                                        createPanel1_Selection = (IDerivedBoundedGeometry)ExtremePointOnBoundedGeometric.TryCreate(firstMember, isHorizontal ? MeasurementDirection.Right : MeasurementDirection.Top);
                                    }
                                    else
                                    {
                                        createPanel0_Selection = (IDerivedBoundedGeometry)BodySectionDerivedGeometry.CreateFrom((BodySectionDerivedGeometry)spaceDerivedCurve, new MeasurementDirection?(isHorizontal ? MeasurementDirection.Left : MeasurementDirection.Bottom));
                                        createPanel1_Selection = (IDerivedBoundedGeometry)BodySectionDerivedGeometry.CreateFrom((BodySectionDerivedGeometry)spaceDerivedCurve, new MeasurementDirection?(isHorizontal ? MeasurementDirection.Right : MeasurementDirection.Top));
                                    }
                                    // The same transform is passed for both ends, so both extremes
                                    // are placed in the presentation space of the one view.
                                    geometry = DimensionCreationHelper.CreatePlanarMainLinearDimensionGeometry(createPanel0_Selection, createPanel1_Selection, identity, identity, firstPickResult.View, geometryPickResult.View, false, false, plane, new bool?(isHorizontal), new Direction?(), firstPickResult.DimensionSpaceDerivedCurveContext, BuildVersion.MajorReleaseVersions.Release231Dev, true, false, false, out ITrimmedCurve[] _);
                                    firstPickResult.DimensionSpaceDerivedCurve = createPanel0_Selection;
                                    geometryPickResult.DimensionSpaceDerivedCurve = createPanel1_Selection;
                                }
                                else
                                    geometry = planarMainLinearDimensionGeometry;
                                if (geometry != null && geometry.IsValid)
                                {
                                    pickResult0 = firstPickResult;
                                    pickResult1 = geometryPickResult;
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            // Reached when no pair passes every check; the outputs keep their defaults, apart from
            // any isHorizontal or geometry value set on the way.
            return false;
        }

        /// <summary>
        /// Handles a Length pick on a cylindrical face whose axis lies parallel to the plane. The
        /// cursor position across the face's box selects either a diameter shown as a linear
        /// dimension, built from a circle of the cylinder, or a length along the cylinder's axis;
        /// createDiamDimWithLinearDisplay reports which was built.
        /// </summary>
        public static bool TryGetParallelCylinderDiameterDimensionDerivedGeometry(
          ICollection<Pair<DimType, DerivedGeometryPickResult>> pool,
          IPlane plane,
          Point3D cursorPosition,
          AlignmentDirection? dimensionOrientation,
          out bool createDiamDimWithLinearDisplay,
          out ILinearDimensionGeometry geometry,
          out DerivedGeometryPickResult pickResult)
        {
            geometry = null;
            createDiamDimWithLinearDisplay = false;
            pickResult = new DerivedGeometryPickResult();
            // Only Length pairs from the pool are considered.
            foreach (Pair<DimType, DerivedGeometryPickResult> pair in DimensionCreationHelper.GetPairsByDimensionType(pool, DimType.Length))
            {
                DerivedGeometryPickResult pairPickResult = pair.Second;
                IDerivedProjectedTrimmedCurve spaceDerivedCurve = pairPickResult.DimensionSpaceDerivedCurve as IDerivedProjectedTrimmedCurve;
                if (spaceDerivedCurve != null)
                {
                    Matrix transformToPresentationSpace = pairPickResult.TransformToPresentationSpace;
                    Matrix transformToDimensionSpace = pairPickResult.TransformToDimensionSpace;
                    // The plane is moved into dimension space so that the perpendicularity test
                    // and the corner projections use the same frame as the cylinder.
                    IPlane iplane = plane.CreateTransformedCopy(transformToDimensionSpace);
                    ICollection<IEvaluation> determinants = spaceDerivedCurve.Determinants(pairPickResult.DimensionSpaceDerivedCurveContext);
                    if (determinants.Count != 0)
                    {
                        IEvaluation firstMember = CollectionHelper.GetFirstMember(determinants);
                        INominalFace nominalFace = firstMember as INominalFace;
                        if (nominalFace != null)
                        {
                            IGeometric ifaceGeometry = firstMember as IGeometric;
                            if (ifaceGeometry != null)
                            {
                                ICylinder faceCylinder = ifaceGeometry.GetGeometry<ICylinder>();
                                if (faceCylinder != null)
                                {
                                    ICylinder cylinder = faceCylinder;
                                    INominalFace faceToProcess = nominalFace;
                                    // For a presentation in a different space the cylinder and box
                                    // are taken from the Original of an occurrence face; a face
                                    // that is not an occurrence, or that has no original cylinder,
                                    // skips the pair.
                                    if (pair.Second.IsPresentationInDifferentSpace)
                                    {
                                        if (!(nominalFace is INominalFaceOcc nominalFaceOcc))
                                            continue;
                                        faceToProcess = nominalFaceOcc.Original;
                                        if (faceToProcess == null)
                                            continue;
                                        IGeometric iGeometric = (IGeometric)faceToProcess;
                                        if (iGeometric == null)
                                            continue;
                                        cylinder = iGeometric.GetGeometry<ICylinder>();
                                        if (cylinder == null)
                                            continue;
                                    }
                                    // An axis perpendicular to the plane normal lies parallel to
                                    // the plane; cylinders standing upright in the view are
                                    // skipped.
                                    if (cylinder.Axis.Direction.IsPerpendicularTo(iplane.DirZ))
                                    {
                                        Direction dirZ = iplane.DirZ;
                                        // With normal Z and axis X, d1 = X × Z = −Y lies across
                                        // the axis and d2 = Z × (−Y) = X lies along it, and the
                                        // box's third axis is d1 × d2 = Z. The box is therefore
                                        // aligned with the cylinder as seen in the plane.
                                        Direction d1 = Direction.Cross(cylinder.Axis.Direction, dirZ);
                                        Direction d2 = Direction.Cross(dirZ, d1);
                                        OrientedBox box;
                                        if (OrientedBox.TryGetExactOrientedBox((IHasExtremePoints)faceToProcess, new Point3D?(), d1, d2, Direction.Cross(d1, d2), out box))
                                        {
                                            // The four corners are projected onto the plane in the
                                            // order (−,+), (+,+), (+,−), (−,−), going round the
                                            // rectangle. Any cursor position other than Middle
                                            // relative to these corners and the axis direction
                                            // selects the diameter form.
                                            bool offMiddle = DimensionUIHelper.GetCylinderTicTacToe(new Point3D[4]
                                            {
                iplane.ProjectPoint(box.GetCorner2D(BoxSide.Negative, BoxSide.Positive)).Point,
                iplane.ProjectPoint(box.GetCorner2D(BoxSide.Positive, BoxSide.Positive)).Point,
                iplane.ProjectPoint(box.GetCorner2D(BoxSide.Positive, BoxSide.Negative)).Point,
                iplane.ProjectPoint(box.GetCorner2D(BoxSide.Negative, BoxSide.Negative)).Point
                                            }, cursorPosition, cylinder.Axis.Direction) != DimensionUIHelper.CursorCylinderPosition.Middle;
                                            if (offMiddle)
                                            {
                                                // Off-middle case: a circle of the cylinder is
                                                // dimensioned with linear display, and the pick
                                                // result's derived curve is replaced by that circle.
                                                CircleOfCylinder source = new CircleOfCylinder(ifaceGeometry, new ResolutionInstruction?());
                                                geometry = DimensionCreationHelper.CreatePlanarLinearCylinderDimensionGeometry((IDerivedCircleGeometry)source, Matrix.Identity, Matrix.Identity, pair.Second.View, (IAnnotationView)null, true, true, plane, pairPickResult.DimensionSpaceDerivedCurveContext, BuildVersion.MajorReleaseVersions.Release231Dev);
                                                pairPickResult.DimensionSpaceDerivedCurve = (IDerivedBoundedGeometry)source;
                                                createDiamDimWithLinearDisplay = true;
                                            }
                                            else
                                            {
                                                // Middle case: the cylinder's axis is dimensioned as
                                                // a length, so dimensionOrientation only has an
                                                // effect on this branch.
                                                IDerivedProjectedTrimmedCurve source = (IDerivedProjectedTrimmedCurve)new AxisOfGeometric(ifaceGeometry);
                                                geometry = DimensionCreationHelper.CreatePlanarLengthDimensionGeometry(source, Matrix.Identity, Matrix.Identity, plane, dimensionOrientation, pairPickResult.DimensionSpaceDerivedCurveContext, true);
                                                pairPickResult.DimensionSpaceDerivedCurve = (IDerivedBoundedGeometry)source;
                                                createDiamDimWithLinearDisplay = false;
                                            }
                                            // A zero-length result fails here and the next pair is
                                            // tried.
                                            if (geometry != null && geometry.IsValid && !Accuracy.LengthIsZero(geometry.Value))
                                            {
                                                // The cursor test is repeated in presentation space.
                                                // The corners and the axis are transformed by
                                                // TransformToPresentationSpace, and the geometry is
                                                // rebuilt with the view's annotation frame
                                                // transform, so the chosen form can change from the
                                                // first pass.
                                                if (pair.Second.IsPresentationInDifferentSpace)
                                                {
                                                    Matrix identity = Matrix.Identity;
                                                    Dimension.TryApplyViewAnnotationFrameTransforms(pair.Second.View, pair.Second.View.OrientationTransformation, ref identity);
                                                    ILine axis = cylinder.Axis.CreateTransformedCopy(transformToPresentationSpace);
                                                    if (DimensionUIHelper.GetCylinderTicTacToe(new Point3D[4]
                                                    {
                        transformToPresentationSpace * iplane.ProjectPoint(box.GetCorner2D(BoxSide.Negative, BoxSide.Positive)).Point,
                        transformToPresentationSpace * iplane.ProjectPoint(box.GetCorner2D(BoxSide.Positive, BoxSide.Positive)).Point,
                        transformToPresentationSpace * iplane.ProjectPoint(box.GetCorner2D(BoxSide.Positive, BoxSide.Negative)).Point,
                        transformToPresentationSpace * iplane.ProjectPoint(box.GetCorner2D(BoxSide.Negative, BoxSide.Negative)).Point
                                                    }, cursorPosition, axis.Direction) != DimensionUIHelper.CursorCylinderPosition.Middle)
                                                    {
                                                        CircleOfCylinder source = new CircleOfCylinder(ifaceGeometry, new ResolutionInstruction?());
                                                        geometry = DimensionCreationHelper.CreatePlanarLinearCylinderDimensionGeometry((IDerivedCircleGeometry)source, identity, identity, pair.Second.View, (IAnnotationView)null, true, true, plane, pairPickResult.DimensionSpaceDerivedCurveContext, BuildVersion.MajorReleaseVersions.Release231Dev);
                                                        pairPickResult.DimensionSpaceDerivedCurve = (IDerivedBoundedGeometry)source;
                                                        createDiamDimWithLinearDisplay = true;
                                                    }
                                                    else
                                                    {
                                                        IDerivedProjectedTrimmedCurve source = (IDerivedProjectedTrimmedCurve)new AxisOfGeometric(ifaceGeometry);
                                                        geometry = DimensionCreationHelper.CreatePlanarLengthDimensionGeometry(source, identity, identity, plane, dimensionOrientation, pairPickResult.DimensionSpaceDerivedCurveContext, true);
                                                        pairPickResult.DimensionSpaceDerivedCurve = (IDerivedBoundedGeometry)source;
                                                        createDiamDimWithLinearDisplay = false;
                                                    }
                                                }
                                                // Only IsValid is checked after the rebuild; on
                                                // success the updated pair pick result is returned.
                                                if (geometry != null && geometry.IsValid)
                                                {
                                                    pickResult = pairPickResult;
                                                    return true;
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
            // No qualifying cylinder was found.
            return false;
        }

        /// <summary>
        /// Reports whether any single-pick dimension can be built from the reference pool. The
        /// builders run in a fixed priority order and the first success returns true. Their
        /// geometry and pick results are discarded here, so only the yes-or-no answer is used.
        /// </summary>
        public static bool IsValidForSinglePickGeometry(
          IInteractionWindow window,
          IFramedEvaluation presentationParent,
          IPlane plane,
          ICollection<DerivedGeometryPickResult> referencePool,
          Point3D cursorPosition,
          DimensionTool.IDimensionWorkflowManager manager)
        {
            // The pool is built once from the given plane and shared by every builder below, while
            // the builders themselves receive the manager's annotation plane.
            ICollection<Pair<DimType, DerivedGeometryPickResult>> pool = DimensionCreationHelper.DetermineAllDimensionTypesFromPickSets(referencePool, plane, true);
            ILinearDimensionGeometry geometry;
            DerivedGeometryPickResult pickResult1;
            // The order decides precedence: a pick that gives a length-diameter dimension here
            // never reaches the parallel-cylinder or torus checks.
            if (DimensionCreationHelper.TryGetLengthDiameterDimensionDerivedGeometry(pool, manager.TryGetAnnotationPlane(), manager.Tool is SSDimensionTool, out geometry, out pickResult1))
                return true;
            bool createDiamDimWithLinearDisplay;
            if (DimensionUIHelper.TryGetParallelCylinderDiameterDimensionDerivedGeometry(pool, manager.TryGetAnnotationPlane(), cursorPosition, new AlignmentDirection?(), out createDiamDimWithLinearDisplay, out geometry, out pickResult1))
                return true;
            IDiaRadDimensionGeometry diaRadGeometry;
            // The torus check also uses the manager's first projected pick point, as well as the
            // cursor.
            if (DimensionUIHelper.TryGetTorusDiameterDimensionDerivedGeometry(pool, manager.TryGetAnnotationPlane(), true, cursorPosition, manager.FirstProjectedPickPoint, out diaRadGeometry, out pickResult1))
                return true;
            if (DimensionCreationHelper.TryGetLengthDimensionDerivedGeometry(pool, manager.TryGetAnnotationPlane(), new AlignmentDirection?(), true, manager.Tool is SSDimensionTool, out geometry, out pickResult1))
                return true;
            if (DimensionCreationHelper.TryGetDiameterDimensionDerivedGeometry(pool, manager.TryGetAnnotationPlane(), true, true, manager.Tool is SSDimensionTool, out diaRadGeometry, out pickResult1))
                return true;
            DerivedGeometryPickResult pickResult0;
            // The bounded body check comes last, and its result is the method's answer.
            return DimensionUIHelper.TryGetBoundedNominalBodyDimensionDerivedGeometry(pool, manager.TryGetAnnotationPlane(), cursorPosition, new AlignmentDirection?(), out bool _, out geometry, out pickResult1, out pickResult0);
        }

        /// <summary>
        /// Upgrades each given virtual sharp presentation; a null or empty collection does nothing.
        /// </summary>
        internal static void TryUpgradeVirtualSharps(
          ICollection<IVirtualSharpPresentation> existingPresentations)
        {
            if (existingPresentations == null || existingPresentations.Count < 1)
                return;
            foreach (IVirtualSharpPresentation existingPresentation in (IEnumerable<IVirtualSharpPresentation>)existingPresentations)
            {
                // Each presentation upgrades its definition and then its virtual sharp's
                // definition. The virtual sharp is updated before the presentation, so the
                // presentation update runs after the upgraded virtual sharp has been refreshed.
                existingPresentation.Definition.Upgrade();
                existingPresentation.VirtualSharp.Definition.Upgrade();
                existingPresentation.VirtualSharp.Update();
                existingPresentation.Update();
            }
        }

        /// <summary>
        /// Collects the virtual sharp presentations under presentationParent that already join
        /// itemA and itemB in the given two views. The list is created only on the first match, so
        /// existingPresentations stays null when there is none.
        /// </summary>
        internal static bool AlreadyHasVirtualSharp(
          IFramedEvaluation presentationParent,
          IDerivedGeometry itemA,
          IDerivedGeometry itemB,
          IAnnotationView view0,
          IAnnotationView view1,
          out ICollection<IVirtualSharpPresentation> existingPresentations)
        {
            existingPresentations = null;
            // Only the parent and the two items are checked; the views are not checked and are
            // compared by reference.
            Argument.IsNotNull(nameof(presentationParent), (object)presentationParent);
            Argument.IsNotNull(nameof(itemA), (object)itemA);
            Argument.IsNotNull(nameof(itemB), (object)itemB);
            foreach (IVirtualSharpPresentation child in ((IEvaluation)presentationParent).GetChildren<IVirtualSharpPresentation>())
            {
                // Matching depends on order: itemA must match ItemA and itemB must match ItemB, so
                // a pair with its items swapped does not count. Each child must have at least two
                // views for the indexing to succeed.
                if (child.VirtualSharp.ItemA.Equivalent(itemA) && child.VirtualSharp.ItemB.Equivalent(itemB) && child.Views[0] == view0 && child.Views[1] == view1)
                {
                    if (existingPresentations == null)
                        existingPresentations = (ICollection<IVirtualSharpPresentation>)new List<IVirtualSharpPresentation>();
                    existingPresentations.Add(child);
                }
            }
            // True exactly when at least one child matched.
            return existingPresentations != null && existingPresentations.Count > 0;
        }

        /// <summary>
        /// Decides whether the dimension tool may use a target. The rules run in order and the
        /// first that applies decides, so moving a rule changes the result. For example, holes are
        /// accepted before the deleted-target check is reached.
        /// </summary>
        public static bool IsValidDimToolReference(
          IInteractionWindow window,
          IEvaluation target,
          DimensionTool.IDimensionWorkflowManager manager,
          bool forceCtrlCheck,
          DimensionToolSelectionMode selectionMode)
        {
            // With forceCtrlCheck, the target is refused unless Ctrl is held and the window is not
            // super sketching.
            if (forceCtrlCheck && (!ModifierKeyHelper.IsPressed(Keys.Control) || Session.ApplicationContext.SuperSketchContext.IsSuperSketching(window)))
                return false;
            // A null target counts as valid, so an empty pick is not refused.
            if (target == null)
                return true;
            IDimensionPresentation dimensionParent = target.GetParent<IDimensionPresentation>();
            IVirtualSharpPresentation virtualSharpParent = target.GetParent<IVirtualSharpPresentation>();
            // Parts of the dimension or virtual sharp being created by the current modify
            // command's inner creation command are refused, so a new dimension cannot reference
            // itself.
            if (dimensionParent != null || virtualSharpParent != null)
            {
                ModifyDimensionCommand currentCommand = Session.Current.CurrentCommand as ModifyDimensionCommand;
                if (currentCommand != null && currentCommand.InnerCreationCommand != null)
                {
                    if (dimensionParent != null && currentCommand.InnerCreationCommand.CreatedPresentation == dimensionParent)
                        return false;
                    if (virtualSharpParent != null && currentCommand.InnerCreationCommand.CreatedVirtualSharp == virtualSharpParent)
                        return false;
                }
            }
            if (target is INominalHole)
                return true;
            if (target is IBlockInstance)
                return false;
            if (selectionMode == DimensionToolSelectionMode.Bodies && target is INominalBody)
                return true;
            IDimensionExtensionLineJogHandle extensionLineJogHandle = target as IDimensionExtensionLineJogHandle;
            // Only a jog handle with Index −1 is accepted here; other jog handles continue to the
            // later rules.
            if (extensionLineJogHandle != null && extensionLineJogHandle.Index == -1)
                return true;
            if (target is ICrossSectionBodyIntersection)
                return true;
            if (target is IDatumAxis)
                return true;
            // The window's active datum is refused.
            if (target == window.ActiveDatum)
                return false;
            if (target.IsDeleted)
                return false;
            // Coordinate systems and axes whose master is implicit are refused; other coordinate
            // systems and axes go on to the later rules.
            if (target is ICoordinateSystem && Occurrence.GetMaster<IEvaluation>(target) is ImplicitCoordinateSystem)
                return false;
            if (target is ICoordinateSystemAxis && Occurrence.GetMaster<IEvaluation>(target) is ImplicitCoordinateSystemAxis)
                return false;
            if (target is ICenterLine)
                return true;
            // A virtual sharp extension handle is refused only when it belongs to the virtual
            // sharp created by the current create command.
            if (target is IVirtualSharpExtensionHandle)
            {
                CreateDimensionCommand currentCommand = Session.Current.CurrentCommand as CreateDimensionCommand;
                return currentCommand == null || currentCommand.CreatedVirtualSharp == null || currentCommand.CreatedVirtualSharp != ((IEvaluation)target).GetParent<IVirtualSharpPresentation>();
            }
            if (target is IVirtualSharpPresentation)
                return true;
            // A target inside a datum target, or a datum target itself, is accepted.
            if (((IEvaluation)target).GetParentOrSelf<IDatumTarget>() != null)
                return true;
            if (target is IBoltCircle || target is IBoltCircleMemberCenterLineHandle)
                return true;
            if (target is ICarGridPresentationLineHandle)
                return true;
            // An extension curve handle is refused if it belongs to the dimension now being
            // created, or if no annotation plane and parent are available.
            if (target is IDimensionExtensionCurveHandle)
            {
                CreateDimensionCommand currentCommand = Session.Current.CurrentCommand as CreateDimensionCommand;
                if (currentCommand != null && currentCommand.CreatedPresentation != null && currentCommand.CreatedPresentation == ((IEvaluation)target).GetParent<IDimensionPresentation>())
                    return false;
                if (!manager.AnnotationPlaneAndParentAvailable)
                    return false;
                // The handle is accepted when its dimension is not under a datum, or when that
                // datum's plane coincides with the annotation plane; a null dimension falls
                // through to the false at the end.
                IDimensionPresentation dimensionPresentation = ((IDimensionExtensionCurveHandle)target).Parent.Parent;
                if (dimensionPresentation != null)
                {
                    IDatum datum = ((IEvaluation)dimensionPresentation).Parent as IDatum;
                    return datum == null || Plane.Coincident(((IPlanarEvaluation)datum).Plane, manager.TryGetAnnotationPlane());
                }
            }
            else
            {
                // Every other target is refused if it is a generated sketch curve or lies inside
                // one; otherwise it is accepted only if it has geometry that can be projected onto
                // the annotation plane.
                ISketchCurve parentOrSelf = target.GetParentOrSelf<ISketchCurve>();
                if (parentOrSelf != null && parentOrSelf.IsGeneratedCurve)
                    return false;
                if (!manager.AnnotationPlaneAndParentAvailable)
                    return false;
                return DerivedGeometryFactory.HasProjectibleGeometry(target, manager.TryGetAnnotationPlane(), true);
            }
            return false;
        }

        /// <summary>
        /// Draws the manager's preview virtual segments as dashed annotation lines. It returns
        /// false without drawing if the manager, plane, parent or detail settings are missing, and
        /// true otherwise, even when there are no segments.
        /// </summary>
        public static bool TryRenderPreviewSegment(
          IGraphics render,
          DimensionTool.IDimensionWorkflowManager manager)
        {
            if (manager == null)
                return false;
            if (!manager.AnnotationPlaneAndParentAvailable)
                return false;
            IFramedEvaluation annotationParent = manager.TryGetAnnotationParent();
            if (manager.TryGetAnnotationPlane() == null || annotationParent == null)
                return false;
            // The color starts as black and is passed through the line-style color adjustment.
            Color color = LineStyle.TryAdjustColor(Color.Black);
            if (DetailSettingsHelper.GetSettings((IEvaluation)annotationParent) == null)
                return false;
            // The line weight and width are resolved for the annotation type from the parent's
            // settings, with the thin weight and the given width as defaults.
            LineStyleHelper.GetEffectiveLineWeightByObjectType((IEvaluation)annotationParent, UserDetailSettings.AnnotationType, LineWeight.Thin, new double?(0.00035), out double lineWeight, out double? lineWidth, out double _);
            foreach (LineSegment previewVirtualSegment in manager.PreviewVirtualSegments)
            {
                // Null segments are skipped; each remaining segment is drawn as a single two-point
                // polyline with no selection styling.
                if (previewVirtualSegment != null)
                    render.DrawAnnotationLines<Point3D[][]>((LineStyleId)SystemLineStyleId.SystemDashId, (IEnumerable<Point3D[][]>)new Point3D[1][][]
                    {
            new Point3D[1][]{new Point3D[2]
            {
              previewVirtualSegment.StartPoint,
              previewVirtualSegment.EndPoint
            }}
                    }, false, render.IsLineWeightEnabled, lineWeight, lineWidth, color, SelectionStyle.None);
            }
            return true;
        }
    }
}
