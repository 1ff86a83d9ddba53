/*
 * Supports interactive creation of ordinate dimensions, plus a few shared dimension helpers.
 * Candidate geometry is ranked against a first reference by its measured linear distance, and a
 * baseline candidate is chosen. A base ordinate dimension is then built, with offset ordinates
 * tied to it. Picked geometry moves from model or view space into dimension space through
 * DrawingViewHelper.TryConvertToDimensionSpace. It is then remapped into the parent chosen by
 * DemandDimensionParent via TryGetConvertedPickResult. Rebuilding a baseline pick result runs that
 * path in reverse: InvertRemapDerivedGeometry undoes the stored remap, the curve's first
 * determinant is converted back to dimension space, and the result is remapped forward again.
 */
namespace OblaLio.UserInterface
{
    using System;
    using System.Collections.Generic;
    using OblaLio.Annotations;
    using OblaLio.Collections;
    using OblaLio.Drawing;
    using OblaLio.Geometry;
    using MajorReleaseVersions = OblaLio.BuildVersion.MajorReleaseVersions;

    public partial class DimensionUIHelper
    {
        /// <summary>
        /// Collects every geometry that forms a linear dimension with firstReference. It draws from
        /// three sources: the dimensionable objects of a candidate face, the candidate itself, and
        /// each existing reference. Each accepted pairing is keyed by its measured value
        /// dimGeom.Value. Keys that Accuracy.EqualLengths treats as equal are merged, and each
        /// merged distance yields at most one winner. Returns true when winners is non-empty.
        /// </summary>
        public static bool TrySelectCandidatesForOrdinateDimension(
            IFramedEvaluation presentationParent,
            IPlane plane,
            DerivedGeometryPickResult firstReference,
            ICollection<DerivedGeometryPickResult> existingReferences,
            IEvaluation candidate,
            DimensionUIContext managerUIContext,
            IEvaluation rootModel,
            Point3D cursorPosition,
            out ICollection<DerivedGeometryPickResult> winners)
        {
            // Assigned first so the out parameter is set on every path; the return value is just
            // whether this list ended up non-empty.
            winners = new List<DerivedGeometryPickResult>();

            // Defaults to empty so that for a non-face candidate the per-object loop below is
            // skipped entirely.
            ICollection<IEvaluation> dimEvals = EmptyCollection<IEvaluation>.Default;

            bool? wasFlipped;
            ILinearDimensionGeometry dimGeom;
            ITrimmedCurve[] curValues;
            DerivedGeometryPickResult dimEval;
            DerivedGeometryPickResult inputEval;

            // Maps a measured distance to every (pick result, source evaluation) pair that
            // produced it; several sources can share one distance. Keys here are exact doubles,
            // and tolerance merging happens only after all three sources are gathered.
            MultiValueDictionary<Double, Pair<DerivedGeometryPickResult, IEvaluation>> candidateActivations =
                new MultiValueDictionary<Double, Pair<DerivedGeometryPickResult, IEvaluation>>();

            ICollection<Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>> pairs =
                    EmptyCollection<Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>>.Default;

            ICollection<DerivedGeometryPickResult> candidateDerivedGeometriesNewVersion = null;

            if (candidate is INominalFace)
            {
                // For a face, each dimensionable object found relative to the plane is expanded
                // and tried on its own, in addition to the face as a whole further down.
                dimEvals = GetFaceDimensionableObjects(candidate as INominalFace, plane);
            }

            if (dimEvals.Count > 0)
            {
                foreach (IEvaluation dimEval1 in dimEvals)
                {
                    candidateDerivedGeometriesNewVersion = GetAllDerivedGeometries(
                        presentationParent,
                        dimEval1,
                        rootModel,
                        plane,
                        cursorPosition);

                    // Pairs firstReference with each derived geometry of the current object and
                    // classifies the possible dimension types for TryGetLinearDimensionPair to
                    // choose from.
                    pairs =
                        DimensionCreationHelper
                            .DetermineAllDimensionTypesFromPickSets(
                                new DerivedGeometryPickResult[] { firstReference },
                                candidateDerivedGeometriesNewVersion,
                                plane);
                    // Both resolution instructions are passed as Automatic in this pass. The
                    // candidate pass below passes null, and the existing-reference pass passes the
                    // reference curve's own instruction.
                    if (DimensionCreationHelper.TryGetLinearDimensionPair(
                        false,
                        false,
                        managerUIContext,
                        presentationParent,
                        pairs,
                        plane,
                        cursorPosition,
                        ResolutionInstruction.Automatic,
                        ResolutionInstruction.Automatic,
                        null,
                        true,
                        out curValues,
                        out inputEval,
                        out dimEval,
                        out wasFlipped,
                        out dimGeom))
                    {
                        // A result whose wasFlipped carries any value, true or false, is not
                        // recorded; only pairings reported with no flip value become activations.
                        if (!wasFlipped.HasValue)
                        {
                            TryEqualizeResolutionInstructions(dimEval.DimensionSpaceDerivedCurve, dimEval.Original);
                            // The stored evaluation is dimEval1, the face's dimensionable object
                            // rather than the face, so the edge-priority check later sees that
                            // object's own type.
                            candidateActivations.Add(
                                dimGeom.Value,
                                new Pair<DerivedGeometryPickResult, IEvaluation>(
                                    dimEval,
                                    dimEval1));
                        }
                    }
                }
            }

            // The candidate itself is always expanded and tried, whether or not it is a face, so a
            // face contributes both its parts and itself.
            candidateDerivedGeometriesNewVersion = GetAllDerivedGeometries(
                presentationParent,
                candidate,
                rootModel,
                plane,
                cursorPosition);

            pairs =
                DimensionCreationHelper.DetermineAllDimensionTypesFromPickSets(
                    new DerivedGeometryPickResult[] { firstReference },
                    candidateDerivedGeometriesNewVersion,
                    plane);
            if (DimensionCreationHelper.TryGetLinearDimensionPair(
                false,
                false,
                managerUIContext,
                presentationParent,
                pairs,
                plane,
                cursorPosition,
                null,
                null,
                null,
                true,
                out curValues,
                out inputEval,
                out dimEval,
                out wasFlipped,
                out dimGeom))
            {
                // Same acceptance rule as in the face loop: only a result whose wasFlipped carries
                // no value is recorded.
                if (!wasFlipped.HasValue)
                {
                    TryEqualizeResolutionInstructions(dimEval.DimensionSpaceDerivedCurve, dimEval.Original);
                    candidateActivations.Add(
                        dimGeom.Value,
                        new Pair<DerivedGeometryPickResult, IEvaluation>(
                            dimEval,
                            candidate));
                }
            }

            // Each existing reference is paired directly with firstReference as a Linear
            // dimension, bypassing type detection. The pairs list is rebuilt on every iteration,
            // so exactly one pair is evaluated per reference.
            foreach (DerivedGeometryPickResult item in existingReferences)
            {
                pairs =
                    new List<Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>>();

                pairs.Add(new Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>(
                          DimType.Linear,
                          new Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>(
                              firstReference,
                              item)));

                // When the reference curve implements IHasResolutionInstruction, its instruction
                // is passed for the second item; otherwise null is passed.
                IHasResolutionInstruction curveWithOptionalResolution = item.DimensionSpaceDerivedCurve as IHasResolutionInstruction;
                ResolutionInstruction? curveResolution = null;
                if (curveWithOptionalResolution != null)
                {
                    curveResolution = curveWithOptionalResolution.ResolutionInstruction;
                }

                if (DimensionCreationHelper.TryGetLinearDimensionPair(
                    false,
                    false,
                    managerUIContext,
                    presentationParent,
                    pairs,
                    plane,
                    cursorPosition,
                    null,
                    curveResolution,
                    null,
                    true,
                    out curValues,
                    out inputEval,
                    out dimEval,
                    out wasFlipped,
                    out dimGeom))
                {
                    if (!wasFlipped.HasValue)
                    {
                        TryEqualizeResolutionInstructions(dimEval.DimensionSpaceDerivedCurve, dimEval.Original);
                        // The stored evaluation is the reference's PresentationSpaceEval, so an
                        // existing reference that is an edge takes part in edge priority like any
                        // other source.
                        Double key = dimGeom.Value;
                        candidateActivations.Add(
                            key,
                            new Pair<DerivedGeometryPickResult, IEvaluation>(
                                dimEval,
                                item.PresentationSpaceEval));
                    }
                }
            }

            // Merges distances within tolerance before choosing winners, so near-identical
            // measurements from different sources compete in one bucket instead of producing
            // separate winners.
            if (candidateActivations.KeyCount > 0)
            {
                MultiValueDictionary<Double, Pair<DerivedGeometryPickResult, IEvaluation>> newEffectiveActivations =
                    new MultiValueDictionary<Double, Pair<DerivedGeometryPickResult, IEvaluation>>();

                // Holds the first-seen representative of each tolerance group. Each key is
                // compared linearly against these, so grouping follows the enumeration order of
                // Keys. Example: if 25.0 is seen first and a later key counts as equal to it under
                // Accuracy.EqualLengths, that later key's pairs are added under 25.0.
                List<double> uniqueKeys = new List<double>();
                foreach (Double key in candidateActivations.Keys)
                {
                    Double? effectiveKey = null;
                    ICollection<Pair<DerivedGeometryPickResult, IEvaluation>> pickResultAndEvalPairs;
                    foreach (Double uniqueKey in uniqueKeys)
                    {
                        if (Accuracy.EqualLengths(key, uniqueKey))
                        {
                            effectiveKey = uniqueKey;
                            break;
                        }
                    }

                    // Values are read under the original key before deciding whether they join an
                    // existing group or start a new one.
                    pickResultAndEvalPairs = candidateActivations.GetValues(key);
                    if (effectiveKey == null)
                    {
                        uniqueKeys.Add(key);
                        newEffectiveActivations.AddRange(
                            key,
                            pickResultAndEvalPairs);
                    }
                    else
                    {
                        newEffectiveActivations.AddRange(
                            (double)effectiveKey,
                            pickResultAndEvalPairs);
                    }
                }

                // Each merged distance is resolved independently, so one call can return several
                // winners at different distances.
                foreach (Double key in newEffectiveActivations.Keys)
                {
                    ICollection<Pair<DerivedGeometryPickResult, IEvaluation>> pickResultAndEvalPairs =
                        newEffectiveActivations.GetValues(key);
                    if (pickResultAndEvalPairs.Count > 0)
                    {
                        // Nullable because the pick result is a value type; null means the bucket
                        // produced no winner.
                        DerivedGeometryPickResult? optionalWinner = null;

                        // prioritize existing edges over vertices
                        foreach (Pair<DerivedGeometryPickResult, IEvaluation> values in pickResultAndEvalPairs)
                        {
                            // Each entry is assigned in turn, and the loop stops at the first
                            // entry whose source evaluation is an INominalEdge. If no entry is an
                            // edge, the last entry in the bucket remains the winner.
                            optionalWinner = values.First;
                            if (values.Second is INominalEdge)
                            {
                                break;
                            }
                        }

                        foreach (Pair<DerivedGeometryPickResult, IEvaluation> values in pickResultAndEvalPairs)
                        {
                            // A single match against existingReferences clears the winner for the
                            // whole bucket, even when the chosen winner was a different entry.
                            if (existingReferences.Contains(values.First))
                            {
                                // dimensionable items that overlap a member of existingReferences are not considered
                                optionalWinner = null;
                                break;
                            }
                        }

                        if (optionalWinner != null)
                        {
                            winners.Add(optionalWinner.Value);
                        }
                    }
                }
            }

            return winners.Count > 0;
        }

