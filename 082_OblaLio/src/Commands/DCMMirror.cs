/*
 * Builds mirror constraints between sketch curves and points that reflect onto each other across
 * the mirror lines held in the SketchMirror selection bucket of an interaction context.
 * IdentifyMirrorPairs is the hub: for each line-shaped mirror entry that yields a usable
 * transform, it finds the curve each source curve maps onto and groups these source-to-image pairs
 * by mirror line. DefineMirror and DefineMirrorConstraints turn the pairs into Mirror constraint
 * creation data for each curve and its matching end points, queue it on one
 * ConstraintPropagationHandler and commit it with a single DefineConstraints call. The other
 * helpers map single curves, points, selections and existing constraints onto their mirror images
 * through transforms from SketchMirrorHelper. Most lookups give up as soon as any entry in the
 * mirror bucket fails IsDCubed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Sketch;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Collections;
using OblaLio.DCMSketch;

namespace OblaLio.Commands
{
    /// <summary>
    /// Holds no state; every member is static and works only on the arguments and the contexts
    /// passed in.
    /// </summary>
    public static class DCMMirror
    {
        /// <summary>
        /// Pairs the newly created curves with their mirror images first, so an empty result stops
        /// the call before the command type is checked at all.
        /// </summary>
        public static void DefineMirror(IRootContext context, IDatum datum, SketchCommandType commandType, ICollection<ISketchCurve> createdOnlyCurves)
        {
            IDictionary<IHasCurveProxy, IDictionary<ISketchCurve, ISketchCurve>> mirroredPairs;
            DCMMirror.IdentifyMirrorPairs(createdOnlyCurves, context, out mirroredPairs);
            if(CollectionHelper.IsEmpty(mirroredPairs))
            {
                return;
            }
            // Only these eleven command types go on to create constraints; any other command type
            // leaves the pairs found above unused.
            switch(commandType)
            {
            case SketchCommandType.BoxPoints:
            case SketchCommandType.BoxCenter:
            case SketchCommandType.BoxHeight:
            case SketchCommandType.Arc:
            case SketchCommandType.ArcEndPoints:
            case SketchCommandType.ArcTwoPoints:
            case SketchCommandType.Circle:
            case SketchCommandType.Ellipse:
            case SketchCommandType.ThreePointCircle:
            case SketchCommandType.Fillet:
            case SketchCommandType.Offset:
                DefineMirrorConstraints(context, datum, mirroredPairs);
                break;
            }
        }

        /// <summary>
        /// For every mirror line and every source-to-image pair it queues one Mirror constraint
        /// between the two curves and one more for each source end point whose reflection lands on
        /// a point of the image curve. Nothing is committed until DefineConstraints runs once after
        /// both loops.
        /// </summary>
        public static void DefineMirrorConstraints(IRootContext context, IDatum datum, IDictionary<IHasCurveProxy, IDictionary<ISketchCurve, ISketchCurve>> mirroredPairs)
        {
            // The sketching plane is needed later, when GetMirrorPoint asks SketchMirrorHelper for
            // the reflection transform.
            if (context == null || context.SketchingPlane == null || CollectionHelper.IsEmpty(mirroredPairs))
            {
                return;
            }
            // A new handler is made per call, so constraints queued here are committed only by
            // this call's DefineConstraints.
            ConstraintPropagationHandler constraintPropagationHandler = new ConstraintPropagationHandler(context, datum);
            foreach (KeyValuePair<IHasCurveProxy, IDictionary<ISketchCurve, ISketchCurve>> ssPair in mirroredPairs)
            {
                IHasCurveProxy mirrorLine = ssPair.Key;
                foreach (KeyValuePair<ISketchCurve, ISketchCurve> pair in ssPair.Value)
                {
                    ISketchCurve sourceCurve = pair.Key;
                    ISketchCurve mirroredCurve = pair.Value;
                    // A curve paired with itself gets no constraint; IdentifyMirrorPairs never
                    // stores such pairs, but this method also accepts dictionaries built
                    // elsewhere.
                    if (!sourceCurve.Equals(mirroredCurve))
                    {
                        // Selection layout: the source is the created selection and the combined
                        // list is [image, mirror line]; the end-point constraints below use the
                        // same layout.
                        SketchSelection createSelection = SketchSelection.Create(datum, sourceCurve);
                        IList<SketchSelection> combinedList = new List<SketchSelection>()
                        {
                            SketchSelection.Create(datum, mirroredCurve), SketchSelection.Create(datum, mirrorLine)
                        };
                        DCMConstraintCreationData creationData1 = DCMConstraintCreationData.CreateConstraintCreationData(createSelection, combinedList, ConstraintType.Mirror, (Matrix)null, true, false);
                        constraintPropagationHandler.AddConstraintCreationData(creationData1);
                        // Each end point is reflected and looked up on the image curve; if the
                        // transform reflects across the y axis, an end at (2, 1, 0) is looked up
                        // at (-2, 1, 0), and a null lookup means no end point lies there and no
                        // point constraint is added.
                        foreach (ICurvePoint curvePoint in sourceCurve.GetEndPoints())
                        {
                            Point3D mirrorPoint = DCMMirror.GetMirrorPoint(context, mirrorLine, curvePoint.Point);
                            ICurvePoint mirroredCurvePoint = mirroredCurve.GetCurvePoint(mirrorPoint);
                            if (mirroredCurvePoint != null)
                            {
                                SketchSelection createSSelection = SketchSelection.Create(datum, curvePoint);
                                combinedList = new List<SketchSelection>()
                                {
                                    SketchSelection.Create(datum, mirroredCurvePoint), SketchSelection.Create(datum, mirrorLine)
                                };
                                DCMConstraintCreationData creationData2 = DCMConstraintCreationData.CreateConstraintCreationData(createSSelection, combinedList, ConstraintType.Mirror, (Matrix)null, true, false);
                                constraintPropagationHandler.AddConstraintCreationData(creationData2);
                            }
                        }
                    }
                }
            }
            // Commits everything queued above in one step.
            constraintPropagationHandler.DefineConstraints();
        }

        /// <summary>
        /// Builds the same end-point Mirror data as the inner loop of DefineMirrorConstraints, but
        /// for a single curve pair, and returns it without queuing or committing anything.
        /// </summary>
        public static IList<DCMConstraintCreationData> GetMirroredEndsConstraintData(IRootContext context, IDatum datum, ISketchCurve mirrorLine, ISketchCurve sourceCurve, ISketchCurve mirroredSketchCurve)
        {
            IList<DCMConstraintCreationData> list = new List<DCMConstraintCreationData>();
            foreach (ICurvePoint curvePoint in sourceCurve.GetEndPoints())
            {
                Point3D mirrorPoint = DCMMirror.GetMirrorPoint(context, mirrorLine, curvePoint.Point);
                ICurvePoint mirroredCurvePoint = mirroredSketchCurve.GetCurvePoint(mirrorPoint);
                if (mirroredCurvePoint != null)
                {
                    SketchSelection ss = SketchSelection.Create(datum, curvePoint);
                    List<SketchSelection> combinedList = new List<SketchSelection>()
                    {
                        SketchSelection.Create(datum, mirroredCurvePoint), SketchSelection.Create(datum, mirrorLine)
                    };
                    DCMConstraintCreationData creationData = DCMConstraintCreationData.CreateConstraintCreationData(ss, (IList<SketchSelection>) combinedList, ConstraintType.Mirror, (Matrix) null, true, false);
                    // The existence check uses only the combined list [image point, mirror line]
                    // and the Mirror type, not the source point selection.
                    if(!DCMConstraintHelper.DoesConstraintExist(creationData.CombinedList, creationData.ConstraintType))
                    {
                        list.Add(creationData);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// The result is keyed by mirror line; each value maps a source curve to its distinct
        /// image. Within one mirror line a curve takes part in at most one pair, either as source
        /// or as image.
        /// </summary>
        public static void IdentifyMirrorPairs(ICollection<ISketchCurve> sourceCurves, IInteractionContext context, out IDictionary<IHasCurveProxy, IDictionary<ISketchCurve, ISketchCurve>> mirroredPairs)
        {
            // A fresh empty dictionary is assigned before any early return, so callers can always
            // test it for emptiness.
            mirroredPairs = (IDictionary<IHasCurveProxy, IDictionary<ISketchCurve, ISketchCurve>>) new Dictionary<IHasCurveProxy, IDictionary<ISketchCurve, ISketchCurve>>();
            if(CollectionHelper.IsEmpty(sourceCurves) || context == null || context.SketchingPlane == null)
            {
                return;
            }
            ICollection<IEvaluation> evaluationCollection;
            // A single bucket entry that fails IsDCubed aborts the whole lookup rather than just
            // skipping that entry.
            if (!context.BucketSelections.TryGetValue(SelectionBucket.SketchMirror, out evaluationCollection) || CollectionHelper.IsEmpty(evaluationCollection) || evaluationCollection.Any<IEvaluation>((Func<IEvaluation, bool>) (mirrorLine => !mirrorLine.IsDCubed())))
            {
                return;
            }
            foreach (IEvaluation eval in evaluationCollection)
            {
                IHasCurveProxy mirrorCurve = eval as IHasCurveProxy;
                if (mirrorCurve != null && mirrorCurve.IsDCubed())
                {
                    // Only entries whose trimmed proxy curve is a line act as mirror lines; other
                    // entries are passed over.
                    ILine mirrorLine = mirrorCurve.ProxyTrimmedCurve.GetCurve<ILine>();
                    if (mirrorLine != null)
                    {
                        // The transforms for this one line are copied into a list and the first
                        // entry is dropped; the next entry is used as the reflection, and a line
                        // that yields only one transform is skipped.
                        IList<Matrix> transforms = new List<Matrix>(SketchMirrorHelper.GetMirrorTransforms(new IEvaluation[1] { eval }, context.SketchingPlane));
                        transforms.RemoveAt(0);
                        if (!CollectionHelper.IsEmpty(transforms))
                        {
                            Matrix matrix = CollectionHelper.GetFirstMember(transforms);
                            IDictionary<ISketchCurve, ISketchCurve> dictionary = new Dictionary<ISketchCurve, ISketchCurve>();
                            // Tracks curves already matched for this mirror line. If A maps to B,
                            // then B is skipped when it comes up as a source later, so no reverse
                            // B to A pair is added.
                            ICollection<ISketchCurve> collection = new List<ISketchCurve>();
                            foreach (ISketchCurve key in (IEnumerable<ISketchCurve>) sourceCurves)
                            {
                                if (key != null && !collection.Contains(key))
                                {
                                    // FindTransformedCurve receives the whole mirror bucket and
                                    // this line's matrix; a null result means the curve has no
                                    // image and stays unmarked.
                                    ISketchCurve sketchCurve = SketchMirrorHelper.FindTransformedCurve(key, (IEnumerable<IEvaluation>)evaluationCollection, matrix);
                                    if (sketchCurve != null && !collection.Contains(sketchCurve))
                                    {
                                        collection.Add(key);
                                        collection.Add(sketchCurve);
                                        // A curve that maps onto itself is marked as used but not
                                        // stored, since a curve cannot mirror itself.
                                        if (!object.Equals((object)key, (object)sketchCurve))
                                        {
                                            dictionary[key] = sketchCurve;
                                        }
                                    }
                                }
                            }
                            // Mirror lines that produced no pairs get no entry, so an empty result
                            // means no pairs across all lines.
                            if (!CollectionHelper.IsEmpty<KeyValuePair<ISketchCurve, ISketchCurve>>((ICollection<KeyValuePair<ISketchCurve, ISketchCurve>>)dictionary))
                            {
                                mirroredPairs[mirrorCurve] = dictionary;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Flattens the pairs from all mirror lines into a multi-value dictionary, so a source
        /// curve can list one image per mirror line. Every input curve must pass IsDCubed,
        /// otherwise it returns false with an empty dictionary.
        /// </summary>
        public static bool GetMirroredPairs(ICollection<ISketchCurve> inputCurves, IInteractionContext context, out IMultiValueDictionary<ISketchCurve, ISketchCurve> mirroredPairs)
        {
            mirroredPairs = (IMultiValueDictionary<ISketchCurve, ISketchCurve>)new MultiValueDictionary<ISketchCurve, ISketchCurve>();
            if (context == null || CollectionHelper.IsEmpty(inputCurves) || inputCurves.Any<ISketchCurve>((Func<ISketchCurve, bool>)(curve => !curve.IsDCubed())))
            {
                return false;
            }
            IDictionary<IHasCurveProxy, IDictionary<ISketchCurve, ISketchCurve>> mirroredPairs1;
            DCMMirror.IdentifyMirrorPairs(inputCurves, context, out mirroredPairs1);
            foreach (KeyValuePair<IHasCurveProxy, IDictionary<ISketchCurve, ISketchCurve>> ssPair in (IEnumerable<KeyValuePair<IHasCurveProxy, IDictionary<ISketchCurve, ISketchCurve>>>)mirroredPairs1)
            {
                foreach(KeyValuePair<ISketchCurve, ISketchCurve> singlePair in ssPair.Value)
                {
                    mirroredPairs.Add(singlePair.Key, singlePair.Value);
                }
            }
            // True when at least one source curve received an image.
            return mirroredPairs.KeyCount != 0;
        }

        /// <summary>
        /// For each end point that has a parent curve, reflects its position across every mirror
        /// line and tests every reflected position against every mirrored curve of the parent. Each
        /// hit is recorded, so one end point can collect several mirrored points.
        /// </summary>
        public static bool GetMirroredEnds(ICollection<ICurvePoint> inputEnds, IRootContext rootContext, out IMultiValueDictionary<ICurvePoint, ICurvePoint> mirroredEnds)
        {
            mirroredEnds = (IMultiValueDictionary<ICurvePoint, ICurvePoint>)new MultiValueDictionary<ICurvePoint, ICurvePoint>();
            foreach (ICurvePoint curvePoint in (IEnumerable<ICurvePoint>)inputEnds)
            {
                ISketchCurve parent = curvePoint.Parent;
                if (parent != null)
                {
                    // Both sequences are lazy iterators; mirroredCurves is enumerated again for
                    // every point, which reruns its transform lookup each time.
                    IEnumerable<Point3D> mirroredPonts = DCMMirror.GetMirroredPonts(rootContext, curvePoint);
                    IEnumerable<ISketchCurve> mirroredCurves = DCMMirror.GetMirroredCurves(rootContext, parent);
                    foreach (Point3D point in mirroredPonts)
                    {
                        foreach (ISketchCurve sketchCurve in mirroredCurves)
                        {
                            ICurvePoint mirroredCurvePoint = sketchCurve.GetCurvePoint(point);
                            if (mirroredCurvePoint != null)
                            {
                                mirroredEnds.Add(curvePoint, mirroredCurvePoint);
                            }
                        }
                    }
                }
            }
            return mirroredEnds.KeyCount > 0;
        }

        /// <summary>
        /// Lazily yields every curve named in every matrix-and-curves pair that SketchMirrorHelper
        /// returns for this curve and the whole mirror bucket, without removing duplicates. Face
        /// curves yield nothing, and so does a context whose bucket is missing, empty or has an
        /// entry failing IsDCubed.
        /// </summary>
        public static IEnumerable<ISketchCurve> GetMirroredCurves(IRootContext rootContext, ISketchCurve curve)
        {
            if (!curve.IsFaceCurve())
            {
                // The interaction context is resolved for this curve through NativeContextHelper
                // instead of using the root context directly.
                IInteractionContext context = NativeContextHelper.GetContext<IInteractionContext>((IInteractionContext)rootContext, (IEvaluation)curve);
                ICollection<IEvaluation> evaluationCollection;
                if (context.BucketSelections.TryGetValue(SelectionBucket.SketchMirror, out evaluationCollection) && !CollectionHelper.IsEmpty(evaluationCollection))
                {
                    if (evaluationCollection.Any<IEvaluation>((Func<IEvaluation, bool>)(mirrorLine => !mirrorLine.IsDCubed())))
                    {
                        yield break;
                    }
                    IList<Pair<Matrix, ICollection<ISketchCurve>>> transforms;
                    SketchMirrorHelper.GetMirrorTransforms(curve, (IEnumerable<IEvaluation>)evaluationCollection, context.SketchingPlane, (Matrix)null, out transforms);
                    foreach (Pair<Matrix, ICollection<ISketchCurve>> pair in (IEnumerable<Pair<Matrix, ICollection<ISketchCurve>>>)transforms)
                    {
                        foreach (ISketchCurve sketchCurve in (IEnumerable<ISketchCurve>)pair.Second)
                        {
                            yield return sketchCurve;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lazily yields one reflected position of the point per sketch-curve entry in the mirror
        /// bucket that yields more than one transform, in bucket order. Entries that are not sketch
        /// curves are skipped.
        /// </summary>
        public static IEnumerable<Point3D> GetMirroredPonts(IRootContext rootContext, ICurvePoint sourcePoint)
        {
            IInteractionContext context = NativeContextHelper.GetContext<IInteractionContext>((IInteractionContext)rootContext, (IEvaluation)sourcePoint);
            ICollection<IEvaluation> evaluationCollection;
            if (context.BucketSelections.TryGetValue(SelectionBucket.SketchMirror, out evaluationCollection) && !CollectionHelper.IsEmpty(evaluationCollection))
            {
                if (evaluationCollection.Any<IEvaluation>((Func<IEvaluation, bool>)(mirrorLine => !mirrorLine.IsDCubed())))
                {
                    yield break;
                }
                foreach(IEvaluation evaluation in evaluationCollection)
                {
                    if(evaluation is ISketchCurve)
                    {
                        IList<Matrix> source = new List<Matrix>(SketchMirrorHelper.GetMirrorTransforms(new IEvaluation[1] { evaluation }, context.SketchingPlane));
                        source.RemoveAt(0);
                        if (!CollectionHelper.IsEmpty(source))
                        {
                            // The reflected position is the first transform left after dropping
                            // the leading one, applied to the point's location.
                            yield return CollectionHelper.GetFirstMember(source) * sourcePoint.Point;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the image of one curve across one mirror line, or null. A mirror line compared
        /// with itself returns itself before any context lookup, since a line mirrors onto itself.
        /// </summary>
        public static ISketchCurve GetMirroredCurve(IRootContext rootContext, ISketchCurve mirrorLine, IHasCurveProxy sketchEval)
        {
            if(mirrorLine == null)
            {
                return null;
            }
            if(mirrorLine.Equals(sketchEval))
            {
                return mirrorLine;
            }
            IInteractionContext context = NativeContextHelper.GetContext<IInteractionContext>((IInteractionContext)rootContext, sketchEval as ISketchCurve);
            if (context == null)
            {
                return null;
            }
            ICollection<IEvaluation> evaluationCollection;
            if (!context.BucketSelections.TryGetValue(SelectionBucket.SketchMirror, out evaluationCollection) || CollectionHelper.IsEmpty(evaluationCollection) || evaluationCollection.Any<IEvaluation>((Func<IEvaluation, bool>)(mirror => !mirror.IsDCubed())))
            {
                // An unusable bucket is swapped for an empty collection, so the Contains check
                // below fails and the method returns null; the mirror line must therefore belong
                // to a valid bucket.
                evaluationCollection = EmptyCollection<IEvaluation>.Default;
            }
            if(!evaluationCollection.Contains(mirrorLine))
            {
                return null;
            }
            IList<Pair<Matrix, ICollection<ISketchCurve>>> mirroredTransforms;
            // Only the given mirror line is passed, so the transforms describe this curve across
            // that one line.
            SketchMirrorHelper.GetMirrorTransforms(sketchEval as ISketchCurve , new List<IEvaluation>(){mirrorLine}, context.SketchingPlane, (Matrix)null, out mirroredTransforms);
            if(!CollectionHelper.IsEmpty(mirroredTransforms))
            {
                // Takes the last curve of the last matrix-and-curves pair; a pair whose curve list
                // is empty gives null through LastOrDefault.
                return CollectionHelper.GetLastMember(mirroredTransforms).Second.LastOrDefault();
            }
            return null;
        }

        /// <summary>
        /// Returns the transform after the leading one for a single mirror line, or Identity when
        /// there is none, which GetMirrorPoint reads as no reflection.
        /// </summary>
        private static Matrix GetMirrorLineTransform(IInteractionContext context, IHasCurveProxy mirror)
        {
            IList<Matrix> source = new List<Matrix>(SketchMirrorHelper.GetMirrorTransforms(new IEvaluation[1] { mirror }, context.SketchingPlane));
            source.RemoveAt(0);
            if (CollectionHelper.IsEmpty(source))
            {
                return Matrix.Identity;
            }
            return CollectionHelper.GetFirstMember(source);
        }

        /// <summary>
        /// Does not check IsDCubed or the bucket; any curve with a proxy can serve as the mirror
        /// line here.
        /// </summary>
        public static Point3D GetMirrorPoint(IInteractionContext context, IHasCurveProxy mirrorLine, Point3D sourcePoint)
        {
            Matrix matrix = DCMMirror.GetMirrorLineTransform(context, mirrorLine);
            // With an identity matrix the point comes back unchanged, so a missing transform gives
            // the source point.
            if (!matrix.IsIdentity)
            {
                return matrix * sourcePoint;
            }
            return sourcePoint;
        }

        /// <summary>
        /// Queues a mirrored copy of the source constraint for each mirror line, skipping copies
        /// that already exist with the same constraint type. It only queues; the caller must still
        /// call DefineConstraints on the handler.
        /// </summary>
        public static void MirrorTheConstraint(IRootContext rootContext, ConstraintPropagationHandler constraintPropagationHandler, DCMConstraintCreationData sourceConstraintData)
        {
            ICollection<DCMConstraintCreationData> dcmConstraintCreationDatas = DCMMirror.GetMirrorConstraintsData(rootContext, constraintPropagationHandler.Datum, sourceConstraintData);
            foreach (DCMConstraintCreationData creationData in (IEnumerable<DCMConstraintCreationData>)dcmConstraintCreationDatas)
            {
                if (!DCMConstraintHelper.DoesConstraintExist(creationData.CombinedList, sourceConstraintData.ConstraintType))
                {
                    constraintPropagationHandler.AddConstraintCreationData(creationData);
                }
            }
        }

        /// <summary>
        /// Maps every selection of the source constraint across each mirror line. The mapping is
        /// all-or-nothing per line: if any selection has no image, that line yields no constraint.
        /// This reads the root context's bucket directly.
        /// </summary>
        public static ICollection<DCMConstraintCreationData> GetMirrorConstraintsData(IRootContext rootContext, IDatum datum, DCMConstraintCreationData sourceConstraintData)
        {
            ICollection<IEvaluation> evaluationCollection;
            if (!rootContext.BucketSelections.TryGetValue(SelectionBucket.SketchMirror, out evaluationCollection) || CollectionHelper.IsEmpty(evaluationCollection) || evaluationCollection.Any<IEvaluation>((Func<IEvaluation, bool>)(mirrorLine => !mirrorLine.IsDCubed())))
            {
                return EmptyCollection<DCMConstraintCreationData>.Default;
            }
            IList<SketchSelection> combinedList1 = sourceConstraintData.CombinedList;
            List<DCMConstraintCreationData> list = new List<DCMConstraintCreationData>();
            foreach (IEvaluation mirrorLine in (IEnumerable<IEvaluation>)evaluationCollection)
            {
                // Null images are filtered out here, so a failed mapping shows up only as a
                // shorter list in the count check below.
                List<SketchSelection> combinedList2 = combinedList1.Select<SketchSelection, SketchSelection>((Func<SketchSelection, SketchSelection>)(filletSelection => GetMirrorSelection(rootContext, datum, mirrorLine as ISketchCurve, filletSelection))).Where<SketchSelection>((Func<SketchSelection, bool>)(mirroredSelection => mirroredSelection != (SketchSelection)null)).ToList<SketchSelection>();
                if (combinedList2.Count.Equals(combinedList1.Count))
                {
                    // The first image becomes the created selection and the rest the combined
                    // list; three selections [p, q, L] mapped to [p', q', L'] give created p' and
                    // combined [q', L'].
                    SketchSelection filletSelection = CollectionHelper.GetFirstMember(combinedList2);
                    combinedList2.RemoveAt(0);
                    DCMConstraintCreationData creationData = DCMConstraintCreationData.CreateConstraintCreationData(filletSelection, (IList<SketchSelection>) combinedList2, sourceConstraintData.ConstraintType, (Matrix) null, true, false);
                    // A result equal to the source data by Equals is dropped.
                    if (creationData != null && !object.Equals((object)creationData, (object)sourceConstraintData))
                    {
                        list.Add(creationData);
                    }
                }
            }
            return (ICollection<DCMConstraintCreationData>)list;
        }

        /// <summary>
        /// Maps one selection onto its mirror image. Null input, datum lines and datum points give
        /// null, which makes GetMirrorConstraintsData skip the whole mirror line; only curve and
        /// segment-point selections can be mapped.
        /// </summary>
        private static SketchSelection GetMirrorSelection(IRootContext rootContext, IDatum datum, ISketchCurve mirrorLine, SketchSelection sourceSketchSelection)
        {
            if (sourceSketchSelection == (SketchSelection)null || (object)sourceSketchSelection.Evaluation is IDatumLine || (object)sourceSketchSelection.Evaluation is IDatumPoint)
            {
                return null;
            }
            ISketchCurve eval1 = (object)sourceSketchSelection.Evaluation as ISketchCurve;
            if (eval1 != null)
            {
                ISketchCurve mirroredCurve = DCMMirror.GetMirroredCurve(rootContext, mirrorLine, eval1);
                // The selection point is optional; it is reflected only when present and stays
                // empty otherwise.
                Point3D? mirroredSelectionPoint = new Point3D?();
                Point3D? selectionPoint = sourceSketchSelection.SelectionPoint;
                if (selectionPoint.HasValue)
                {
                    mirroredSelectionPoint = new Point3D?(DCMMirror.GetMirrorPoint(rootContext, mirrorLine, selectionPoint.Value));
                }
                if (mirroredCurve != null)
                {
                    return SketchSelection.Create(datum, (IEvaluation)mirroredCurve, mirroredSelectionPoint);
                }
                return null;
            }
            ISegmentPoint eval2 = (object)sourceSketchSelection.Evaluation as ISegmentPoint;
            if (eval2 != null)
            {
                // For a segment point, the image is found by mirroring the curve it sits on
                // (CurveEval), reflecting the point's position, and looking up the curve point at
                // that position on the mirrored curve.
                eval1 = (object)sourceSketchSelection.CurveEval as ISketchCurve;
                ISketchCurve mirroredCurve = DCMMirror.GetMirroredCurve(rootContext, mirrorLine, eval1);
                Point3D point3D = DCMMirror.GetMirrorPoint(rootContext, mirrorLine, eval2.Point);
                ICurvePoint curvePoint;
                if (mirroredCurve == null)
                {
                    curvePoint = (ICurvePoint)null;
                }
                else
                {
                    curvePoint = mirroredCurve.GetCurvePoint(point3D);
                }
                ICurvePoint mirroredPoint = curvePoint;
                if (mirroredPoint != null)
                {
                    // Point selections are created without a selection point.
                    return SketchSelection.Create(datum, (IEvaluation)mirroredPoint, new Point3D?());
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Finds existing constraints that mirror the given one; it creates nothing. Mirrored data
        /// is built from the constraint's dimension selections, with its parent cast to IDatum as
        /// the datum, and each result is matched against existing constraints of the same type.
        /// </summary>
        public static ICollection<ISketchConstraintProxy> GetMirrorConstraints(IRootContext rootContext, ISketchConstraintProxy sourceConstraint)
        {
            if(sourceConstraint == null)
            {
                return EmptyCollection<ISketchConstraintProxy>.Default;
            }
            ICollection<DCMConstraintCreationData> mirroredConstraintsData = DCMMirror.GetMirrorConstraintsData(rootContext, sourceConstraint.Parent as IDatum, DCMConstraintCreationData.Create(sourceConstraint.DimensionSelections, sourceConstraint.ConstraintType, (Matrix)null, true, false));
            List<ISketchConstraintProxy> constraintList = new List<ISketchConstraintProxy>();
            foreach(DCMConstraintCreationData constraintData in mirroredConstraintsData)
            {
                IDCMConstraint newConstraint = DCMConstraintHelper.GetConstraint(constraintData.CombinedList, constraintData.ConstraintType);
                // Only matches that exist and have an owner add that owner's constraint proxy to
                // the result.
                if (newConstraint?.Owner != null)
                {
                    constraintList.Add(newConstraint.Owner.GetConstraintProxy as ISketchConstraintProxy);
                }
            }
            return constraintList;
        }

        /// <summary>
        /// Expects exactly three selections: a curve point, a point on a second curve, and the
        /// mirror curve. It reflects the first point across the third selection's curve and accepts
        /// only when the second curve has a curve point there that equals the second selection's
        /// evaluation.
        /// </summary>
        public static bool ValidateSymmetricConstraintBetweenCurvePoints(IRootContext context, ISketchConstraintProxy symmetricConstraint)
        {
            IList<SketchSelection> dimensionSelections = symmetricConstraint.DimensionSelections;
            if (dimensionSelections.Count != 3)
            {
                return false;
            }
            ICurvePoint eval1 = dimensionSelections[0].CurvePoint as ICurvePoint;
            if (eval1 == null)
            {
                return false;
            }
            if (dimensionSelections[1].CurvePoint == null)
            {
                return false;
            }
            ISketchCurve eval2 = dimensionSelections[1].CurveEval as ISketchCurve;
            if (eval2 == null)
            {
                return false;
            }
            ISketchCurve eval3 = dimensionSelections[2].CurveEval as ISketchCurve;
            Point3D point = eval1.Point;
            Point3D mirrorPoint = DCMMirror.GetMirrorPoint(context, eval3, eval1.Point);
            ICurvePoint curvePoint = eval2.GetCurvePoint(mirrorPoint);
            // The comparison is made against the second selection's Evaluation, not against its
            // CurvePoint.
            if (curvePoint == null || !dimensionSelections[1].Evaluation.Equals(curvePoint))
                return false;
            // The first point's reflection matches the second point, so the pair is symmetric.
            return true;
        }
    }
}
