using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public partial class DimensionUIHelper
    {
        /// <summary>
        /// Builds the dimension for one picked reference inside a create dimension command: a
        /// diameter or radial dimension where the reference gives one, else a length dimension.
        /// The reference pool is the one given (as filtered by the caller) or, while it is empty,
        /// the derived geometries of the picked evaluation; it is given back as used. The created
        /// dimension is recorded on the manager as its first dimension (firstDimension) or its
        /// second, and is the command's preview.
        /// </summary>
        private static bool TryGetCreateDimensionCommand(IEvaluation pickedEvaluation, GraphicsScene view, Point3D cursorPosition, bool firstDimension, DimensionTool.IDimensionWorkflowManager manager,
                                                         IFramedEvaluation presentationParent, bool angleViaPoint, AlignmentDirection? dimensionOrientation, bool skipAll,
                                                         ref ICollection<DerivedGeometryPickResult> referencePool, ref CharcoaledPreviewCommand command)
        {
            IPlane plane = manager.TryGetAnnotationPlane();
            if (pickedEvaluation == null || plane == null || presentationParent == null)
            {
                return false;
            }

            ICollection<DerivedGeometryPickResult> pool = referencePool;
            if (pool == null || pool.Count == 0)
            {
                IEvaluation displayRootModel = manager.Tool.Window.Object;
                pool = GetAllDerivedGeometries(presentationParent, pickedEvaluation, displayRootModel, plane, cursorPosition);
            }

            referencePool = pool;
            if (pool.Count == 0)
            {
                return false;
            }

            double? hitRadius = Session.HitRadius * view.PixelSize;
            DerivedGeometryPickResult firstPick = CollectionHelper.GetFirstMember(pool);
            IFramedEvaluation dimensionParent = DemandDimensionParent(firstPick, presentationParent);

            IDimensionPresentation dimPresentation;
            if (!DimensionCreationHelper.TryCreateDiameterOrRadialDimension(pool, dimensionParent, presentationParent, plane, cursorPosition, false, false, out dimPresentation))
            {
                ICollection<Pair<DimType, DerivedGeometryPickResult>> typedPool = DimensionCreationHelper.DetermineAllDimensionTypesFromPickSets(pool, plane, false);
                if (!DimensionCreationHelper.TryGetLengthDimensionDerivedGeometry(typedPool, plane, dimensionOrientation, false, false, out ILinearDimensionGeometry geometry, out DerivedGeometryPickResult pickResult))
                {
                    return false;
                }

                firstPick = DimensionCreationHelper.CreatePlanarLengthDimension(presentationParent, pickResult, geometry, cursorPosition, hitRadius, dimensionParent, dimensionOrientation, out IPlanarLinearDimension _, out dimPresentation);
            }

            if (dimPresentation == null)
            {
                return false;
            }

            if (firstDimension)
            {
                manager.FirstDimension = dimPresentation.Dimension;
                manager.FirstDimensionPresentation = dimPresentation;
                manager.FirstPickForJournaling = firstPick;
            }
            else
            {
                manager.SecondDimension = dimPresentation.Dimension;
                manager.SecondDimensionPresentation = dimPresentation;
                manager.SecondPickForJournaling = firstPick;
            }

            command.AddCharcoalPreviewEval(dimPresentation);
            return true;
        }

        /// <summary>
        /// Gathers what a two-reference dimension is made of: the first pool (the manager's) and
        /// the second (the manager's; while looking for the second reference with nothing under
        /// the cursor, a free point at the cursor, the rubber band), the first pair of picks the
        /// two pools give, the line-segment or mid-plane preview the picks make (Control held),
        /// the orientation asked for and, with Control held, the virtual sharps the two picks
        /// already have. A pick is retained when it is a point: it stands alone as its reference.
        /// True when a pair of picks was found.
        /// </summary>
        private static bool TryGetDimensionContent(IEvaluation displayRootModel, GraphicsScene view, Point3D cursorPosition, IPlane plane, IEvalContext evalContext, ILine cursorRay,
                                                   DimensionTool.IDimensionWorkflowManager manager, bool isSecondReferenceState, IFramedEvaluation presentationParent, bool? firstRefOrientation, bool? secondRefOrientation,
                                                   out ICollection<DerivedGeometryPickResult> firstInput, out bool firstPickIsRetained, out DerivedGeometryPickResult? firstPick,
                                                   out ICollection<DerivedGeometryPickResult> secondInput, out bool secondPickIsRetained, out DerivedGeometryPickResult? secondPick,
                                                   out IDerivedProjectedTrimmedCurve preview, out bool? forceHorizontal, out bool forcedHorizPointPick,
                                                   out IVirtualSharp newVirtualSharp, out ICollection<IVirtualSharpPresentation> existingVirtualSharps, out IPlanarEvaluation planarPresentation,
                                                   out DerivedGeometryPickResult? previewPick, out bool inPlane, out bool flipArc, out bool midPlane, out bool isRubberBandSelection)
        {
            firstPickIsRetained = false;
            secondPickIsRetained = false;
            firstPick = null;
            secondPick = null;
            preview = null;
            forcedHorizPointPick = false;
            newVirtualSharp = null;
            existingVirtualSharps = EmptyCollection<IVirtualSharpPresentation>.Default;
            planarPresentation = presentationParent as IPlanarEvaluation;
            previewPick = null;
            inPlane = false;
            flipArc = false;
            midPlane = false;
            isRubberBandSelection = false;
            forceHorizontal = firstRefOrientation ?? secondRefOrientation;

            firstInput = manager.FirstPool ?? EmptyCollection<DerivedGeometryPickResult>.Default;
            secondInput = manager.SecondPool ?? EmptyCollection<DerivedGeometryPickResult>.Default;
            if (plane == null)
            {
                return false;
            }

            if (isSecondReferenceState && secondInput.Count == 0 && firstInput.Count > 0 && cursorRay != null)
            {
                // Nothing under the cursor for the second reference: a free point at the cursor
                // stands for it, so the dimension follows the mouse.
                DerivedGeometryPickResult firstPoolPick = CollectionHelper.GetFirstMember(firstInput);
                DerivedGeometryPickResult rubberBandResult = new DerivedGeometryPickResult(null, new FreePoint(cursorPosition), firstPoolPick.DimensionSpaceRootModel, null,
                                                                                           firstPoolPick.DimensionSpaceDerivedCurveContext, null, firstPoolPick.View);
                rubberBandResult.Original = new FreePoint(cursorPosition);
                secondInput = CollectionHelper.Create(rubberBandResult);
                isRubberBandSelection = true;
            }

            if (!isRubberBandSelection)
            {
                DerivedGeometryPickResult linePick;
                LineSegment previewSegment;
                if (TryGetPreviewSegment(cursorPosition, manager, firstInput, secondInput, out linePick, out previewSegment))
                {
                    preview = linePick.DimensionSpaceDerivedCurve as IDerivedProjectedTrimmedCurve;
                    previewPick = linePick;
                }
                else if (TryGetPreviewMidPlaneSegment(cursorPosition, manager, firstInput, secondInput, out linePick, out previewSegment))
                {
                    preview = linePick.DimensionSpaceDerivedCurve as IDerivedProjectedTrimmedCurve;
                    previewPick = linePick;
                    midPlane = true;
                }
            }

            ICollection<Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>> allTypes = DimensionCreationHelper.DetermineAllDimensionTypesFromPickSets(firstInput, secondInput, plane);
            if (allTypes == null || allTypes.Count == 0)
            {
                return false;
            }

            Pair<DerivedGeometryPickResult, DerivedGeometryPickResult> pair = CollectionHelper.GetFirstMember(allTypes).Second;
            firstPick = pair.First;
            secondPick = pair.Second;
            firstPickIsRetained = IsPointReference(pair.First, evalContext, plane);
            secondPickIsRetained = IsPointReference(pair.Second, evalContext, plane);
            forcedHorizPointPick = forceHorizontal.HasValue && (firstPickIsRetained || secondPickIsRetained);
            inPlane = CanProject(pair.First, evalContext, plane) && CanProject(pair.Second, evalContext, plane);

            if (ModifierKeyHelper.IsPressed(Keys.Control) && presentationParent != null)
            {
                ICollection<IVirtualSharpPresentation> existing;
                if (AlreadyHasVirtualSharp(presentationParent, pair.First.DimensionSpaceDerivedCurve, pair.Second.DimensionSpaceDerivedCurve, pair.First.View, pair.Second.View, out existing) && existing != null)
                {
                    existingVirtualSharps = existing;
                }
            }

            return true;
        }

        /// <summary>
        /// Creates, in the running create dimension command, the dimension between two picks: an
        /// existing virtual sharp of the picks is upgraded instead; else, in this order, a linear
        /// dimension between concentric circles, a linear dimension, an angular dimension (with
        /// the circular-pattern fallback and pattern count). A retained pick stands alone as its
        /// reference, otherwise its whole input pool is offered. Picks out of the plane give
        /// none. The second pool used is given back.
        /// </summary>
        private static bool TryCreateDimensionCommandForPair(DerivedGeometryPickResult pickA, DerivedGeometryPickResult pickB, ICollection<DerivedGeometryPickResult> firstInput, ICollection<DerivedGeometryPickResult> secondInput,
                                                             bool firstPickIsRetained, bool secondPickIsRetained, Point3D cursorPosition, DimensionTool.IDimensionWorkflowManager manager, IInteractionWindow window,
                                                             IFramedEvaluation presentationParent, IPlane plane, AlignmentDirection? dimensionOrientation, bool? forceHorizontal, bool forcedHorizPointPick,
                                                             IVirtualSharp newVirtualSharp, ICollection<IVirtualSharpPresentation> existingVirtualSharps, bool inPlane, bool flipArc, bool midPlane, bool fixTextPos,
                                                             ref ICollection<DerivedGeometryPickResult> outputSecondPool)
        {
            if (plane == null || presentationParent == null || !inPlane)
            {
                return false;
            }

            if (existingVirtualSharps != null && existingVirtualSharps.Count > 0)
            {
                TryUpgradeVirtualSharps(existingVirtualSharps);
                return true;
            }

            ICollection<DerivedGeometryPickResult> firstPool = firstPickIsRetained || firstInput == null || firstInput.Count == 0 ? new[] { pickA } : firstInput;
            ICollection<DerivedGeometryPickResult> secondPool = secondPickIsRetained || secondInput == null || secondInput.Count == 0 ? new[] { pickB } : secondInput;
            outputSecondPool = secondPool;

            ICollection<Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>> allDimTypes = DimensionCreationHelper.DetermineAllDimensionTypesFromPickSets(firstPool, secondPool, plane);
            double? hitRadius = Session.HitRadius * window.ActiveView.PixelSize;

            // An orientation from swipe in wins; otherwise a forced horizontal/vertical reference
            // orientation gives the alignment.
            AlignmentDirection? alignment = dimensionOrientation;
            if (alignment == null && forceHorizontal.HasValue)
            {
                alignment = forceHorizontal.Value ? AlignmentDirection.Horizontal : AlignmentDirection.Vertical;
            }

            DerivedGeometryPickResult firstRef, secondRef;
            ILinearDimensionGeometry linearDimensionGeometry;
            IDimensionPresentation createdPresentation;
            if (DimensionCreationHelper.TryGetConcentricCircleLinearDimensionPair(allDimTypes, plane, manager.SecondProjectedPickPoint, true, out linearDimensionGeometry, out firstRef, out secondRef, out bool horizontal))
            {
                DimensionCreationHelper.CreatePlanarLinearDimension(presentationParent, firstRef, secondRef, linearDimensionGeometry, cursorPosition, horizontal, hitRadius,
                                                                    DemandDimensionParent(firstRef, presentationParent), out ILinearDimension _, out createdPresentation);
                return createdPresentation != null;
            }

            if (DimensionCreationHelper.TryGetLinearDimensionPair(manager.CurrentState is DimensionTool.DimensionToolLookForPlacementState, manager.CurrentState is DimensionTool.DimensionToolLookForSecondReferenceState,
                                                                 manager.DimensionContext, presentationParent, allDimTypes, plane, cursorPosition, null, null, alignment, true,
                                                                 out ITrimmedCurve[] _, out firstRef, out secondRef, out bool? overrideOffset, out linearDimensionGeometry))
            {
                DimensionCreationHelper.CreatePlanarLinearDimension(presentationParent, firstRef, secondRef, linearDimensionGeometry, cursorPosition, overrideOffset, hitRadius,
                                                                    DemandDimensionParent(firstRef, presentationParent), out ILinearDimension _, out createdPresentation);
                return createdPresentation != null;
            }

            if (DimensionCreationHelper.TryGetAngularDimensionPair(allDimTypes, plane, manager.FirstProjectedPickPoint, manager.SecondProjectedPickPoint, fixTextPos, cursorPosition, true,
                                                                  out firstRef, out secondRef, out bool bitOne, out bool bitTwo, out bool _, out Point3D dropTextPos))
            {
                TrySetFallbackForCircularPatternAngularDimension(ref firstRef, ref secondRef);
                DimensionCreationHelper.CreatePlanarAngularDimension(presentationParent, firstRef, secondRef, dropTextPos, bitOne, bitTwo, hitRadius,
                                                                     DemandDimensionParent(firstRef, presentationParent), out IAngularDimension angularDimension, out createdPresentation);
                TryCreatePatternCountReference(angularDimension, createdPresentation);
                return createdPresentation != null;
            }

            return false;
        }

        /// <summary>
        /// A pick whose curve projects to a single point in the plane.
        /// </summary>
        private static bool IsPointReference(DerivedGeometryPickResult pick, IEvalContext evalContext, IPlane plane)
        {
            IDerivedProjectedTrimmedCurve curve = pick.DimensionSpaceDerivedCurve as IDerivedProjectedTrimmedCurve;
            if (curve == null)
            {
                return false;
            }

            ITrimmedCurve projected = curve.GetProjectedGeometry(pick.DimensionSpaceDerivedCurveContext ?? evalContext, plane, true, false);
            return projected != null && projected.Interval.IsZero;
        }

        /// <summary>
        /// A pick that lies in, or projects onto, the plane; a pick that is no projected curve is
        /// taken as it is.
        /// </summary>
        private static bool CanProject(DerivedGeometryPickResult pick, IEvalContext evalContext, IPlane plane)
        {
            IDerivedProjectedTrimmedCurve curve = pick.DimensionSpaceDerivedCurve as IDerivedProjectedTrimmedCurve;
            return curve == null || DimensionCreationHelper.CanProjectDerivedGeometry(curve, pick.DimensionSpaceDerivedCurveContext ?? evalContext, plane, false);
        }
    }
}
