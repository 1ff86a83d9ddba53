/*
 * Turns the picks of an interactive dimension tool into one dimension, or into a virtual sharp,
 * built from two references. TryCreateFromTwoReferences reads the manager's picks and the fields
 * set up for this creation, and rebuilds and narrows the first, second and placement pick pools.
 * It returns false early when a preview segment is under the cursor. Otherwise it tries a virtual
 * sharp (only while Ctrl is held), then a concentric-circle linear pair, a general linear pair and
 * an angular pair, in that order, and the first success wins. The chosen path fills the created
 * presentation and the picked list and sets commandResult, which is returned. ExecuteCreateCommand
 * then hands the stored create command to the caller and runs it in the host window's session.
 */
using System.Collections.Generic;

using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Annotations;

namespace OblaLio.UserInterface
{
    public partial class DimensionUIHelper
    {
        #region measure by projection

        private enum CursorCylinderPosition { Above, Middle, Below };

        #endregion

        #region handle the finalization of dimension generation

        private sealed partial class TwoReferenceCreation
        {
            // The state of one two-reference creation: the inputs, pools and outputs that
            // ApplyCreateDimensionCommandForTwoReferences keeps in locals, held here as fields.
            private IInteractionWindow window;
            private IRootContext context;
            private DimensionTool.IDimensionWorkflowManager manager;
            private Commands.CreateDimensionCommand command;
            private IEvaluation displayRootModel;
            private IFramedEvaluation presentationParent;
            private IPlane plane;
            private Point3D cursorPosition;
            private ILine cursorRay;
            /// <summary>
            /// Passed unchanged to both the linear and the angular creation calls; null is allowed.
            /// </summary>
            private double? hitRadius;
            private bool fixTextPos;
            /// <summary>
            /// Given only to TryGetLinearDimensionPair, to steer which linear orientation is
            /// chosen.
            /// </summary>
            private AlignmentDirection? dimensionOrientation;
            /// <summary>
            /// Filter applied to the first pool by ProcessSelectionPools; secondRefOrientation
            /// below filters both the second and the placement pools.
            /// </summary>
            private bool? firstRefOrientation;
            private bool? secondRefOrientation;
            /// <summary>
            /// Picks the branch of TryCreateFromTwoReferences: when both flags are set, the
            /// second-reference branch runs and the placement branch is skipped.
            /// </summary>
            private bool isSecondRefState;
            private bool isPlacementState;
            /// <summary>
            /// Set to true when the cursor point stands in for a missing second reference; this
            /// class never sets it back to false. While it is true, the preview-segment search and
            /// the snapping after creation are skipped.
            /// </summary>
            private bool isRubberBand;
            /// <summary>
            /// Returned by TryCreateFromTwoReferences. Each creation path sets it and runs only
            /// while it is still false, so the first path that succeeds blocks the later ones.
            /// </summary>
            private bool commandResult;
            private ICollection<DerivedGeometryPickResult> firstPool;
            private ICollection<DerivedGeometryPickResult> secondPool;
            private ICollection<DerivedGeometryPickResult> placementPool;
            private IEvaluation secondStatePreselection;
            private IEvaluation placementStatePreselection;
            /// <summary>
            /// Scratch target for the out segment of the preview searches; it is copied into
            /// innerPreviewSegment when a search succeeds.
            /// </summary>
            private LineSegment tmpSegment;
            private LineSegment innerPreviewSegment;
            /// <summary>
            /// Holds a value only when a preview search found a segment under the cursor; that
            /// makes TryCreateFromTwoReferences return false before it creates anything.
            /// </summary>
            private DerivedGeometryPickResult? innerLineSegmentPickRes;
            private ICollection<DerivedGeometryPickResult> innerVirtualSharpPool;
            private ICollection<DerivedGeometryPickResult> innerOutputSecondPool;

