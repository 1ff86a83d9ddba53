#region Using directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using DevComponents.DotNetBar;

#endregion
namespace OblaLio.UserInterface
{
    /// <summary>
    /// Class that exposes special dimension helper methods
    /// </summary>
    public partial class DimensionUIHelper
    {
        /// <summary>
        /// The method indicates if an angular dimension reference can be determined or not that considering the source pick references and preview
        /// If the conditions are met, the output collection will be an angular measurement collection of count size 1
        /// </summary>
        /// <param name="cursorPosition"></param>
        /// <param name="manager"></param>
        /// <param name="firstInput"></param>
        /// <param name="secondInput"></param>
        /// <param name="output"></param>
        /// <param name="previewSegment"></param>
        /// <returns>True if a reference could be determined, false otherwise</returns>
        public static bool TryGet3PickAngularDimensionReference(Point3D cursorPosition, DimensionTool.IDimensionWorkflowManager manager, ICollection<DerivedGeometryPickResult> firstInput, ICollection<DerivedGeometryPickResult> secondInput, out ICollection<DerivedGeometryPickResult> output, out LineSegment previewSegment)
        {
            output = null;
            previewSegment = null;

            // With either pick set missing there is nothing to pair, so no angular reference can
            // be formed.
            if (firstInput == null || secondInput == null)
            {
                return false;
            }

            // The three-pick angular reference is offered only while Control is held and super
            // sketching is not active.
            if (!ModifierKeyHelper.IsPressed(Keys.Control) || Session.ApplicationContext.SuperSketchContext.IsSuperSketching())
            {
                return false;
            }

            IFramedEvaluation annoParent = manager.TryGetAnnotationParent();
            IPlane plane = manager.TryGetAnnotationPlane();

            // Every dimension type the two pick sets could produce is gathered first; the linear
            // pair search below chooses among them.
            ICollection<Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>> allTypes = DimensionCreationHelper.DetermineAllDimensionTypesFromPickSets(firstInput, secondInput, plane);

            // The angular reference is built on top of a linear pair, so without one there is
            // nothing to extend.
            if (!DimensionCreationHelper.TryGetLinearDimensionPair(false, true, manager.DimensionContext, annoParent, allTypes, plane, cursorPosition, null, null, null, true, out ITrimmedCurve[] curves, out DerivedGeometryPickResult firstRef, out DerivedGeometryPickResult secondRef, out bool? redTick, out ILinearDimensionGeometry dimGeom))
            {
                return false;
            }

            // Exactly two measured curves are required because both curves[0] and curves[1] are
            // read below.
            if (!(curves?.Length == 2))
            {
                return false;
            }

            // The first reference has to be a two-item derived line segment, whose second item
            // becomes the angle's shared end.
            if (!(firstRef.DimensionSpaceDerivedCurve is DerivedLineSegment fSegment))
            {
                return false;
            }

            // The second measured curve must have a zero interval, that is, the second pick
            // measures as a single location.
            if (!curves[1].Interval.IsZero)
            {
                return false;
            }

            // Both references must come from the same view, or the combined segment would mix
            // coordinate spaces.
            if (firstRef.View != secondRef.View)
            {
                return false;
            }

            DerivedLineSegment fOriginal = firstRef.Original as DerivedLineSegment;

            // Items must hold exactly two entries because Items[1] is read as the far end of the
            // first segment.
            if (fSegment.Items == null || fSegment.Items.Length != 2)
            {
                return false;
            }

            if (fOriginal == null || fOriginal.Items == null || fOriginal.Items.Length != 2)
            {
                return false;
            }

            // Only the second item of the first segment is carried into the new segment; the first
            // item is dropped.
            if (!(fSegment.Items[1] is IDerivedProjectedTrimmedCurve fSegment2))
            {
                return false;
            }

            if (!(fOriginal.Items[1] is IDerivedProjectedTrimmedCurve fOriginal2))
            {
                return false;
            }

            // This is the dimension-space segment, from the end of the first segment to the second
            // pick.
            DerivedLineSegment dd = DerivedLineSegment.TryCreate(fSegment2, secondRef.DimensionSpaceDerivedCurve as IDerivedProjectedTrimmedCurve);
            if (dd is null)
            {
                return false;
            }

            // The same segment is built again from the Original curves so the preview follows the
            // picked geometry.
            DerivedLineSegment preview = DerivedLineSegment.TryCreate(fOriginal2, secondRef.Original as IDerivedProjectedTrimmedCurve);
            if (preview is null)
            {
                return false;
            }

            // The result takes its spaces and view from the second reference, whose pick supplies
            // the new end point.
            DerivedGeometryPickResult pickRes = new DerivedGeometryPickResult(null, dd, secondRef.DimensionSpaceRootModel, secondRef.DimensionSpaceEval,
                                                                              secondRef.DimensionSpaceDerivedCurveContext, secondRef.PresentationSpaceEval, secondRef.View)
            {
                Original = preview
            };

            // On success the output always holds exactly one pick result.
            output = new DerivedGeometryPickResult[] { pickRes };
            // The preview runs from where the first curve ends to where the second starts, e.g. a
            // line from the corner of an edge to a picked vertex.
            previewSegment = new LineSegment(curves[0].EndPoint, curves[1].StartPoint);
            return true;
        }