        /// <summary>
        /// Expands the preselected evaluation into its derived geometries near the cursor and
        /// leaves the baseline choice to DimensionCreationHelper.TryGetCandidateForBaseLine. When
        /// that call fails, winner stays at its default value.
        /// </summary>
        public static bool TrySelectCandidateForBaseLine(
            IFramedEvaluation presentationParent,
            IPlane plane,
            IEvaluation preselectionCandidate,
            IEvaluation rootModel,
            Point3D cursorPosition,
            out DerivedGeometryPickResult winner)
        {
            winner = default(DerivedGeometryPickResult);

            ICollection<DerivedGeometryPickResult> candidateDerivedGeometries =
                GetAllDerivedGeometries(
                    presentationParent,
                    preselectionCandidate,
                    rootModel,
                    plane,
                    cursorPosition);
            return DimensionCreationHelper.TryGetCandidateForBaseLine(
                plane,
                rootModel,
                candidateDerivedGeometries,
                true,
                out winner);
        }

        /// <summary>
        /// Rebuilds the baseline's pick result from an existing base ordinate presentation, then
        /// attempts one offset ordinate per reference. A reference that fails to produce a
        /// dimension is skipped without stopping the loop. Returns true when at least one offset
        /// presentation was created.
        /// </summary>
        public static bool TryCreateOrdinatesFromBaseLine(
            IFramedEvaluation parent,
            IPlane plane,
            IEvaluation rootModel,
            IDimensionPresentation baseLinePresentation,
            ICollection<DerivedGeometryPickResult> references,
            Point3D? cursorPosition,
            Boolean autoJog,
            out ICollection<IDimensionPresentation> createdOffsetPresentations)
        {
            createdOffsetPresentations =
                new List<IDimensionPresentation>();

            // With no references there is nothing to offset, so the baseline is not inspected at
            // all.
            if (references.Count == 0)
            {
                return false;
            }

            // The baseline's text position serves as the placement fallback when no cursor
            // position is supplied.
            Point3D basePosition = baseLinePresentation.TextPosition;
            IDimension dimension = baseLinePresentation.Dimension;
            if (dimension == null)
            {
                return false;
            }
            if (!(dimension is IBaseOrdinateDimension))
            {
                return false;
            }

            IBaseOrdinateDimension baseDim = dimension as IBaseOrdinateDimension;
            DerivedGeometryPickResult pickResult;
            if (!TryCreatePickResultFromBaseLinePresent(baseLinePresentation, rootModel, out pickResult))
            {
                return false;
            }

            // Every offset dimension in this call receives the same placement point.
            Point3D offsetPosition = cursorPosition.HasValue ?
                cursorPosition.Value :
                basePosition;
            foreach (DerivedGeometryPickResult reference in references)
            {
                IDimensionPresentation offsetPresentation;
                if (TryCreateOffsetOrdinateDimension(
                     parent,
                     pickResult,
                     reference,
                     plane,
                     offsetPosition,
                     rootModel,
                     baseDim,
                     out offsetPresentation))
                {
                    createdOffsetPresentations.Add(offsetPresentation);
                }
            }

            // Jogging runs after the loop so the helper sees the full set of created presentations
            // together with the baseline.
            if (autoJog)
            {
                DimensionJogHelper.AutoJogDimensions(baseLinePresentation, createdOffsetPresentations);
            }

            return createdOffsetPresentations.Count > 0;
        }