            /// <summary>
            /// Returns true when a dimension or a virtual sharp was produced. createdPresentation
            /// stays null on the virtual-sharp path, where the result is given through vSharp
            /// instead. pickedList gets the two reference evaluations, each with the manager's
            /// projected pick point.
            /// </summary>
            internal bool TryCreateFromTwoReferences(out IDimensionPresentation createdPresentation, out IVirtualSharpPresentation vSharp, out IList<Pair<IEvaluation, Point3D>> pickedList)
            {
                // Every out value is set first, so each early return of false leaves null outputs
                // and an empty, non-null pickedList.
                vSharp = null;
                createdPresentation = null;
                pickedList = new List<Pair<IEvaluation, Point3D>>();
                ILinearDimensionGeometry linearDimensionGeometry = null;
                DerivedGeometryPickResult firstRef;
                firstRef = default;
                DerivedGeometryPickResult secondRef;
                secondRef = default;
                // overideExtent is filled by the concentric-circle path and overrideOffset by the
                // general linear path; each is passed on to CreatePlanarLinearDimension.
                bool overideExtent;
                bool? overrideOffset;
                overideExtent = default;
                overrideOffset = null;
                ITrimmedCurve[] listTrimmedCurves = null;
                // bolFlag marks that the general linear path ran, so extension-line offsets are
                // set after the presentation is updated.
                bool bolFlag = false;
                // Set when a three-pick angular reference is found; it then stops the Ctrl
                // virtual-sharp attempt.
                bool bolAddTrimmedCurves = false;
                // The first pool is rebuilt from the manager's first pick at the first cursor
                // position. If nothing can be derived from it, no dimension is possible and the
                // method returns false. When there is no first pick, the pool kept in the field is
                // used.
                if (this.manager.FirstPickedEvaluation != null)
                {
                    ICollection<DerivedGeometryPickResult> anythingFound3 = DimensionUIHelper.GetAllDerivedGeometries(this.presentationParent, this.manager.FirstPickedEvaluation, this.displayRootModel, this.plane, this.manager.FirstCursorPosition);
                    if (anythingFound3 == null || anythingFound3.Count == 0)
                    {
                        return false;
                    }

                    this.firstPool = anythingFound3;
                }
                // If any of several first candidates is a center line, the pool is cut down to its
                // first member, so one reference is used.
                if ((this.isSecondRefState | this.isPlacementState) && this.firstPool.Count > 1)
                {
                    bool circleCenterSelected = false;
                    foreach (DerivedGeometryPickResult candidate in this.firstPool)
                    {
                        if (candidate.DimensionSpaceEval is OblaLio.ICenterLine)
                        {
                            circleCenterSelected = true;
                            break;
                        }
                    }
                    if (circleCenterSelected)
                    {
                        this.firstPool = new[] { OblaLio.Collections.CollectionHelper.GetFirstMember(this.firstPool) };
                    }
                }
                if (this.isSecondRefState)
                {
                    // Starts empty so the Count checks below work when nothing is preselected.
                    this.secondPool = OblaLio.Collections.EmptyCollection<DerivedGeometryPickResult>.Default;
                    IEvaluation active = this.secondStatePreselection;
                    if (active != null)
                    {
                        this.secondPool = DimensionUIHelper.GetAllDerivedGeometries(this.presentationParent, active, this.displayRootModel, this.plane, this.cursorPosition);
                    }

                    // Same cut-down as for the first pool, applied here only when the preselected
                    // item itself is a center line.
                    if (active is OblaLio.ICenterLine && this.secondPool.Count > 1)
                    {
                        this.secondPool = new[] { OblaLio.Collections.CollectionHelper.GetFirstMember(this.secondPool) };
                    }
                    // Rubber band: nothing is picked as the second reference, so a free point at
                    // the cursor stands in, and the dimension can follow the mouse.
                    if (this.secondPool.Count == 0 && this.firstPool.Count > 0 && this.cursorRay != null)
                    {
                        Point3D cursorPos = this.cursorPosition;
                        DerivedGeometryPickResult firstPickPool = OblaLio.Collections.CollectionHelper.GetFirstMember(this.firstPool);
                        if (firstPickPool.View != null)
                        {
                            // Maps the cursor ray and the plane into the view's own space. The
                            // inverse view transform is premultiplied by the drawing view's
                            // orientation, and the cast requires the view to be an IDrawingView.
                            Matrix inverseViewMatrix = firstPickPool.View.Transform.Inverse;
                            inverseViewMatrix = ((OblaLio.Drawing.IDrawingView)firstPickPool.View).Orientation.Transform * inverseViewMatrix;
                            ILine transformedRay = this.cursorRay.CreateTransformedCopy(inverseViewMatrix);
                            var viewPlane = this.plane.CreateTransformedCopy(inverseViewMatrix);
                            // When the ray does not meet the plane, cursorPos keeps the raw cursor
                            // position.
                            if (viewPlane.TryGetPointInPlane(transformedRay, out Point3D planePoint))
                            {
                                cursorPos = planePoint;
                            }
                        }

                        IDerivedProjectedTrimmedCurve pointSegment = new FreePoint(cursorPos);
                        // The free point reuses the first pick's root model, derived-curve context
                        // and view, so both references are evaluated in the same space.
                        DerivedGeometryPickResult rubberBandResult = new DerivedGeometryPickResult(null, pointSegment, firstPickPool.DimensionSpaceRootModel, null, firstPickPool.DimensionSpaceDerivedCurveContext, null, firstPickPool.View);
                        rubberBandResult.Original = new FreePoint(cursorPos);
                        this.secondPool = OblaLio.Collections.CollectionHelper.Create(rubberBandResult);
                        this.isRubberBand = true;
                    }
                    // Three searches are tried in order and the first success wins. The first pool
                    // is refreshed against the plane for each attempt.
                    if (this.isRubberBand == false)
                    {
                        DerivedGeometryPickResult innerLineSegmentPickRes;
                        ICollection<DerivedGeometryPickResult> innerOutputSecondPool;
                        // A three-pick angular reference replaces the second pool with the
                        // search's output.
                        if (DimensionUIHelper.TryGet3PickAngularDimensionReference(this.cursorPosition, this.manager, DimensionUIHelper.RefreshPickItems(this.presentationParent, this.plane, this.firstPool), this.secondPool, out innerOutputSecondPool, out this.tmpSegment))
                        {
                            this.secondPool = innerOutputSecondPool;
                            this.innerPreviewSegment = this.tmpSegment;
                            bolAddTrimmedCurves = true;
                        }
                        else if (DimensionUIHelper.TryGetPreviewSegment(this.cursorPosition, this.manager, DimensionUIHelper.RefreshPickItems(this.presentationParent, this.plane, this.firstPool), this.secondPool, out innerLineSegmentPickRes, out this.tmpSegment))
                        {
                            this.innerPreviewSegment = this.tmpSegment;
                            this.innerLineSegmentPickRes = innerLineSegmentPickRes;
                        }

                        else if (DimensionUIHelper.TryGetPreviewMidPlaneSegment(this.cursorPosition, this.manager, DimensionUIHelper.RefreshPickItems(this.presentationParent, this.plane, this.firstPool), this.secondPool, out innerLineSegmentPickRes, out this.tmpSegment))
                        {
                            this.innerPreviewSegment = this.tmpSegment;
                            this.innerLineSegmentPickRes = innerLineSegmentPickRes;
                        }

                        else
                        {
                            this.innerPreviewSegment = null;
                            this.innerLineSegmentPickRes = default;
                        }
                    }
                    else
                    {
                        this.innerPreviewSegment = null;
                        this.innerLineSegmentPickRes = default;
                    }
                    // Keeps the second pool as it stood before the orientation filtering below.
                    this.innerOutputSecondPool = this.secondPool;
                }
                else if (this.isPlacementState)
                {
                    // In the placement state the second reference comes from the manager's
                    // SecondPool, and the placement preselection supplies the pool searched
                    // against it.
                    this.placementPool = OblaLio.Collections.EmptyCollection<DerivedGeometryPickResult>.Default;
                    if (this.placementStatePreselection != null)
                    {
                        this.placementPool = DimensionUIHelper.GetAllDerivedGeometries(this.presentationParent, this.placementStatePreselection, this.displayRootModel, this.plane, this.cursorPosition);
                    }

                    DerivedGeometryPickResult pick;
                    if (DimensionUIHelper.TryGetPreviewSegment(this.cursorPosition, this.manager, DimensionUIHelper.RefreshPickItems(this.presentationParent, this.plane, this.manager.SecondPool), this.placementPool, out pick, out this.tmpSegment))
                    {
                        this.innerPreviewSegment = this.tmpSegment;
                        this.innerLineSegmentPickRes = pick;
                        this.placementPool = new[] { pick };
                    }
                    else if (DimensionUIHelper.TryGetPreviewMidPlaneSegment(this.cursorPosition, this.manager, DimensionUIHelper.RefreshPickItems(this.presentationParent, this.plane, this.manager.SecondPool), this.placementPool, out pick, out this.tmpSegment))
                    {
                        this.innerPreviewSegment = this.tmpSegment;
                        this.innerLineSegmentPickRes = pick;
                        this.placementPool = new[] { pick };
                    }
                    else
                    {
                        this.innerPreviewSegment = null;
                        this.innerLineSegmentPickRes = default;
                    }


                }
                // A preview segment was found in either state, so no dimension is created on this
                // call.
                if (this.innerLineSegmentPickRes.HasValue)
                {
                    return false;
                }

                // Orientation filters run after the preview checks and before the dimension types
                // are worked out from the pools.
                this.firstPool = DimensionUIHelper.ProcessSelectionPools(this.presentationParent, this.firstPool, this.firstRefOrientation, this.plane);
                this.secondPool = DimensionUIHelper.ProcessSelectionPools(this.presentationParent, this.secondPool, this.secondRefOrientation, this.plane);
                this.placementPool = DimensionUIHelper.ProcessSelectionPools(this.presentationParent, this.placementPool, this.secondRefOrientation, this.plane);
                // The virtual-sharp path runs only while Ctrl is held and super-sketching is not
                // active.
                bool controlPressed = ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control) && !Session.ApplicationContext.SuperSketchContext.IsSuperSketching(null);
                ICollection<DerivedGeometryPickResult> secondPool;
                secondPool = this.secondPool;
                // In the placement state, a non-empty placement pool stands in for the second pool
                // when the dimension types are worked out.
                if (this.isPlacementState && this.placementPool != null && this.placementPool.Count > 0)
                {
                    secondPool = this.placementPool;
                }
                var allDimTypes = OblaLio.DimensionCreationHelper.DetermineAllDimensionTypesFromPickSets(this.firstPool, secondPool, this.plane);
                if (!bolAddTrimmedCurves && controlPressed)
                {
                    // In the placement state the sharp pair is sought between the second and
                    // placement pools; otherwise it is sought between the first and second pools.
                    ICollection<DerivedGeometryPickResult> sharpPool1 = this.isPlacementState ? this.secondPool : this.firstPool;
                    ICollection<DerivedGeometryPickResult> sharpPool2 = this.isPlacementState ? this.placementPool : this.secondPool;
                    if (sharpPool1 != null && sharpPool2 != null && DimensionCreationHelper.TryGetVirtualSharpPair(
                       OblaLio.DimensionCreationHelper.DetermineAllDimensionTypesFromPickSets(sharpPool1, sharpPool2, this.plane), this.plane, this.manager.FirstProjectedPickPoint, this.manager.SecondProjectedPickPoint, fixTextPos, this.cursorPosition,
                                                                                                             true, out firstRef, out secondRef, out bool firstIsLeft,
                                                                                                             out bool secondIsLeft, out bool dupedRef, out Point3D dropTextPos))
                    {
                        IDetailSettings settings = DetailSettingsHelper.GetSettings(this.presentationParent);
                        // On success commandResult becomes true, which skips every later path. The
                        // sharp's derived geometries are gathered at its center point.
                        if (DimensionUIHelper.TryCreateOrUpgradeExistingVirtualSharp(firstRef, secondRef, settings, firstIsLeft, secondIsLeft, this.plane, this.presentationParent, out vSharp))
                        {
                            this.commandResult = true;
                            this.innerVirtualSharpPool = DimensionUIHelper.GetAllDerivedGeometries(this.presentationParent, vSharp, this.displayRootModel, this.plane, vSharp.Geometry.CenterPoint);
                        }
                    }
                }
                // For a concentric-circle pair, overideExtent is passed as the extent override,
                // and the linear dimension is built at the cursor.
                if (this.commandResult == false && DimensionCreationHelper.TryGetConcentricCircleLinearDimensionPair(allDimTypes, this.plane, this.manager.SecondProjectedPickPoint, true, out linearDimensionGeometry, out firstRef, out secondRef, out overideExtent))
                {
                    ILinearDimension outputLinearDimensionPresentation;
                    DimensionUIHelper.CreatePlanarLinearDimension(this.presentationParent, firstRef, secondRef, linearDimensionGeometry, this.cursorPosition, overideExtent, this.hitRadius, out outputLinearDimensionPresentation, out createdPresentation);
                    pickedList.Add(new Pair<IEvaluation, Point3D>(firstRef.DimensionSpaceEval, this.manager.FirstProjectedPickPoint));
                    pickedList.Add(new Pair<IEvaluation, Point3D>(secondRef.DimensionSpaceEval, this.manager.SecondProjectedPickPoint));
                    this.commandResult = true;
                }
                else if (this.commandResult == false && DimensionCreationHelper.TryGetLinearDimensionPair(this.manager.CurrentState is DimensionTool.DimensionToolLookForPlacementState, this.manager.CurrentState is DimensionTool.DimensionToolLookForSecondReferenceState, this.manager.DimensionContext, this.presentationParent, allDimTypes, this.plane, this.cursorPosition, null, null, this.dimensionOrientation, true, out listTrimmedCurves, out firstRef, out secondRef, out overrideOffset, out linearDimensionGeometry))
                {
                    ILinearDimension outputLinearDimensionPresentation;
                    DimensionUIHelper.CreatePlanarLinearDimension(this.presentationParent, firstRef, secondRef, linearDimensionGeometry, this.cursorPosition, overrideOffset, this.hitRadius, out outputLinearDimensionPresentation, out createdPresentation);
                    pickedList.Add(new Pair<IEvaluation, Point3D>(firstRef.DimensionSpaceEval, this.manager.FirstProjectedPickPoint));
                    pickedList.Add(new Pair<IEvaluation, Point3D>(secondRef.DimensionSpaceEval, this.manager.SecondProjectedPickPoint));
                    bolFlag = true;
                    this.commandResult = true;
                }
                else
                {
                    bool overrideExtent;
                    Point3D dropTextPos;
                    bool forceMinor;
                    if (this.commandResult == false && DimensionCreationHelper.TryGetAngularDimensionPair(allDimTypes, this.plane, this.manager.FirstProjectedPickPoint, this.manager.SecondProjectedPickPoint, fixTextPos, this.cursorPosition, true, out firstRef, out secondRef, out overrideExtent, out bool overrideInnerNoteVisibility, out forceMinor, out dropTextPos))
                    {
                        // The references may be swapped for fallbacks when they belong to a
                        // circular pattern. A pattern-count reference is then tried on the new
                        // angular dimension.
                        DimensionUIHelper.TrySetFallbackForCircularPatternAngularDimension(ref firstRef, ref secondRef);
                        IAngularDimension outputLinearDimensionPresentation1;
                        DimensionUIHelper.CreatePlanarAngularDimension(this.presentationParent, firstRef, secondRef, dropTextPos, overrideExtent, overrideInnerNoteVisibility, forceMinor, this.hitRadius, out outputLinearDimensionPresentation1, out createdPresentation);
                        DimensionUIHelper.TryCreatePatternCountReference(outputLinearDimensionPresentation1, createdPresentation);

                        pickedList.Add(new Pair<IEvaluation, Point3D>(firstRef.DimensionSpaceEval, this.manager.FirstProjectedPickPoint));
                        pickedList.Add(new Pair<IEvaluation, Point3D>(secondRef.DimensionSpaceEval, this.manager.SecondProjectedPickPoint));
                        this.commandResult = true;
                    }
                }
                // Update evaluates the new dimension before snapping needs its geometry. With
                // endpoint snapping on, the text moves to a snapped position within the hit
                // distance of the cursor.
                if (this.isRubberBand == false && createdPresentation != null)
                {
                    ((IEvaluation)createdPresentation).Update();
                    bool snapEndpointEnabled = this.context.SnapManager.SnapSettings.SnapEndpoint;
                    double hitDistance = this.context.SnapManager.HitDistance(this.cursorPosition);
                    Point3D inputPointForSnapping = this.cursorPosition;
                    Point3D resultDropPosition;
                    if (snapEndpointEnabled && DimensionUIHelper.TrySnapToDimensions(createdPresentation, inputPointForSnapping, hitDistance, out resultDropPosition))
                    {
                        ((IEvaluationWithDimensionCurve)createdPresentation).TextPosition = resultDropPosition;
                    }
                    // Only on the general linear path: each reference that is a line segment gets
                    // an override found from the cursor against that extension line and its
                    // reference interval, with index 0 for the start line and 1 for the end line.
                    if (bolFlag && linearDimensionGeometry != null)
                    {
                        if (firstRef.DimensionSpaceDerivedCurve is DerivedLineSegment)
                        {
                            createdPresentation.StartExtensionLineOffsetR2 = new double?(DimensionCreationHelper.GetOverridingParamFor2PickReference(this.cursorPosition, linearDimensionGeometry.GetExtensionLine(0), linearDimensionGeometry.GetExtensionReferenceInterval(0)));
                        }

                        if (secondRef.DimensionSpaceDerivedCurve is DerivedLineSegment)
                        {
                            createdPresentation.EndExtensionLineOffsetR2 = new double?(DimensionCreationHelper.GetOverridingParamFor2PickReference(this.cursorPosition, linearDimensionGeometry.GetExtensionLine(1), linearDimensionGeometry.GetExtensionReferenceInterval(1)));
                        }
                    }
                }
                // In the second-reference state, the first note is given a new frame on the master
                // occurrences. The frame has a symmetric offset at the parameter of the curve's
                // midpoint, which puts the note at the middle of the dimension curve.
                if (createdPresentation != null && this.manager.CurrentState is DimensionTool.DimensionToolLookForSecondReferenceState)
                {
                    ITrimmedCurve newDimensionCurve = ((IEvaluationWithDimensionCurve)createdPresentation).DimensionCurve;
                    INote firstNote = OblaLio.Collections.CollectionHelper.GetFirstMember(createdPresentation.Notes);
                    if (firstNote != null && newDimensionCurve != null)
                    {
                        IDimensionCurveNoteFrame curveFrame = firstNote.EvaluatedFrame as IDimensionCurveNoteFrame;
                        double param = newDimensionCurve.ProjectPointToCurve(newDimensionCurve.MidPoint).Param;
                        firstNote.EvaluatedFrame = curveFrame.CreateInstance(Occurrence.GetMaster(firstNote), (IEvaluationWithDimensionCurve)Occurrence.GetMaster(createdPresentation), new SymmetricIntervalOffset(newDimensionCurve.Interval, param), curveFrame);
                    }
                }
                // May be true while createdPresentation is null, when only a virtual sharp was
                // made.
                return this.commandResult;
            }

            /// <summary>
            /// Sets innerCreationCommand to the stored command before running it, so the caller
            /// gets it by ref. The window must be an IHostWindow.
            /// </summary>
            internal void ExecuteCreateCommand(Commands.ModifyDimensionCommand cmd, ref Commands.CreateDimensionCommand innerCreationCommand)
            {
                innerCreationCommand = this.command;
                ((IHostWindow)this.window).Session.ExecuteCommand(this.command);
            }
        }
        #endregion
    }
}