        /// <summary>
        /// The method indicates if a mid plane dimension reference can be determined or not that considering the source pick references and preview
        /// If the conditions are met, the pickRes will be a mid plane measurement
        /// </summary>
        /// <param name="cursorPosition"></param>
        /// <param name="manager"></param>
        /// <param name="firstReferences"></param>
        /// <param name="secondReferences"></param>
        /// <param name="pickRes"></param>
        /// <param name="previewSegment"></param>
        /// <returns>True if a reference could be determined as a mid plane dimension, false otherwise</returns>
        public static bool TryGetPreviewMidPlaneSegment(Point3D cursorPosition, DimensionTool.IDimensionWorkflowManager manager, ICollection<DerivedGeometryPickResult> firstReferences, ICollection<DerivedGeometryPickResult> secondReferences, out DerivedGeometryPickResult pickRes, out LineSegment previewSegment)
        {
            // pickRes is never left unassigned; a default pick result is returned whenever this
            // fails.
            pickRes = new DerivedGeometryPickResult();
            previewSegment = null;

            if (firstReferences == null || secondReferences == null)
            {
                return false;
            }

            if (!ModifierKeyHelper.IsPressed(Keys.Control) || Session.ApplicationContext.SuperSketchContext.IsSuperSketching())
            {
                return false;
            }

            IFramedEvaluation annoParent = manager.TryGetAnnotationParent();
            IPlane plane = manager.TryGetAnnotationPlane();

            ICollection<Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>> allTypes = DimensionCreationHelper.DetermineAllDimensionTypesFromPickSets(firstReferences, secondReferences, plane);

            // A linear pair is tried first, and the angular pair only when no linear pair exists.
            bool linearFound = DimensionCreationHelper.TryGetLinearDimensionPair(false, true, manager.DimensionContext, annoParent, allTypes, plane, cursorPosition, null, null, null, true, out ITrimmedCurve[] curves, out DerivedGeometryPickResult firstRef, out DerivedGeometryPickResult secondRef, out bool? redTick, out ILinearDimensionGeometry dimGeom);

            bool angularFound = false;
            if (!linearFound)
            {
                angularFound = DimensionCreationHelper.TryGetAngularDimensionPair(allTypes, plane, manager.FirstProjectedPickPoint, manager.SecondProjectedPickPoint, true, cursorPosition, true,
                                                                                  out firstRef, out secondRef, out bool _, out bool _, out bool _, out Point3D _);
            }

            if (!linearFound && !angularFound)
            {
                return false;
            }

            // curves is only filled by the linear attempt, so this check needs two curves from
            // that call.
            if (!(curves?.Length == 2))
            {
                return false;
            }

            if (firstRef.View != secondRef.View)
            {
                return false;
            }

            // A mid plane needs at least one curve with extent. When both curves are zero length
            // this fails, which is the reverse of TryGetPreviewSegment.
            bool allZero = true;
            foreach (ITrimmedCurve curve in curves)
            {
                if (!curve.Interval.IsZero)
                {
                    allZero = false;
                    break;
                }
            }

            if (allZero)
            {
                return false;
            }

            IDerivedProjectedTrimmedCurve firstCurve = firstRef.DimensionSpaceDerivedCurve as IDerivedProjectedTrimmedCurve;
            IDerivedProjectedTrimmedCurve secondCurve = secondRef.DimensionSpaceDerivedCurve as IDerivedProjectedTrimmedCurve;
            if (firstCurve is null || secondCurve is null)
            {
                return false;
            }

            IDerivedProjectedTrimmedCurve firstOriginal = firstRef.Original as IDerivedProjectedTrimmedCurve;
            IDerivedProjectedTrimmedCurve secondOriginal = secondRef.Original as IDerivedProjectedTrimmedCurve;
            if (firstOriginal is null || secondOriginal is null)
            {
                return false;
            }

            // The mid-plane segment and the preview line are produced together; flipArc is reused
            // below so the preview arcs the same way.
            if (!DerivedMidPlaneSegment.TryCreate(plane, firstCurve, secondCurve, curves, out DerivedMidPlaneSegment midPlaneOutput, out previewSegment, out bool flipArc))
            {
                return false;
            }

            DerivedMidPlaneSegment midPlanePreview = new DerivedMidPlaneSegment(firstOriginal, secondOriginal, flipArc);

            // Here the result takes its spaces and view from the first reference, not from the
            // second as in the three-pick angular case.
            pickRes = new DerivedGeometryPickResult(null, midPlaneOutput, firstRef.DimensionSpaceRootModel, firstRef.DimensionSpaceEval,
                                                    firstRef.DimensionSpaceDerivedCurveContext, firstRef.PresentationSpaceEval, firstRef.View)
            {
                Original = midPlanePreview
            };
            return true;
        }