        /// <summary>
        /// Replaces item with its inverse remap relative to the dimension's parent when one exists;
        /// otherwise item is left unchanged. The dimension argument is dereferenced, so it must not
        /// be null.
        /// </summary>
        public static void TryInvertRemapDimensionItem(IDimension dimension, ref IDerivedGeometry item)
        {
            IDerivedGeometry output = InvertRemapDerivedGeometry(dimension.Parent, item);
            if (output != null)
            {
                item = output;
            }
        }

        /// <summary>
        /// Reconstructs a pick result for a base ordinate's first item (ItemA) so that new offsets
        /// can be measured from it. The stored curve is inverse-remapped and its first determinant
        /// is converted to dimension space. The rebuilt result is then remapped into the
        /// presentation's parent. Any failed step returns false with a default pickResult.
        /// </summary>
        public static bool TryCreatePickResultFromBaseLinePresent(
            IDimensionPresentation baseLinePresentation,
            IEvaluation rootModel,
            out DerivedGeometryPickResult pickResult)
        {
            pickResult = default(DerivedGeometryPickResult);
            if (baseLinePresentation == null)
            {
                return false;
            }
            // Indexes the first view directly, so the presentation must have at least one view. A
            // view that is not an IDrawingView yields null here, and the context then comes from
            // rootModel.
            IDrawingView drawingView = baseLinePresentation.Views[0] as IDrawingView;
            IDimension dimension = baseLinePresentation.Dimension;
            if (dimension == null)
            {
                return false;
            }
            if (!(dimension is IBaseOrdinateDimension))
            {
                return false;
            }

            IBaseOrdinateDimension baseDim = dimension as IBaseOrdinateDimension;
            IDerivedProjectedTrimmedCurve trimmedCurve = baseDim.ItemA as IDerivedProjectedTrimmedCurve;
            if (trimmedCurve == null)
            {
                return false;
            }
            // Undoes the remap applied when the baseline was created, so determinants are queried
            // on the source-relative curve. If no inverse exists, the stored curve is used as is.
            IDerivedProjectedTrimmedCurve output = InvertRemapDerivedGeometry(baseDim.Parent, trimmedCurve) as IDerivedProjectedTrimmedCurve;
            if (output != null)
            {
                trimmedCurve = output;
            }

            // Uses the drawing view's root part master context when a drawing view exists, since
            // determinants must be resolved in the context where the source geometry lives.
            IEvalContext context = drawingView != null ? drawingView.RootPartMaster.Context : rootModel.Context;
            IEvaluation determinant = null;
            ICollection<IEvaluation> determinants = trimmedCurve.Determinants(context);
            if (determinants != null && determinants.Count > 0)
            {
                // Only the first determinant is used; any further determinants are ignored.
                determinant = determinants.GetFirstMember();
            }
            if (determinant == null)
            {
                return false;
            }
            IEvaluation dimensionSpaceEval;
            IEvaluation dimensionSpaceRootModel;
            Matrix matrix;
            IDrawingView dimView;
            if (!DrawingViewHelper.TryConvertToDimensionSpace(
                    determinant,
                    rootModel,
                    out dimensionSpaceEval,
                    out dimensionSpaceRootModel,
                    out matrix,
                    out dimView))
            {
                return false;
            }
            // The rebuilt result has no presentation. The determinant fills the presentation-space
            // evaluation slot, and the drawing view, possibly null, fills the view slot.
            pickResult =
                new DerivedGeometryPickResult(
                    null,
                    trimmedCurve,
                    dimensionSpaceRootModel,
                    dimensionSpaceEval,
                    dimensionSpaceEval.Context,
                    determinant,
                    drawingView);
            // A framed parent is needed as the target of the forward remap; without one the pick
            // result cannot be placed in dimension space.
            IFramedEvaluation presentationParent = baseLinePresentation.GetParent<IFramedEvaluation>();
            if (presentationParent == null)
            {
                return false;
            }
            DerivedGeometryPickResult converted;
            if (TryGetConvertedPickResult(pickResult,
                                          presentationParent,
                                          RemapDerivedGeometry,
                                          out converted))
            {
                // After conversion, Original is set to the inverse-remapped curve, so both the
                // remapped curve and its source-relative form travel with the result.
                pickResult = converted;
                pickResult.Original = trimmedCurve;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the main ordinate geometry for the first reference and, when that geometry is
        /// valid, creates the base dimension and its presentation. When the geometry is null or
        /// invalid, it returns false and both out parameters stay null.
        /// </summary>
        public static bool TryCreateOrdinateBaseLine(
            IFramedEvaluation parent,
            DerivedGeometryPickResult firstReference,
            IPlane plane,
            IEvalContext context,
            Point3D cursorPosition,
            out IBaseOrdinateDimension baseDimension,
            out IDimensionPresentation basePresentation)
        {
            baseDimension = null;
            basePresentation = null;
            Matrix offsetMatrix = Matrix.Identity;
            // When the reference's presentation lives in a different space from the dimension, the
            // view's annotation frame transforms are folded into offsetMatrix. Otherwise the
            // identity matrix is used.
            if (firstReference.IsPresentationInDifferentSpace)
            {
                IAnnotationView annotationView = firstReference.View;
                Dimension.TryApplyViewAnnotationFrameTransforms(annotationView, annotationView.OrientationTransformation, ref offsetMatrix);
            }
            ITrimmedCurve axisCurve;
            // Behaviour is pinned to MajorReleaseVersions.V19_0. The axis curve output is produced
            // but not passed on to CreateOrdinateDimensionBase.
            ILinearDimensionGeometry firstRefGeometry = DimensionCreationHelper.CreateMainOrdinateDimensionGeometry(
                firstReference.DimensionSpaceDerivedCurve,
                offsetMatrix,
                firstReference.View,
                false,
                plane,
                null,
                null,
                context,
                MajorReleaseVersions.V19_0,
                true,
                out axisCurve);
            if (firstRefGeometry == null || !firstRefGeometry.IsValid)
            {
                return false;
            }
            CreateOrdinateDimensionBase(
                parent,
                firstReference,
                firstRefGeometry,
                cursorPosition,
                out baseDimension,
                out basePresentation);
            return true;
        }

        /// <summary>
        /// Builds linear geometry between the baseline curve and the offset reference, then creates
        /// the ordinate pair tied to baseDimension. Returns false without creating anything when
        /// the geometry is null or invalid.
        /// </summary>
        public static bool TryCreateOffsetOrdinateDimension(
            IFramedEvaluation presentationParent,
            DerivedGeometryPickResult baseLineReference,
            DerivedGeometryPickResult offsetReference,
            IPlane plane,
            Point3D? optionalPosition,
            IEvaluation rootModel,
            IBaseOrdinateDimension baseDimension,
            out IDimensionPresentation offsetPresentation)
        {
            offsetPresentation = null;

            Matrix localBaseOffsetMatrix = Matrix.Identity;
            Matrix localDimensionOffsetMatrix = Matrix.Identity;
            // Frame transforms for both views are computed only when the baseline reference lives
            // in a different space; otherwise both matrices stay identity.
            if (baseLineReference.IsPresentationInDifferentSpace)
            {
                IAnnotationView baseView = baseLineReference.View;
                IAnnotationView dimensionView = offsetReference.View;
                Dimension.TryApplyViewAnnotationFrameTransforms(
                    baseView,
                    dimensionView,
                    baseView.OrientationTransformation,
                    ref localBaseOffsetMatrix,
                    ref localDimensionOffsetMatrix);
            }

            Matrix relocationMatrix = Matrix.Identity;
            Point3D offsetPositionDimensionSpace;
            Vector offsetPositionDrawingSpace;
            // When the offset reference's presentation reports a foreshortened center, its
            // drawing-space vector becomes a translation. That translation is combined with the
            // offset reference's frame matrix below.
            if (offsetReference.Presentation != null &&
                offsetReference.Presentation.TryGetForeshortenedCenter(out offsetPositionDimensionSpace, out offsetPositionDrawingSpace))
            {
                relocationMatrix = Matrix.CreateTranslation(offsetPositionDrawingSpace);
            }

            ITrimmedCurve[] axisCurves;
            // Both curves are cast with as, so a curve that is not an
            // IDerivedProjectedTrimmedCurve reaches the helper as null.
            ILinearDimensionGeometry refGeometry = DimensionCreationHelper.CreatePlanarMainLinearDimensionGeometry(
                baseLineReference.DimensionSpaceDerivedCurve as IDerivedProjectedTrimmedCurve,
                offsetReference.DimensionSpaceDerivedCurve as IDerivedProjectedTrimmedCurve,
                localBaseOffsetMatrix,
                relocationMatrix * localDimensionOffsetMatrix,
                baseLineReference.View,
                offsetReference.View,
                false,
                false,
                plane,
                null,
                null,
                rootModel.Context,
                MajorReleaseVersions.V19_0,
                true,
                false,
                false,
                out axisCurves);
            if (refGeometry == null || !refGeometry.IsValid)
            {
                return false;
            }
            // Passing baseDimension ties the new ordinate to the existing base rather than
            // creating a new base.
            CreateOrdinateDimensionPair(
                presentationParent,
                baseLineReference,
                offsetReference,
                refGeometry,
                optionalPosition,
                baseDimension,
                out offsetPresentation);
            return true;
        }

        /// <summary>
        /// Convenience overload for callers that do not need to know whether an annotation frame
        /// was created.
        /// </summary>
        public static IFramedEvaluation DemandDimensionParent(DerivedGeometryPickResult pickResult, IFramedEvaluation presentationParent)
        {
            bool wasCreated;
            return DemandDimensionParent(pickResult, presentationParent, out wasCreated);
        }

        /// <summary>
        /// Chooses where a new dimension lives. A datum parent is returned unchanged. A sheet with
        /// a picked view yields that view's annotation frame, creating it if needed and reporting
        /// this through wasCreated. A sheet without a view yields the sheet itself, provided the
        /// picked evaluation belongs to it. A null parent yields null, and any other combination
        /// throws.
        /// </summary>
        public static IFramedEvaluation DemandDimensionParent(DerivedGeometryPickResult pickResult, IFramedEvaluation presentationParent, out bool wasCreated)
        {
            wasCreated = false;
            if (presentationParent == null)
            {
                return null;
            }

            IDatum parentDatum = presentationParent as IDatum;
            IDrawingSheet parentSheet = presentationParent as IDrawingSheet;
            if (parentDatum != null)
            {
                return parentDatum;
            }
            else if (parentSheet != null && pickResult.View != null)
            {
                // The explicit cast requires the picked view to be an IDrawingView; the frame is
                // demanded under the sheet's parent.
                return AnnotationFrameHelper.DemandAnnotationFrame(parentSheet.Parent, (IDrawingView)pickResult.View, out wasCreated);
            }
            else if (parentSheet != null && pickResult.View == null)
            {
                if (pickResult.DimensionSpaceEval != null &&
                    pickResult.DimensionSpaceEval.GetParentOrSelf<IDrawingSheet>() == parentSheet)
                {
                    return parentSheet;
                }

                // Reached when the item has no view and either lacks a dimension-space evaluation
                // or sits on a different sheet.
                throw Error.UnexpectedCaseException("selected item is not a member of the current sheet");
            }

            throw Error.UnexpectedCaseException("unknown dimension creation environment");
        }

        /// <summary>
        /// Convenience overload that discards the wasCreated flag.
        /// </summary>
        public static bool TryGetConvertedPickResult(
            DerivedGeometryPickResult input,
            IFramedEvaluation presentationParent,
            RemapDerivedGeometry remapDelegate,
            out DerivedGeometryPickResult output)
        {
            bool wasCreated;
            return TryGetConvertedPickResult(input, presentationParent, remapDelegate, out output, out wasCreated);
        }

        /// <summary>
        /// Remaps the input's dimension-space curve into the parent from DemandDimensionParent
        /// using the supplied delegate. The new pick result keeps the input's presentation, root
        /// model, evaluation, presentation evaluation and view. It takes its context from the
        /// demanded parent and records the pre-remap curve as Original. Returns false when the
        /// delegate or parent is missing, or when the remap is not bounded geometry.
        /// </summary>
        public static bool TryGetConvertedPickResult(
            DerivedGeometryPickResult input,
            IFramedEvaluation presentationParent,
            RemapDerivedGeometry remapDelegate,
            out DerivedGeometryPickResult output,
            out bool wasCreated)
        {
            output = default(DerivedGeometryPickResult);
            wasCreated = false;
            if (remapDelegate == null || presentationParent == null)
            {
                return false;
            }
            // DemandDimensionParent can throw for unsupported environments; the exception is not
            // caught here. wasCreated reflects the demand even if the method later returns false.
            IFramedEvaluation dimensionParent = DemandDimensionParent(input, presentationParent, out wasCreated);
            if (dimensionParent == null)
            {
                return false;
            }
            // A remap result that is not IDerivedBoundedGeometry is treated as a failure, just
            // like a null result.
            IDerivedBoundedGeometry result = remapDelegate(dimensionParent, input.DimensionSpaceDerivedCurve) as IDerivedBoundedGeometry;
            if (result == null)
            {
                return false;
            }
            output = new DerivedGeometryPickResult(
                input.Presentation,
                result,
                input.DimensionSpaceRootModel,
                input.DimensionSpaceEval,
                dimensionParent.Context,
                input.PresentationSpaceEval,
                input.View);
            output.Original = input.DimensionSpaceDerivedCurve;
            return true;
        }

        /// <summary>
        /// The dimension parent is demanded from itemB when flip is set and from itemA otherwise.
        /// Creation is then delegated, and the resulting dimension's references are checked by
        /// TryAssertEnsureReferencesAreCorrect.
        /// </summary>
        public static void CreatePlanarAngularDimension(
            IFramedEvaluation presentationParent,
            DerivedGeometryPickResult itemA,
            DerivedGeometryPickResult itemB,
            Point3D? textPos,
            Boolean bitOne,
            Boolean bitTwo,
            Boolean flip,
            Double? hitRadius,
            out IAngularDimension dim,
            out IDimensionPresentation dimPresentation)
        {
            IFramedEvaluation parent = DemandDimensionParent(flip ? itemB : itemA, presentationParent);
            DimensionCreationHelper.CreatePlanarAngularDimension(
                presentationParent,
                itemA,
                itemB,
                textPos,
                bitOne,
                bitTwo,
                hitRadius,
                parent,
                out dim,
                out dimPresentation);
            TryAssertEnsureReferencesAreCorrect(dim);
        }

        /// <summary>
        /// Converts the displayed evaluation into dimension space and gathers the derived
        /// geometries of its model-space database references. It then converts them all for the
        /// presentation parent. When dimension-space conversion fails, it returns the shared empty
        /// collection rather than null.
        /// </summary>
        internal static ICollection<DerivedGeometryPickResult> GetDerivedGeometriesForDatabaseReferences(
            IFramedEvaluation presentationParent,
            Point3D cursorPosition,
            IEvaluation displayEval,
            IEvaluation displayRootModel,
            IPlane plane)
        {
            IEvaluation dimensionSpaceEval;
            IEvaluation dimensionSpaceRootModel;
            Matrix matrix;
            IDrawingView dimView;
            if (!DrawingViewHelper.TryConvertToDimensionSpace(
                    displayEval,
                    displayRootModel,
                    out dimensionSpaceEval,
                    out dimensionSpaceRootModel,
                    out matrix,
                    out dimView))
            {
                return EmptyCollection<DerivedGeometryPickResult>.Default;
            }
            ICollection<DerivedGeometryPickResult> pickResults =
                DimensionCreationHelper.GetDerivedGeometriesForModelSpaceDatabaseReferences(
                    displayEval,
                    plane,
                    dimensionSpaceEval,
                    dimensionSpaceRootModel,
                    dimView,
                    matrix,
                    true);
            return ConvertAllDerivedGeometries(
                pickResults,
                presentationParent,
                displayEval,
                displayRootModel,
                plane,
                cursorPosition);
        }

        /// <summary>
        /// Substitutes a center line's paper-space reference geometry for a datum axis or center
        /// line. A datum axis on a face inside a drawing view is resolved through the sheet's
        /// center line table to that face's first center line. Any other input, or a center line
        /// that is invalid or has no paper-space geometry, is returned unchanged; null input
        /// returns null.
        /// </summary>
        private static IEvaluation TryReplaceCenterLineReference(IEvaluation input)
        {
            if (input == null)
            {
                return null;
            }
            ICenterLine centerLine = null;
            if (input is IDatumAxis)
            {
                IDatumAxis axis = input as IDatumAxis;
                IDrawingView drawingView = DrawingViewHelper.TryGetView(input);
                if (drawingView != null && axis.Evaluation is INominalFace)
                {
                    // Only the first center line registered for the face is considered.
                    centerLine = drawingView.Parent.CenterLinesTable.GetFirstFaceCenterLine(axis.Evaluation as INominalFace);
                }
            }
            else if (input is ICenterLine)
            {
                centerLine = input as ICenterLine;
            }

            if (centerLine != null && centerLine.IsValid && centerLine.PaperSpaceReferenceGeometry != null)
            {
                return centerLine.PaperSpaceReferenceGeometry;
            }

            return input;
        }

        /// <summary>
        /// Maps a virtual sharp extension handle to the evaluation its side line was derived from,
        /// as seen through the handle's view when it has one. Returns false for null input,
        /// non-handles, invalid or deleted handles, and handles whose derived geometry is missing
        /// or not a projected trimmed curve.
        /// </summary>
        public static bool TryReplaceVirtualSharpSideLineReference(IEvaluation input, out IEvaluation output)
        {
            output = null;
            if (input == null)
            {
                return false;
            }

            IVirtualSharpExtensionHandle handle = input as IVirtualSharpExtensionHandle;

            if (handle == null)
            {
                return false;
            }

            else if (!handle.IsValid || handle.IsDeleted)
            {
                return false;
            }

            else if (handle.DerivedGeometry == null)
            {
                return false;
            }

            IDerivedProjectedTrimmedCurve trimmedCurve = handle.DerivedGeometry as IDerivedProjectedTrimmedCurve;

            if (trimmedCurve == null)
            {
                return false;
            }

            // The curve is inverse-remapped relative to the parent of the virtual sharp, so
            // determinants come from the source-relative curve. If no inverse exists, the handle's
            // own curve is used.
            IDerivedProjectedTrimmedCurve pc = InvertRemapDerivedGeometry(handle.Parent.VirtualSharp.Parent, trimmedCurve) as IDerivedProjectedTrimmedCurve;
            if (pc != null)
            {
                trimmedCurve = pc;
            }

            // Determinants are resolved in the handle parent's context, and only the first one is
            // used.
            ICollection<IEvaluation> determinants = trimmedCurve.Determinants(handle.Parent.Context);
            if (determinants == null || determinants.Count == 0)
            {
                return false;
            }

            output = determinants.GetFirstMember();
            if (handle.View != null)
            {
                // The determinant is replaced by its occurrence within the handle's view, so the
                // output refers to the instance shown there.
                output = handle.View.GetOccurrence<IEvaluation>(output);
            }

            // False when the view yields no occurrence, even though a determinant was found;
            // output is then null.
            return output != null;
        }
    }
}