        /// <summary>
        /// The method indicates if a linear dimension reference can be determined or not that considering the source pick references and preview
        /// If the conditions are met, the pickRes will be a linear dimension measurement
        /// </summary>
        /// <param name="cursorPosition"></param>
        /// <param name="manager"></param>
        /// <param name="firstReferences"></param>
        /// <param name="secondReferences"></param>
        /// <param name="pickRes"></param>
        /// <param name="previewSegment"></param>
        /// <returns>True if a reference could be determined as a linear dimension reference, false otherwise</returns>
        public static bool TryGetPreviewSegment(Point3D cursorPosition, DimensionTool.IDimensionWorkflowManager manager, ICollection<DerivedGeometryPickResult> firstReferences, ICollection<DerivedGeometryPickResult> secondReferences, out DerivedGeometryPickResult pickRes, out LineSegment previewSegment)
        {
            pickRes = new DerivedGeometryPickResult();
            previewSegment = null;

            if (firstReferences == null || secondReferences == null)
            {
                return false;
            }

            if (!ModifierKeyHelper.IsPressed(Keys.Control) || Session.ApplicationContext.SuperSketchContext.IsSuperSketching())
            {
                return false;
            }

            IFramedEvaluation annoParent = manager.TryGetAnnotationParent();
            IPlane plane = manager.TryGetAnnotationPlane();

            ICollection<Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>> allTypes = DimensionCreationHelper.DetermineAllDimensionTypesFromPickSets(firstReferences, secondReferences, plane);

            // Only the linear pair search is used here. Angular pairs never yield a preview
            // segment.
            if (
                DimensionCreationHelper.TryGetLinearDimensionPair(false, true, manager.DimensionContext, annoParent, allTypes, plane, cursorPosition, null, null, null, true, out ITrimmedCurve[] curves, out DerivedGeometryPickResult firstRef, out DerivedGeometryPickResult secondRef, out bool? redTick, out ILinearDimensionGeometry dimGeom)
                )
            {
                if (!(curves?.Length == 2))
                {
                    return false;
                }

                // Every measured curve must have a zero interval, so both picks act as points. Any
                // curve with extent is left to the mid-plane path.
                foreach (ITrimmedCurve curve in curves)
                {
                    if (!curve.Interval.IsZero)
                    {
                        return false;
                    }
                }

                if (!(firstRef.View == secondRef.View))
                {
                    return false;
                }

                IDerivedProjectedTrimmedCurve fSegment = firstRef.DimensionSpaceDerivedCurve as IDerivedProjectedTrimmedCurve;
                IDerivedProjectedTrimmedCurve sSegment = secondRef.DimensionSpaceDerivedCurve as IDerivedProjectedTrimmedCurve;
                if (fSegment is null || sSegment is null)
                {
                    return false;
                }

                IDerivedProjectedTrimmedCurve fOriginal = firstRef.Original as IDerivedProjectedTrimmedCurve;
                IDerivedProjectedTrimmedCurve sOriginal = secondRef.Original as IDerivedProjectedTrimmedCurve;
                if (fOriginal is null || sOriginal is null)
                {
                    return false;
                }

                DerivedLineSegment dd = DerivedLineSegment.TryCreate(fSegment, sSegment);
                if (dd is null)
                {
                    return false;
                }

                DerivedLineSegment preview = DerivedLineSegment.TryCreate(fOriginal, sOriginal);
                if (preview is null)
                {
                    return false;
                }

                pickRes = new DerivedGeometryPickResult(null, dd, firstRef.DimensionSpaceRootModel, firstRef.DimensionSpaceEval,
                                                        firstRef.DimensionSpaceDerivedCurveContext, firstRef.PresentationSpaceEval, firstRef.View)
                {
                    Original = preview
                };

                // Both curves have zero intervals, so their start points are the picked locations
                // themselves.
                previewSegment = new LineSegment(curves[0].StartPoint, curves[1].StartPoint);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Attempts to apply a create dimension command using one pick reference for the dimension. 
        /// NOTE: If the chosen classes for the dimension require two references for the dimension we must use one of the other methods provided in this class.
        /// </summary>
        /// <param name="setSelection">Whether the selection should be set to the new dimension presentation</param>
        /// <param name="skipValidation">Whether to skip validation, for this command, before committing</param>
        /// <param name="window">the window from which the inputs come</param>
        /// <param name="plane">the reference plane for the dimensions coordinates</param>
        /// <param name="displayRootModel">the evaluation of the displayed root model</param>
        /// <param name="pickedEvaluation">an evaluation of the main dimension reference</param>
        /// <param name="cursorPosition">the preview text position</param>
        /// <param name="dimensionOrientation">the dimension orientation decided by swipe in</param>
        /// <param name="skipAll">should skip the dimensions if they have been grouped</param>
        /// <param name="referencePool">references which will be updated with the command commit as part of the command output</param>
        /// <param name="dimPresent">the result/output dimension presentation</param>
        /// <returns>true only if the command was successfully applied</returns>
        public static bool ApplyCreateDimensionCommandForOneReference(bool setSelection, bool skipValidation, IInteractionWindow window, IFramedEvaluation presentationParent, IPlane plane, IEvaluation displayRootModel, IEvaluation pickedEvaluation, Point3D cursorPosition, DimensionTool.IDimensionWorkflowManager manager, AlignmentDirection? dimensionOrientation, bool skipAll, ref ICollection<DerivedGeometryPickResult> referencePool, out IDimensionPresentation dimPresent)
        {
            dimPresent = null;

            bool commandResult = false;
            // Converts the session hit radius from pixels into view units by multiplying by the
            // pixel size.
            double? hitRadius = Session.HitRadius * window.ActiveView.PixelSize;

            IRootContext context = window.GetActiveContext<IRootContext>();
            if (context is null)
            {
                return false;
            }

            // When a line-segment pick is already pending, it takes the place of a
            // single-reference dimension.
            if (manager.PickedLineSegmentPickRes != null)
            {
                return false;
            }

            bool ctrlPressed = ModifierKeyHelper.IsPressed(Keys.Control);
            bool ctrlPressedSuperSketch = ctrlPressed && !Session.ApplicationContext.SuperSketchContext.IsSuperSketching();

            // reference pool to be output after the command is applied
            ICollection<DerivedGeometryPickResult> innerReferencePool = EmptyCollection<DerivedGeometryPickResult>.Default;

            CreateDimensionCommand commonCommand = new CreateDimensionCommand(window, (CharcoaledPreviewCommand command) =>
            {
                // do not allow a mid width on a per select dimension
                if (ctrlPressedSuperSketch)
                {
                    innerReferencePool = TryGetNonMidPlaneReferences(innerReferencePool);
                }

                commandResult = TryGetCreateDimensionCommand(pickedEvaluation, window.ActiveView, cursorPosition, true, manager, presentationParent, angleViaPoint: false, dimensionOrientation, skipAll, ref innerReferencePool, ref command);

                // At most one pattern-count text is added per command: the second dimension is
                // tried only if the first one gets none.
                if (TryCreatePatternCountReference(manager.FirstDimension, manager.FirstDimensionPresentation))
                {
                    manager.FirstDimensionPresentation.TryAddTrackedReference(manager.FirstPickForJournaling);
                }
                else if (TryCreatePatternCountReference(manager.SecondDimension, manager.SecondDimensionPresentation))
                {
                    manager.SecondDimensionPresentation.TryAddTrackedReference(manager.SecondPickForJournaling);
                }
            })
            {
                SkipValidation = skipValidation
            };

            // we use a modify dimension command to have track a preview until resume command is complete
            ModifyDimensionCommand command2 = new ModifyDimensionCommand(window, (IDimensionPresentation dimPres, DerivedGeometryPickResult pickRes, LineSegment measurePoints, Point3D cursorPos, VectorUV offset, bool onLeftside, LineSegment previewSegment) =>
                                                                         {
                                                                             // no-op, just want the preview
                                                                         }, commonCommand.Name);

            ((IHostWindow)window).Session.ApplyCommand(command2);

            if (!(commonCommand.JournalClass is null))
            {
                manager.MostRecentCreateDimensionCommand = commonCommand.JournalClass;
            }

            // referencePool is overwritten even when the command fails, so callers always get the
            // filtered pool.
            referencePool = innerReferencePool;

            // output create presentation
            if (commandResult)
            {
                dimPresent = commonCommand.CreatedPresentation;
            }

            return commandResult;
        }

        /// <summary>
        /// Adds pattern-count text only for a diameter/radius dimension on a bolt-circle member, or
        /// for an angular dimension between two members of one circular pattern.
        /// </summary>
        private static bool TryCreatePatternCountReference(IDimension dimension, IDimensionPresentation dimPresentation)
        {
            if (dimension is null || dimPresentation is null)
            {
                return false;
            }

            IList<IDerivedGeometry> items = dimension.Items;
            if (items is null || items.Count < 1)
            {
                return false;
            }

            IPattern pattern = null;
            if (dimension is IDiaRadDimension)
            {
                if (!(items[0] is CircleOfPatternMember bolt))
                {
                    return false;
                }

                pattern = bolt.GetPattern(dimension.Context);
            }

            if (dimension is IAngularDimension &&
                items[0] is LineSegmentOfCircularPattern lineSegmentOfPattern1 &&
                items[1] is LineSegmentOfCircularPattern lineSegmentOfPattern2)
            {
                pattern = lineSegmentOfPattern1.GetPattern(dimension.Context);
                // Both segments must belong to the same pattern, or a count would be meaningless.
                if (pattern != lineSegmentOfPattern2.GetPattern(dimension.Context))
                {
                    return false;
                }

                if (pattern != null)
                {
                    IList<IPatternMember> members = pattern.Members;
                    if (members != null)
                    {
                        int patternMember = lineSegmentOfPattern1.MemberIndex;
                        int patternMemberOther = lineSegmentOfPattern2.MemberIndex;
                        int totalPatternMemberCount = members.Count;

                        // Adding the count before the modulo keeps the result non-negative,
                        // because C# % keeps the sign of the dividend. For example, with 6 members
                        // and member 0, prev is 5 and next is 1.
                        int prev = (patternMember - 1 + totalPatternMemberCount) % totalPatternMemberCount;
                        int next = (patternMember + 1) % totalPatternMemberCount;

                        // The count text is added only when the two members are adjacent, wrapping
                        // around the circle.
                        if (!(patternMemberOther == prev || patternMemberOther == next))
                        {
                            return false;
                        }
                    }
                }
            }

            if (pattern is null)
            {
                return false;
            }

            return BoltCircleHelper.TryCreatePatternCountTextReference(dimPresentation, pattern, out _);
        }

        /// <summary>
        /// Process an input pick collection for dimensions by active filters, exceptions, or forced orientation
        /// </summary>
        /// <param name="presentationParent">framed evaluation parent for presentations, such as the view or glyph presentation parent</param>
        /// <param name="input">input pick references (selection pool)</param>
        /// <param name="forceHorizontal">if true force horizontal if a point is found in the pick results, if false force vertical if a point is found in the pick results, if null do not force orientation for points</param>
        /// <param name="presentationSpacePlane">plane for the presentation space</param>
        /// <returns>processed selection pool</returns>
        private static ICollection<DerivedGeometryPickResult> ProcessSelectionPools(IFramedEvaluation presentationParent, ICollection<DerivedGeometryPickResult> input, bool? forceHorizontal, IPlane presentationSpacePlane)
        {
            // A null or empty input is returned unchanged, with no copy and no refresh.
            if (input is null || input.Count == 0)
            {
                return input;
            }

            List<DerivedGeometryPickResult> newInput = new List<DerivedGeometryPickResult>();
            foreach (DerivedGeometryPickResult item in input)
            {
                // Virtual sharp segments are left out of the pool because they are results, not
                // pick references.
                if (item.DimensionSpaceDerivedCurve is LineSegmentOfVirtualSharp)
                {
                    // virtual sharps are not our concern as pick references
                    continue;
                }

                if (forceHorizontal != null && item.IsPoint(presentationSpacePlane, true))
                {

                    // Both spaces must convert to oriented points. If either conversion fails, the
                    // original item is kept.
                    DerivedOrientedPoint dopDimSpace = DerivedOrientedPoint.TryCreate(item.DimensionSpaceDerivedCurve as IDerivedProjectedTrimmedCurve, forceHorizontal.Value);
                    DerivedOrientedPoint dopOriginal = DerivedOrientedPoint.TryCreate(item.Original as IDerivedProjectedTrimmedCurve, forceHorizontal.Value);

                    if (!(dopDimSpace is null || dopOriginal is null))
                    {
                        DerivedGeometryPickResult dgpr = new DerivedGeometryPickResult(item.Presentation, dopDimSpace, item.DimensionSpaceRootModel, item.DimensionSpaceEval,
                                                                                       item.DimensionSpaceDerivedCurveContext, item.PresentationSpaceEval, item.View)
                        {
                            Original = dopOriginal
                        };
                        newInput.Add(dgpr);
                        continue;
                    }
                }

                newInput.Add(item);
            }

            return RefreshPickItems(presentationParent, presentationSpacePlane, newInput);
        }

        /// <summary>
        /// Refreshes an input pick collection, converts dimension space so that they are in a view _glyph space.
        /// </summary>
        /// <param name="presentationParent">framed evaluation parent for presentations, such as the view or glyph presentation parent</param>
        /// <param name="presentationSpacePlane">plane for presentation space</param>
        /// <param name="input">input pick references</param>
        /// <returns></returns>
        public static ICollection<DerivedGeometryPickResult> RefreshPickItems(IFramedEvaluation presentationParent, IPlane presentationSpacePlane, ICollection<DerivedGeometryPickResult> input)
        {
            // Avoid writing to the selection pool which can be a static and return optionally modified collection
            List<DerivedGeometryPickResult> newInput = new List<DerivedGeometryPickResult>();
            foreach (DerivedGeometryPickResult item in input)
            {
                // Each item is rebuilt from its Original, which drops any earlier dimension-space
                // conversion before the conversion is redone.
                newInput.Add(new DerivedGeometryPickResult(item.Presentation, item.Original, item.DimensionSpaceRootModel, item.DimensionSpaceEval, item.DimensionSpaceDerivedCurveContext, item.PresentationSpaceEval, item.View));
            }

            return TryConvertToViewAnnotationFrameSpace(presentationParent, newInput);
        }

        public static bool TryRefreshPickItem(IFramedEvaluation presentationParent, IPlane presentationSpacePlane, DerivedGeometryPickResult pick, out DerivedGeometryPickResult refreshedItem)
        {
            return TryRefreshPickItem(presentationParent, presentationSpacePlane, pick, out refreshedItem, out bool _);
        }

        /// <summary>
        /// Refreshes an input pick collection, converts dimension space so that they are in a view/glyph space.
        /// </summary>
        /// <param name="presentationParent">framed evaluation parent for presentations, such as the view or glyph presentation parent</param>
        /// <param name="presentationSpacePlane">plane for presentation space</param>
        /// <param name="pick"></param>
        /// <param name="refreshedItem"></param>
        /// <returns></returns>
        public static bool TryRefreshPickItem(IFramedEvaluation presentationParent, IPlane presentationSpacePlane, DerivedGeometryPickResult pick, out DerivedGeometryPickResult refreshedItem, out bool wasCreated)
        {
            // The pick is copied first so the caller's instance is not changed by the conversion.
            DerivedGeometryPickResult item = new DerivedGeometryPickResult(pick.Presentation, pick.Original, pick.DimensionSpaceRootModel, pick.DimensionSpaceEval, pick.DimensionSpaceDerivedCurveContext, pick.PresentationSpaceEval, pick.View);

            return TryGetConvertedPickResult(item, presentationParent, RemapDerivedGeometry, out refreshedItem, out wasCreated);
        }

        /// <summary>
        /// Returns the pick of the second input whose geometry lies farthest from the given point,
        /// preferring picks that are not also in the first input. The default pick is returned
        /// when no pick has geometry.
        /// </summary>
        /// <param name="presentationParent">framed evaluation parent for presentations, such as the view or glyph presentation parent</param>
        /// <param name="point">the point to measure from (the first projected pick point)</param>
        /// <param name="firstInput">picks of the first reference</param>
        /// <param name="secondInput">picks of the second reference</param>
        private static DerivedGeometryPickResult GetFarthestPick(IFramedEvaluation presentationParent, Point3D point, ICollection<DerivedGeometryPickResult> firstInput, ICollection<DerivedGeometryPickResult> secondInput)
        {
            DerivedGeometryPickResult farthest = default(DerivedGeometryPickResult);
            if (secondInput == null)
            {
                return farthest;
            }

            IEnumerable<DerivedGeometryPickResult> candidates = secondInput;
            if (firstInput != null && secondInput.Any(pick => !firstInput.Contains(pick)))
            {
                candidates = secondInput.Where(pick => !firstInput.Contains(pick));
            }

            double maxDistance = -1;
            foreach (DerivedGeometryPickResult pick in candidates)
            {
                IBoundedSpatial geometry = pick.DimensionSpaceDerivedCurve.GetBoundedGeometry(pick.DimensionSpaceDerivedCurveContext, null, true, false);
                if (geometry == null)
                {
                    continue;
                }

                double distance = (geometry.ProjectPoint(point) - point).Magnitude;
                if (distance > maxDistance)
                {
                    maxDistance = distance;
                    farthest = pick;
                }
            }

            return farthest;
        }

        /// <summary>
        /// This method is used to execute a modify dimension command that creates a dimension on two picked references
        /// </summary>
        /// <param name="skipValidation">Whether to skip validation, for this command, before committing</param>
        /// <param name="window">the window the command arguments are from</param>
        /// <param name="manager">the current dimension workflow manager</param>
        /// <param name="displayRootModel">the evaluation of the displayed root model</param>
        /// <param name="firstPool">source pool of first selected references</param>
        /// <param name="secondPool">source pool of second selected references</param>
        /// <param name="secondStatePreselection">current preselection</param>
        /// <param name="placementPool">current placement pool used to determine interactions visually</param>
        /// <param name="placementStatePreselection">current preselection while in placement state</param>
        /// <param name="presentationParent">the presentation parent for presentation-specific behaviors, such as the view and glyph</param>
        /// <param name="plane">the plane in which to pick some intersecting geometry (world evaluation space)</param>
        /// <param name="cursorPosition">mouse position for the command (preview position)</param>
        /// <param name="cursorRay">view ray</param>
        /// <param name="fixTextPos">preserve the text offset position when resuming dimension. Applies only to the current mid pick creation dimension session</param>
        /// <param name="dimensionOrientation">specified dimension orientation from swipe in</param>
        /// <param name="firstRefOrientation">first reference orientation preference true horizontal vice versa</param>
        /// <param name="secondRefOrientation">second reference orientation preference true horizontal vice versa</param>
        /// <param name="dimPresent">output created dimension</param>
        /// <param name="virtualSharp">output created virtual sharp if created, null otherwise</param>
        /// <param name="virtualSharpPool">the output virtual sharp pool that is appropriate for the selected reference (vertex, nearest edge(s))</param>
        /// <param name="outputSecondPool">the updated second selection pool</param>
        /// <returns></returns>
        public static bool ApplyCreateDimensionCommandForTwoReferences(bool skipValidation, IInteractionWindow window, DimensionTool.IDimensionWorkflowManager manager, IEvaluation displayRootModel,
                                                                       ICollection<DerivedGeometryPickResult> firstPool, ICollection<DerivedGeometryPickResult> secondPool, IEvaluation secondStatePreselection,
                                                                       ICollection<DerivedGeometryPickResult> placementPool, IEvaluation placementStatePreselection, IFramedEvaluation presentationParent, IPlane plane,
                                                                       Point3D cursorPosition, ILine cursorRay, bool fixTextPos, AlignmentDirection? dimensionOrientation, bool? firstRefOrientation, bool? secondRefOrientation,
                                                                       out IDimensionPresentation dimPresent, out IVirtualSharpPresentation virtualSharp, out ICollection<DerivedGeometryPickResult> virtualSharpPool,
                                                                       out LineSegment previewSegment, out DerivedGeometryPickResult? lineSegmentPickRes, out ICollection<DerivedGeometryPickResult> outputSecondPool)
        {
            outputSecondPool = EmptyCollection<DerivedGeometryPickResult>.Default;
            lineSegmentPickRes = null;
            virtualSharp = null;
            dimPresent = null;
            virtualSharpPool = EmptyCollection<DerivedGeometryPickResult>.Default;
            previewSegment = null;

            // The two states pick different preselection and pool sources inside the command
            // below.
            bool isSecondRefState = manager.CurrentState is DimensionTool.DimensionToolLookForSecondReferenceState;
            bool isPlacementState = manager.CurrentState is DimensionTool.DimensionToolLookForPlacementState;

            bool commandResult = false;
            double? hitRadius = Session.HitRadius * window.ActiveView.PixelSize;

            IRootContext context = window.GetActiveContext<IRootContext>();
            if (context is null)
            {
                return false;
            }

            bool isRubberBand = false;
            // out parameters cannot be captured by the lambda, so locals collect the results and
            // are copied out after the command.
            LineSegment innerPreviewSegment = previewSegment;
            DerivedGeometryPickResult? innerLineSegmentPickRes = null;
            ICollection<DerivedGeometryPickResult> innerVirtualSharpPool = EmptyCollection<DerivedGeometryPickResult>.Default;
            ICollection<DerivedGeometryPickResult> innerOutputSecondPool = EmptyCollection<DerivedGeometryPickResult>.Default;

            CreateDimensionCommand command = new CreateDimensionCommand(window, delegate (CharcoaledPreviewCommand previewCommand)
            {
                ICollection<DerivedGeometryPickResult> secondPick = secondPool;
                ICollection<DerivedGeometryPickResult> firstPick = firstPool;

                innerOutputSecondPool = secondPick;

                bool firstPickIsRetained = false;
                bool secondPickIsRetained = false;

                DerivedGeometryPickResult? DGPickResult_1, DGPickResult_2;
                IDerivedProjectedTrimmedCurve preview;

                if (isSecondRefState)
                {
                    // With a preselection present, the pool is narrowed to the items within the
                    // hit radius at the cursor; otherwise the placement pool is used.
                    ICollection<DerivedGeometryPickResult> finalSecondInput = secondStatePreselection != null ? DimSnapHelper.CurrentStatePickItems(window, secondPick, hitRadius) : placementPool;

                    commandResult = TryGetDimensionContent(displayRootModel, window.ActiveView, cursorPosition, plane, context.Object as IEvalContext, cursorRay, manager, true, presentationParent, firstRefOrientation, secondRefOrientation,
                                                           out ICollection<DerivedGeometryPickResult> firstInput, out firstPickIsRetained, out DGPickResult_1, out finalSecondInput, out secondPickIsRetained, out DGPickResult_2, out preview, out bool? forceHorizontal,
                                                           out bool forcedHorizPointPick, out IVirtualSharp newVirtualSharp, out ICollection<IVirtualSharpPresentation> existingVirtualSharps, out IPlanarEvaluation _, out DerivedGeometryPickResult? _,
                                                           out bool inPlane, out bool flipArc, out bool midPlane, out bool isRubberBandSelection);
                    // A rubber-band selection anywhere makes the whole call report failure below,
                    // although the command still runs.
                    isRubberBand |= isRubberBandSelection;

                    if (preview != null)
                    {
                        LineSegment segment = preview.GetProjectedGeometry(context.Object as IEvalContext, plane, true, false) as LineSegment;
                        innerPreviewSegment = segment;
                    }

                    if (DGPickResult_1 != null && DGPickResult_2 != null)
                    {
                        bool success = TryCreateDimensionCommandForPair(DGPickResult_1.Value, DGPickResult_2.Value, firstInput, finalSecondInput, firstPickIsRetained, secondPickIsRetained, cursorPosition,
                                                                   manager, window, presentationParent, plane, dimensionOrientation, forceHorizontal, forcedHorizPointPick, newVirtualSharp, existingVirtualSharps,
                                                                   inPlane, flipArc, midPlane, fixTextPos, ref innerOutputSecondPool);
                        commandResult |= success;
                    }
                }
                else if (isPlacementState)
                {
                    // In the placement state the roles are reversed: the placement pool is
                    // narrowed, and the second pool is the fallback.
                    ICollection<DerivedGeometryPickResult> finalSecondInput = placementStatePreselection != null ? DimSnapHelper.CurrentStatePickItems(window, placementPool, hitRadius) : secondPick;

                    commandResult = TryGetDimensionContent(displayRootModel, window.ActiveView, cursorPosition, plane, context.Object as IEvalContext, cursorRay, manager, false, presentationParent, null, null,
                                                           out ICollection<DerivedGeometryPickResult> firstInput, out bool usePoint, out _, out ICollection<DerivedGeometryPickResult> secondInput, out _, out DerivedGeometryPickResult? pickResult2, out preview, out bool? forceHorizontal,
                                                           out _, out _, out _, out _, out _, out bool inPlane, out _, out _, out bool isRubberBandSelection);
                    isRubberBand |= isRubberBandSelection;

                    if (preview != null && !usePoint)
                    {
                        LineSegment segment = preview.GetProjectedGeometry(context.Object as IEvalContext, plane, true, false) as LineSegment;
                        innerPreviewSegment = segment;
                    }

                    if (pickResult2 != null)
                    {
                        manager.HasSecondReference = true;
                        manager.SecondProjectedPickPoint = cursorPosition;
                        // The pick farthest from the first projected pick point is recorded for
                        // journaling the second reference.
                        manager.SecondPickForJournaling = GetFarthestPick(presentationParent, manager.FirstProjectedPickPoint, firstInput, finalSecondInput);

                        bool isRetained = usePoint;

                        // In the placement state one pick result serves as both references;
                        // usePoint decides whether both are retained.
                        bool success = TryCreateDimensionCommandForPair(pickResult2.Value, pickResult2.Value, firstInput, secondInput, isRetained, isRetained, cursorPosition,
                                                                         manager, window, presentationParent, plane, dimensionOrientation, forceHorizontal, false,
                                                                         null, null,
                                                                         inPlane, false, false, fixTextPos, ref innerOutputSecondPool);
                        commandResult |= success;
                    }
                }
            });

            ModifyDimensionCommand command2 = new ModifyDimensionCommand(window, (IDimensionPresentation dimPres, DerivedGeometryPickResult pickRes, LineSegment measurePoints, Point3D cursorPos, VectorUV offset, bool onLeftside, LineSegment previewLine) =>
            {
                // no-op, just want the preview
            }, command.Name);

            command.SkipValidation = skipValidation;

            ((IHostWindow)window).Session.ApplyCommand(command2);

            if (!(command.JournalClass is null))
            {
                manager.MostRecentCreateDimensionCommand = command.JournalClass;
            }

            // Pass out things we care about
            previewSegment = innerPreviewSegment;
            lineSegmentPickRes = innerLineSegmentPickRes;
            virtualSharpPool = innerVirtualSharpPool;
            outputSecondPool = innerOutputSecondPool;

            // Only a non-rubber-band command counts as success, and only then are the created
            // objects output.
            bool result = commandResult && !isRubberBand;

            if (result)
            {
                dimPresent = command.CreatedPresentation;
                virtualSharp = command.CreatedVirtualSharp;
            }
            return result;
        }
        #region Private methods

        /// <summary>
        /// The references without the mid-plane (width) ones, which a dimension made by one pick
        /// may not use.
        /// </summary>
        private static ICollection<DerivedGeometryPickResult> TryGetNonMidPlaneReferences(ICollection<DerivedGeometryPickResult> references)
        {
            if (references is null)
            {
                return EmptyCollection<DerivedGeometryPickResult>.Default;
            }

            return references.Where(reference => !(reference.DimensionSpaceDerivedCurve is DerivedMidPlaneSegment)).ToList();
        }

        private static void TrySetFallbackForCircularPatternAngularDimension(ref DerivedGeometryPickResult pickA, ref DerivedGeometryPickResult pickB)
        {
            // A fallback applies only when both picks are line segments of a circular pattern.
            if (!(pickA.DimensionSpaceDerivedCurve is LineSegmentOfCircularPattern spA) ||
                !(pickB.DimensionSpaceDerivedCurve is LineSegmentOfCircularPattern spB))
            {
                return;
            }

            // Pick A and B are symmetric pattern member ref picks, set fallback CPref indexes
            spA.OtherMemberIndex = spB.MemberIndex;
            spB.OtherMemberIndex = spA.MemberIndex;
        }

        /// <summary>
        /// Attempts to create or upgrade an existing virtual sharp given current context
        /// </summary>
        /// <param name="pickA">dimension space derived curve of the first of two references</param>
        /// <param name="pickB">dimension space derived curve of the second of two references</param>
        /// <param name="settings">the settings  used to determine preservation of virtual sharps</param>
        /// <param name="bitA">whether dimension space derived curve for the first reference is visible</param>
        /// <param name="bitB">whether dimension space derived curve for the second reference is visible</param>
        /// <param name="plane">the plane in which to perform operations</param>
        /// <param name="presentationParent">the presentation parent for presentation-specific behaviors</param>
        /// <param name="vSharp">the virtual sharp presentation</param>
        /// <returns>true if a virtual sharp presentation was created or exists and no further commands should be executed, false otherwise</returns>
        public static bool TryCreateOrUpgradeExistingVirtualSharp(DerivedGeometryPickResult pickA, DerivedGeometryPickResult pickB, IDetailSettings settings, bool bitA, bool bitB, IPlane plane,
                                                                  IFramedEvaluation presentationParent, out IVirtualSharpPresentation vSharp)
        {
            vSharp = null;
            if (settings is null || plane is null || presentationParent is null)
            {
                return false;
            }

            // when refreshed, _pickA and _pickB differ by an instance
            bool hasExistingVirtualSharp = AlreadyHasVirtualSharp(presentationParent, pickA.DimensionSpaceDerivedCurve, pickB.DimensionSpaceDerivedCurve,
                                                                  pickA.View, pickB.View, out ICollection<IVirtualSharpPresentation> existingVirtualSharps);
            if (!hasExistingVirtualSharp)
            {
                // A virtual sharp is created only when none exists yet; true means the sharp
                // replaces any further dimension command.
                bool vsharpIntent = TryCreateVirtualSharp(pickA, pickB, settings, bitA, bitB, plane, presentationParent, out IVirtualSharp _, out vSharp);
                if (vsharpIntent)
                {
                    return true;
                }
            }
            else
            {
                // Existing sharps are upgraded in place and the first one is returned, so
                // repeating the picks never duplicates a sharp.
                TryUpgradeVirtualSharps(existingVirtualSharps);
                vSharp = CollectionHelper.GetFirstMember(existingVirtualSharps);
                return true;
            }

            return false;
        }
        #endregion
    }
}
