#nullable disable
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Sketch
{
    public static class SketchMirrorHelper
    {
        // SOL-40790 : Don't allow mirroring unless all of the planes/lines intersect each other correctly
        public static bool PlanesIntersect(IEnumerable<IPlane> planes)
        {
            IPlane firstPlane = null;
            ILine intersection = null;

            foreach (IPlane plane in planes)
            {
                if (firstPlane == null) firstPlane = plane;
                else if (intersection == null)
                {
                    intersection = plane.Intersect(firstPlane);
                    // Parallel planes that are not coincident have no intersection and cannot act
                    // together as mirrors. Coincident planes also have no intersection line, so
                    // intersection stays null and the next plane is tried against the first again.
                    if (intersection == null && !Plane.Coincident(firstPlane, plane))
                        return false;
                }
                else if (!plane.ContainsPoint(intersection.Origin) || !plane.DirZ.IsPerpendicularTo(intersection.Direction))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Determines whether the selected objects can be used as a mirror, and if so whether they
        /// match the designated mirrors
        /// </summary>
        /// <param name="selectedCurves">the selected curves</param>
        /// <param name="mirrors">current mirrors</param>
        /// <param name="sketchingPlane">the sketching plane; used for case where one mirror is line and 
        /// others are either planes or lines perpendicular to the sketching plane</param>
        /// <param name="canBeMirror">if false, the selected curves cannot be used as a mirror</param>
        /// <param name="isSelectedAsMirror">if false, the curves can be a mirror, but are different from the set
        /// of curves designated as mirrors</param>
        public static void CheckMirrorObject(IEnumerable<IEvaluation> selectedCurves, IEnumerable<IEvaluation> mirrors, IPlane sketchingPlane, out bool canBeMirror, out bool isSelectedAsMirror)
        {
            // A null value means no non-null selected curve has been seen yet. It turns into false
            // only when some selected curves are in the mirror set and others are not.
            bool? select = null;
            canBeMirror = true;
            List<IPlane> plane = new List<IPlane>();

            // Planes from the current mirrors and from the selection are collected together, so
            // that the selection must be compatible with the existing mirrors as well as with
            // itself.
            foreach (IEvaluation mirror in mirrors)
            {
                IPlane currentMirror = GetMirrorPlaneFromObject(mirror, sketchingPlane);
                if (currentMirror != null)
                    plane.Add(currentMirror);
            }

            foreach (IEvaluation select_curve in selectedCurves)
            {
                if (select_curve != null)
                {
                    IPlane eval_plane = GetMirrorPlaneFromObject(select_curve, sketchingPlane);
                    // A single selected object that yields no plane makes the whole selection
                    // unusable as a mirror.
                    if (eval_plane == null)
                    {
                        canBeMirror = false;
                        isSelectedAsMirror = false;
                        return;
                    }

                    if (select == null)
                    {
                        select = mirrors.Contains(select_curve);
                    }
                    else if (mirrors.Contains(select_curve) != select)
                    {
                        select = false;
                    }
                    plane.Add(eval_plane);
                }
            }

            if(!PlanesIntersect(plane))
            {
                canBeMirror = false;
                isSelectedAsMirror = false;
                return;
            }

            // If there was no selection, or every selected curve was null, the result is reported
            // as "not selected".
            if (select == null)
                select = false;
            isSelectedAsMirror = select.Value;
        }

        /// <summary>
        /// This type ranks overlapping candidate curves. A lower CompareTo result is the better
        /// candidate. The order is by Priority (1 best, 99 worst), then by master id, then by
        /// longer total overlap span.
        /// </summary>
        private struct MirrorCandidate : IComparable<MirrorCandidate>
        {
            public ISketchCurve candidate;
            private Interval interval1;
            private Interval interval2;
            private ObjectId id;

            public MirrorCandidate(ISketchCurve candidate, Interval interval1, Interval interval2)
            {
                this.candidate = candidate;
                this.interval1 = interval1;
                this.interval2 = interval2;

                ISketchCurve master = (ISketchCurve)candidate.GetMaster();
                // An implicit master has no usable id, so ObjectId.Empty is stored. Priority uses
                // that value to rank the candidate at 3.
                if (master.IsImplicit)
                    id = ObjectId.Empty;
                else
                    id = master.Id;
            }

            private int Priority
            {
                get
                {
                    if (IsEmpty)
                        return 99; // overlap is empty, lower priority than a signal match
                    // rank base on containing same constrained object, overlaping ends
                    // empty id means this is an implicit proxy without an id, lower priority, only a signal match
                    if (id == ObjectId.Empty)
                        return 3;
                    if (IsOverlapOnlyAtEnds)
                        return 2;  //end only overlap, medium priority
                    return 1;  // contains same constrained object, should have highest priority
                }
            }

            private bool IsEmpty
            {
                get { return interval1.IsEmpty && interval2.IsEmpty; }
            }

            private bool IsOverlapOnlyAtEnds
            {
                get
                {
                    if (IsEmpty)
                        return false;
                    // The spans are compared as angles against zero. A non-empty interval with a
                    // span of zero in either curve means the overlap is only a touching point at
                    // an end.
                    if (!interval1.IsEmpty && !Accuracy.EqualAngles(interval1.Span, 0))
                        return false;
                    if (!interval2.IsEmpty && !Accuracy.EqualAngles(interval2.Span, 0))
                        return false;
                    return true;
                }
            }

            private double Span
            {
                get
                {
                    double span = 0;
                    if (!interval1.IsEmpty)
                        span += interval1.Span;
                    if (!interval2.IsEmpty)
                        span += interval2.Span;
                    return span;
                }
            }

            public int CompareTo(MirrorCandidate other)
            {
                //sorting algorithm, used to pick the curve to create constraint with
                if (ReferenceEquals(candidate, other.candidate))
                    return 0; //this case shouldn't really happen at all now

                // Priority values are small constants from 1 to 99, so the subtraction cannot
                // overflow.
                int priorityComparison = Priority - other.Priority;
                if (priorityComparison != 0)
                    return priorityComparison;

                // if they're the same priority, the lower id (egde's mastser id first, otherwise toss up) one wins
                int idComparison = id.CompareTo(other.id);
                if (idComparison != 0)
                    return idComparison;

                int lengthComparison = Span.CompareTo(other.Span);
                if (lengthComparison != 0)
                    return -lengthComparison; //if its the same subject and no overlaps somehow, pick the longer span
                return 0;
            }
        }

        /// <summary>
        /// Determines if the curve transformed by the matrix corresponds to an existing curve
        /// </summary>
        /// <param name="curve">the original curve</param>
        /// <param name="mirrors">the curves that define the mirror lines</param>
        /// <param name="transform">the transform that transforms "curve" to a different curve</param>
        /// <returns>the curve that was transformed by "transform" or null if it does not exist</returns>
        public static ISketchCurve FindTransformedCurve(ISketchCurve curve, IEnumerable<IEvaluation> mirrors, Matrix transform)
        {
            List<IEvaluation> mirrorMasters = new List<IEvaluation>();
            foreach (IEvaluation mirror in mirrors)
            {
                mirrorMasters.Add((IEvaluation)mirror.GetMaster());
            }
            // A mirror curve is never mapped to another curve. It lies on the mirror itself, so
            // null is returned.
            if (mirrorMasters.Contains(curve.GetMaster()))
            {
                return null;
            }

            ICollection<ISketchCurve> allCurves = curve.Parent.GetChildren<ISketchCurve>();
            ITrimmedCurve transformedCurve = TrimmedCurve.Create(curve.TrimmedCurve, transform);
            GeometryComparison geomComp = transformedCurve.CompareGeometry(curve.TrimmedCurve);
            // For a curve that covers a full period, such as a closed circle, the start points are
            // not compared, because the transformed start can land anywhere on the same closed
            // curve.
            bool isPeriodicAndOnePeriod = false;
            if (curve.TrimmedCurve.Curve.Parameterization.IsPeriodic)
            {
                Interval myInterval = curve.TrimmedCurve.Interval;
                isPeriodicAndOnePeriod = Accuracy.EqualDoubles(myInterval.Span, curve.TrimmedCurve.Curve.Parameterization.Period);
            }
            // The curve maps onto itself when the transformed geometry matches the original and
            // its ends line up for that direction. A reversed match must start at the original end
            // point. In that case the curve itself is returned as its own mirror.
            if (geomComp == GeometryComparison.Forwards &&
                (isPeriodicAndOnePeriod || transformedCurve.StartPoint == curve.StartPoint) ||
                geomComp == GeometryComparison.Reversed && (isPeriodicAndOnePeriod || transformedCurve.StartPoint == curve.EndPoint))
            {
                return curve;
            }

            List<ITrimmedCurve> identicals = new List<ITrimmedCurve>();
            List<ISketchCurve> identicalSignals = new List<ISketchCurve>();
            MirrorCandidate? bestOverlap = null;
            foreach (ISketchCurve candidate in allCurves)
            {
                // The candidate skips the curve itself and the mirror curves. Generated and
                // non-generated curves are never paired with each other.
                if (!ReferenceEquals(candidate, curve) && !mirrorMasters.Contains(candidate.GetMaster()) &&
                    curve.IsGeneratedCurve == candidate.IsGeneratedCurve)
                {
                    //we have two curves that are identical except for one people just have the same subject constraint
                    if (curve.TrimmedCurve.CoincidentForms(candidate.TrimmedCurve))
                    {
                        // Candidates lying on the same form as the source curve are transformed
                        // and kept. They are used later to reject matches that would make the
                        // profile define itself.
                        identicals.Add(TrimmedCurve.Create(candidate.TrimmedCurve, transform));
                    }

                    //we have two curves that are overlaping, in case neither is the same as the transformed curve
                    if (TrimHelper.CurvesOverlap(transformedCurve, candidate.TrimmedCurve, out Interval interval1, out Interval interval2))
                    {
                        // An exact match, either the same ends in the same order or the ends
                        // reversed with the same midpoint, is returned at once ahead of any ranked
                        // overlap.
                        if (interval1 == transformedCurve.Interval && transformedCurve.StartPoint == candidate.TrimmedCurve.StartPoint && transformedCurve.EndPoint == candidate.TrimmedCurve.EndPoint ||
                            transformedCurve.StartPoint == candidate.TrimmedCurve.EndPoint && transformedCurve.EndPoint == candidate.TrimmedCurve.StartPoint && transformedCurve.MidPoint == candidate.TrimmedCurve.MidPoint)
                        {
                            return candidate;
                        }

                        // These candidates are full-length overlaps that start where the source
                        // does. They are kept apart and preferred over ranked overlaps unless an
                        // identical transformed curve already occupies them.
                        if (interval1 == transformedCurve.Interval && curve.StartPoint.Equals(candidate.StartPoint))
                        {
                            identicalSignals.Add(candidate);
                            continue;
                        }

                        MirrorCandidate mirror = new MirrorCandidate(candidate, interval1, interval2);
                        if (!bestOverlap.HasValue)
                            bestOverlap = mirror;
                        else if (mirror.CompareTo(bestOverlap.Value) < 0)
                            bestOverlap = mirror;
                    }
                }
            }

            //we can't return transformed version of existing curve that's an over lapping loop, because this results in a self defining profile
            foreach (ISketchCurve signal in identicalSignals)
            {
                bool alreadyDefined = false;
                foreach (ITrimmedCurve definedCurve in identicals)
                {
                    if (definedCurve.StartPoint == signal.TrimmedCurve.StartPoint && definedCurve.EndPoint == signal.TrimmedCurve.EndPoint ||
                        definedCurve.StartPoint == signal.TrimmedCurve.EndPoint && definedCurve.EndPoint == signal.TrimmedCurve.StartPoint)
                    {
                        alreadyDefined = true;
                        break;
                    }
                }

                if (!alreadyDefined)
                    return signal;
            }
            
            if (!bestOverlap.HasValue)
                return null;

            //SOL-112270 exception case for symmetric constraint of radius degenerate arc 
            ITrimmedCurve bestOverlapCurve = bestOverlap.Value.candidate.TrimmedCurve;
            // For a ranked overlap whose ends match a transformed identical curve, null is
            // returned in most cases. Only an arc whose midpoint differs from the candidate's
            // midpoint lets the candidate through.
            foreach (ITrimmedCurve identical in identicals)
            {
                if (identical.StartPoint == bestOverlapCurve.StartPoint && identical.EndPoint == bestOverlapCurve.EndPoint ||
                    identical.StartPoint == bestOverlapCurve.EndPoint && identical.EndPoint == bestOverlapCurve.StartPoint)
                {
                    if (TrimmedCurve.GetCurveType(identical) != CurveType.Arc)
                        return null;
                    if (identical.MidPoint.Equals(bestOverlapCurve.MidPoint))
                        return null;
                }
            }
            return bestOverlap.Value.candidate;
        }

        /// <summary>
        /// Gets the approximate set of transforms that can be used to mirror an curve.
        /// </summary>
        /// <param name="sketchCurve">the curve being transformed</param>
        /// <param name="mirrors">the lines that define the mirrors</param>
        /// <param name="sketchingPlane">the plane for the sketch; used to determine mirrors terms
        /// of a line perpendicular to the plane</param>
        /// <param name="transToMaster">transforms the sketch curves to the master</param>
        /// <param name="curves">the curves that may result from mirriing sketchCurve, paired with the transforms
        /// used to create the curves.  If a curve does not exist, the collection will be empty.
        /// Note that only the curves that exist are checked for symmetric configurations</param>
        public static void GetMirrorTransforms(ISketchCurve sketchCurve, IEnumerable<IEvaluation> mirrors, IPlane sketchingPlane, Matrix transToMaster, out IList<Pair<Matrix, ICollection<ISketchCurve>>> curves)
        {
            IList<Matrix> transforms = GetMirrorTransforms(mirrors, sketchingPlane, transToMaster);
            curves = new List<Pair<Matrix, ICollection<ISketchCurve>>>();
            foreach (Matrix mirrorMatrix in transforms)
            {
                ISketchCurve curve = FindTransformedCurve(sketchCurve, mirrors, mirrorMatrix);
                if (curve == null)
                {
                    curves.Add(new Pair<Matrix, ICollection<ISketchCurve>>(mirrorMatrix, EmptyCollection<ISketchCurve>.Default));
                    continue;
                }
                curves.Add(new Pair<Matrix, ICollection<ISketchCurve>>(mirrorMatrix, CollectionHelper.Create(new ISketchCurve[] { curve })));
            }
        }

        /// <summary>
        /// A plane object is used as it is. A line becomes a mirror plane only when it lies in the
        /// sketching plane with its direction in that plane. The new plane contains the line and
        /// the sketch normal, so reflecting in it flips the sketch across the line. Without a
        /// sketching plane, lines are rejected.
        /// </summary>
        public static IPlane GetMirrorPlaneFromObject(IEvaluation evaluation, IPlane sketchingPlane)
        {
            IPlane plane = PlaneFactory.GetPlaneFromObject(evaluation);
            if (plane != null)
                return plane;
            if (sketchingPlane == null)
                return null;
            ILine line = LineFactory.GetLineFromObject(evaluation);
            if (line != null && sketchingPlane.ContainsPoint(line.Origin) && sketchingPlane.DirZ.IsPerpendicularTo(line.Direction))
                return new Plane(line.Origin, line.Direction, sketchingPlane.DirZ);
            return null;
        }

        public static IList<Matrix> GetMirrorTransforms(IEnumerable<IEvaluation> mirrors, IPlane sketchingPlane, Matrix transToMaster = null)
        {
            // Mirrors that cannot form a plane are dropped here without any notice, so the number
            // of transforms can be lower than the number of mirrors suggests.
            IList<IPlane> planes = mirrors.Select(e => GetMirrorPlaneFromObject(e, sketchingPlane)).Where(p => p != null).ToList();
            return GetMirrorTransforms(planes, transToMaster);
        }

        /// <summary>
        /// Builds every composition of the given mirror planes, starting from the identity. Each
        /// plane's reflection is applied to every transform gathered so far, and a product already
        /// in the list is skipped. For example, two perpendicular planes give identity, A, B and
        /// B*A (a half turn about their shared line), so four transforms.
        /// </summary>
        public static IList<Matrix> GetMirrorTransforms(IEnumerable<IPlane> planes, Matrix transToMaster)
        {
            var transforms = new List<Matrix>() { Matrix.Identity };

            foreach (IPlane bisector in planes)
            {
                var newTransforms = new List<Matrix>();
                Matrix newMirrorTransf = Matrix.CreateMirror(bisector);
                foreach (Matrix curMatrix in transforms)
                {
                    // The new reflection is applied on the left, after the transforms already
                    // gathered. A product that equals one already in the list is dropped, so
                    // reflecting twice in the same plane does not add the identity again.
                    Matrix transCurMatrix = newMirrorTransf * curMatrix;
                    if (!transforms.Contains(transCurMatrix))
                    {
                        newTransforms.Add(transCurMatrix);
                    }
                }
                transforms.AddRange(newTransforms);
            }
            //the mirror line is defined in terms of the master plane, so the transforms need to be in master space
            if (transToMaster != null && !transToMaster.IsIdentity)
            {
                // Index 0 is the identity and is left unchanged by the master transform. Callers
                // such as Filter and ProcessMirrorForPeriodicCurves remove index 0 as the "no
                // mirror" entry, so the identity must stay first.
                for (int index = 1; index < transforms.Count; index++)
                {
                    transforms[index] = transToMaster * transforms[index];
                }
            }
            return transforms;
        }

        /// <summary>
        /// Filters a dictionary created by GetMirroredChangeTable.
        /// This comparison function compares a set of mirror curve candidates, which identify where
        /// there are constraints that allow a mirror line to be to be introduced into a sketch.
        /// It then removes cases in which mirror curves already exist (either completely or partially).
        /// 
        /// The decision on whether the dictionary qualifies for mirroring is
        /// mostly based on checking if the transformed curve value (ITrimmedCurve) 
        /// is coincident with an existing source curve.
        /// </summary>
        /// <param name="changeTable">
        /// (IN/OUT) changeTable (key = ISketchCurve source curve (one of the mirrors), collection of values = transformed curves ITrimmedCurve)
        /// can be modifed from calling FilterMirroredChanges to just reflect changes made by mirrored change.
        /// </param>
        /// <param name="mirrors">index 0 is for the position defining curve, others are for curves that define mirror planes</param>
        /// <param name="sketchingPlane">the sketching plane; used for case where one mirror is line and 
        /// others are either planes or lines perpendicular to the sketching plane</param>
        /// <param name="transToMaster">
        /// matrix used to transform edges mastered by the sketch (not current occcurrence) in to transforms 
        /// defined in local (occurrence) space instead of master space
        /// </param>
        /// <returns>true when the value at changeTable[key] for each key needs to be changed</returns>
        public static bool Filter(
            NullableKeyMultiValueDictionary<ISketchCurve, ITrimmedCurve> changeTable,
            IEnumerable<IEvaluation> mirrors, IPlane sketchingPlane, Matrix transToMaster = null
        )
        {
            //sanity - need to iterate the original changeTable to know when each key appears, while modifying the
            //dictionary requires a copy since typical C# collections can't do both at once
            List<KeyValuePair<ISketchCurve, ITrimmedCurve>> newValues = new List<KeyValuePair<ISketchCurve, ITrimmedCurve>>();

            bool changed = false;
            // get mirror transforms (master space)
            IList<Matrix> mirrorTransforms = new List<Matrix>(GetMirrorTransforms(mirrors, sketchingPlane, transToMaster));
            // remove the first transform because it is the identity transform and new changes exist 
            // when values of keys don't match previous values
            mirrorTransforms.RemoveAt(0);

            if (mirrorTransforms.Count == 0)
                return false;

            List<ISketchCurve> selfSymCurves = new List<ISketchCurve>();
            foreach (KeyValuePair<ISketchCurve, ICollection<ITrimmedCurve>> item in changeTable)
            {
                ISketchCurve sourceCurve = item.Key;
                // Only D-Cubed sketches are checked. A source curve is added once for each mirror
                // it lacks a symmetry constraint with, so Contains works no matter how many times
                // it was added.
                if (sourceCurve != null && sourceCurve.Parent.IsDCubedSketch)
                {
                    selfSymCurves.AddRange(mirrors.Where(mirrorLine => !HasSymmetryConstraint(sourceCurve, mirrorLine)).Select(mirrorLine => sourceCurve));
                }
            }

            // Iterate over the change table (of original edges to resulting curves & intervals)
            // if there is a key & values and it is NOT in selfSymCurves (see above) it is considered a source curve
            using (MultiValueDictionaryModifier<ISketchCurve, ITrimmedCurve> changeTableModifier = changeTable.GetModifier())
            {
                foreach (KeyValuePair<ISketchCurve, ICollection<ITrimmedCurve>> item in changeTable)
                {
                    if (item.Key != null && item.Value.Count > 0 && !selfSymCurves.Contains(item.Key))
                    {
                        bool ignore = false;
                        foreach (Matrix mirror in mirrorTransforms)
                        {
                            // Only the first mirror the curve is symmetric to decides the outcome.
                            // If that mirror maps the curve to a different existing curve, the
                            // simple change is skipped for it.
                            if (IsSymmetric(item.Key.TrimmedCurve.Curve, mirror))
                            {
                                ISketchCurve transCurve = FindTransformedCurve(item.Key, mirrors, mirror);
                                if (transCurve == null || ReferenceEquals(transCurve, item.Key))
                                {
                                    break;
                                }
                                ignore = true;
                                break;
                            }
                        }

                        if (!ignore)
                        {
                            IntervalSet expectedChange;
                            if (TryGetSimpleChange(item.Key.TrimmedCurve, item.Value, mirrorTransforms, out expectedChange) &&
                                !Accuracy.EqualDoubles(expectedChange.Span, 0))
                            {
                                // The key's values are replaced through the modifier while the
                                // table is being enumerated. The replacement intervals are
                                // gathered in newValues and added only after the modifier is
                                // disposed.
                                changeTableModifier.Remove(item.Key); //and we can also push in expected changes
                                changed = true;
                                foreach (Interval interval in expectedChange.Intervals)
                                {
                                    // Zero-length intervals are dropped so that no degenerate
                                    // trimmed curves are added.
                                    if (!Accuracy.EqualDoubles(interval.Span, 0))
                                    {
                                        newValues.Add(new KeyValuePair<ISketchCurve, ITrimmedCurve>(item.Key, TrimmedCurve.Create(item.Key.TrimmedCurve.Curve, interval)));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            foreach (KeyValuePair<ISketchCurve, ITrimmedCurve> newValue in newValues)
            {
                changeTable.Add(newValue.Key, newValue.Value);
            }
            // The list is cleared here so that, by the end, its count holds only the mirrored
            // changes added in the second pass.
            newValues.Clear();

            foreach (KeyValuePair<ISketchCurve, ICollection<ITrimmedCurve>> item in changeTable)
            {
                if (!selfSymCurves.Contains(item.Key))
                {
                    foreach (Matrix mirrorTransform in mirrorTransforms)
                    {
                        ISketchCurve reflectedCurve = null;
                        if (item.Key != null)
                        {
                            reflectedCurve = FindTransformedCurve(item.Key, mirrors, mirrorTransform);
                            // A curve that is its own mirror is skipped. The null test never
                            // succeeds here, because item.Key is already known to be non-null
                            // inside this branch.
                            if (ReferenceEquals(item.Key, reflectedCurve) || (reflectedCurve != null) != (item.Key != null))
                            {
                                continue;
                            }
                        }

                        // Mirrored changes are produced only when the reflected curve has no
                        // pending change of its own, or when no existing curve matches. A null key
                        // then stands for a new curve.
                        if (reflectedCurve == null || !changeTable.ContainsKey(reflectedCurve))
                        {
                            foreach (ITrimmedCurve newCurve in item.Value)
                            {
                                ITrimmedCurve transformedCurve = TrimmedCurve.Create(newCurve, mirrorTransform);
                                // check the inverse direction if we continue to have an issue
                                if (reflectedCurve != null && License.Instance.IsSuperSketcherEnabled && ((IHasCurveProxy)reflectedCurve).ProxyTrimmedCurve.CompareGeometry(transformedCurve) == GeometryComparison.Reversed)
                                {
                                    transformedCurve = TrimmedCurve.ReverseTrimmedCurve(transformedCurve);
                                }
                                // A change is skipped when the mirrored curve coincides with the
                                // source change, or when the same change is already pending in
                                // either list, so duplicates are not added.
                                if (!TrimmedCurve.AreCoincident(newCurve, transformedCurve) &&
                                    !CheckCurveCoincidence(reflectedCurve, transformedCurve, newValues) &&
                                    !CheckCurveCoincidence(reflectedCurve, transformedCurve, changeTable.WalkPairs()))
                                {
                                    newValues.Add(new KeyValuePair<ISketchCurve, ITrimmedCurve>(reflectedCurve, transformedCurve));
                                }
                            }
                            // An empty value list means the source curve is removed. A null value
                            // asks for the same removal on the mirrored curve.
                            if (item.Value.Count == 0 && reflectedCurve != null)
                                newValues.Add(new KeyValuePair<ISketchCurve, ITrimmedCurve>(reflectedCurve, null));
                        }
                    }
                }
            }

            foreach (KeyValuePair<ISketchCurve, ITrimmedCurve> newValue in newValues)
            {
                bool alreadyPresent = false;
                if (changeTable.ContainsKey(newValue.Key))
                {
                    foreach (ITrimmedCurve currentTrimmedCurve in changeTable.GetValues(newValue.Key))
                    {
                        alreadyPresent |= TrimmedCurve.AreCoincident(currentTrimmedCurve, newValue.Value);
                    }
                }
                if (!alreadyPresent)
                    changeTable.Add(newValue.Key, newValue.Value);
            }

            return changed || newValues.Count > 0;
        }

        // Check whether sketchCurve already has axisOfSymmetry constraint (for self symmetric curves)
        // used by Filter
        private static bool HasSymmetryConstraint(ISketchCurve sketchCurve, IEvaluation axisOfSymmetry)
        {
            if (!sketchCurve.Parent.IsDCubedSketch)
                return false;

            foreach (var constraint in DCMConstraintHelper.GetSketchConstraints(sketchCurve.Parent.Parent as IDatum, sketchCurve))
            {
                // Index 2 of the symmetric constraint's selections is taken to be the axis.
                // Entries with fewer selections would throw.
                if (constraint.ConstraintType.Equals(ConstraintType.constraintSymmetric)
                    && constraint.DimensionSelections[2].CurveEval.Equals(axisOfSymmetry))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Used by Filter to search change table if a specific newValue/oldValue pairing is coincident within it
        /// </summary>
        /// <param name="newKey">curve to match</param>
        /// <param name="newValue">trimmed curve to compare for coincidence</param>
        /// <param name="pairs">all the key value pairs to check</param>
        /// <returns>true if a matching entry is found</returns>
        private static bool CheckCurveCoincidence(ISketchCurve newKey, //the key is what change is supposed to happen to the curve
                                                 ITrimmedCurve newValue, //the value is where it the change is supposed to move to
                                                 IEnumerable<KeyValuePair<ISketchCurve, ITrimmedCurve>> pairs) //the dictionary we're searching in to see if there is a conflict)
        {

            //we are supposed to be checking if there is already a change for the mirrored curve that overlaps, 
            //but is identical between the earlier found dictionary or the new one we're creating
            foreach (KeyValuePair<ISketchCurve, ITrimmedCurve> pair in pairs)
            {
                if (ReferenceEquals(pair.Key, newKey) && TrimmedCurve.AreCoincident(newValue, pair.Value))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks directly if there's a simple expected change.
        /// </summary>
        /// <param name="originalCurve">the curve being transformed</param>
        /// <param name="resultCurves">the results of transforming the original curve</param>
        /// <param name="transforms">the set of transforms to check against (assumed to be in model edge's space)</param>
        /// <param name="result">whether the original curve is really changed. The interval set is
        /// for intervals from the original curve.</param>
        /// <returns>true if it succeeds, false if it does not (in which cause the "result" parameter should be 
        /// ignored.</returns>
        private static bool TryGetSimpleChange(ITrimmedCurve originalCurve, IEnumerable<ITrimmedCurve> resultCurves, IEnumerable<Matrix> transforms, out IntervalSet result)
        {
            bool isSymmetric = false;
            IntervalSet added;
            IntervalSet removed;
            if (!TrimHelper.TryGetSimpleChange(originalCurve, resultCurves, out added, out removed))
            {
                return TryGetHelper.Failed(out result);
            }
            foreach (Matrix mirror in transforms)
            {
                if (IsSymmetric(originalCurve.Curve, mirror))
                {
                    isSymmetric = true;
                    // The changes are made symmetric by also adding their mirrored parameter
                    // ranges on the same curve. This is done only for mirrors that map the curve
                    // onto itself.
                    added += TransformIntervalSet(mirror, originalCurve.Curve, added);
                    removed += TransformIntervalSet(mirror, originalCurve.Curve, removed);
                }
            }
            if (isSymmetric)
            {
                IntervalSet noChange = new IntervalSet(originalCurve.Curve.Parameterization, originalCurve.Interval);
                // The result is the original interval with the removed ranges taken out and the
                // added ranges put in.
                result = (noChange - removed + added).RemoveOverlaps();
                return true;
            }

            return TryGetHelper.Failed(out result);
        }

        private static bool IsSymmetric(ICurve curve, Matrix transform)
        {
            return curve.CoincidentForms(curve.CreateTransformedCopy(transform));
        }

        //here we're assuming that the transformation being applied is mostly an offset.
        private static IntervalSet TransformIntervalSet(Matrix transform, ICurve curve, IntervalSet set)
        {
            const double start = 0.1;
            const double end = 0.2;
            Point3D startPoint = curve.Evaluate(start).Point;
            Point3D endPoint = curve.Evaluate(end).Point;
            double newStart = curve.ProjectPoint(transform * startPoint).Param;
            double newEnd = curve.ProjectPoint(transform * endPoint).Param;
            IParameterization param = curve.Parameterization;
            //to make sure we don't do any dumb stuff
            if (param.IsPeriodic)
            {
                // Periodic parameters are brought to the period around the sample start, so that
                // the wrap-around does not distort the scale.
                newStart = AngleHelper.ClampAround(newStart, start, param.Period, Accuracy.DoubleAccuracy);
                newEnd = AngleHelper.ClampAround(newEnd, start, param.Period, Accuracy.DoubleAccuracy);
            }
            double scale = (newStart - newEnd) / (start - end);
            double offset = newStart - scale * start;

            if (param.IsPeriodic && !Accuracy.EqualDoubles(set.Span, 0))
                return offset + (scale < 0 ? !(scale * set) : scale * set);
            return offset + scale * set;
        }

        /// <summary>
        /// Applies a transform to a set of curve representations
        /// </summary>
        /// <param name="pointLists">collection of curves (collection of Point3D[])</param>
        /// <param name="transform">the transform to apply (assumed master, sketching plane local)</param>
        /// <returns>the transformed edges the point list (Collection of Point3d[])</returns>
        public static ICollection<Point3D[]> ApplyTransform(ICollection<Point3D[]> pointLists, Matrix transform)
        {
            var lists = new List<Point3D[]>();
            foreach (Point3D[] old in pointLists)
            {
                Point3D[] list = new Point3D[old.Length];
                for (int i = 0; i < old.Length; i++)
                {
                    list[i] = transform * old[i];
                }
                lists.Add(list);
            }

            return lists;
        }

        /// <summary>
        /// This function finds any mirrors that are defined in constraints, and adjusts the change tables used
        /// by the ReplaceEndAction to reflect the fact that two curves will move together to stay symmetric.
        /// </summary>
        /// <param name="ConstraintProxies">the constraints that relate to the curve table, called from ReplaceEndAction</param>
        /// <param name="curveTable">a table of curve changes that are modified by the replace end action</param>
        public static void ProcessMirrorForPeriodicCurves(IList<ISketchConstraintProxy> ConstraintProxies,
            ref ModifiedCurveTable curveTable)
        {
            //check that we're the right type of constraint
            if (ConstraintProxies.IsEmpty() || !ConstraintProxies.GetFirstMember().ConstraintType.Equals(ConstraintType.constraintSymmetric))
                return;
            // The first constraint's parent must be a datum with a plane, because lines are turned
            // into mirror planes relative to it.
            if (!(ConstraintProxies.GetFirstMember().Parent is IDatum parent)) return;

            OblaLio.Geometry.IPlane plane = parent.Plane;
            if (plane == null) return;
            foreach (var constraint in ConstraintProxies)
            {
                ISketchCurve curveToMirrorFrom = constraint.DimensionSelections.GetFirstMember().Evaluation as ISketchCurve;
                ISketchCurve curveToMirrorTo = constraint.DimensionSelections[1].Evaluation as ISketchCurve;
                IEvaluation axisOfSymmetryEval = constraint.DimensionSelections.GetLastMember().Evaluation;
                if (axisOfSymmetryEval == null || curveToMirrorFrom == null || curveToMirrorTo == null) continue;

                //Circles and ellipses are curves where the stop and start point need to be the same in relationship to the mirror, so we handle them here specially
                if (curveToMirrorFrom.IsGeometry<ICircle>() || curveToMirrorFrom.IsGeometry<IEllipse>())
                {
                    //we reflect the reference curve around the mirror line
                    IList<Matrix> matrixForTargetCurve = SketchMirrorHelper.GetMirrorTransforms(new List<IEvaluation>() { axisOfSymmetryEval }, plane, null);
                    // This removes the identity. Exactly one remaining reflection means the axis
                    // gave a single usable plane.
                    matrixForTargetCurve.RemoveAt(0);
                    if (matrixForTargetCurve.Count == 1)
                    {
                        ITrimmedCurve updatedTrimmedCurve = TrimmedCurve.Create(curveToMirrorFrom.TrimmedCurve,
                            matrixForTargetCurve.GetFirstMember());
                        // The target is replaced only if it already had an entry in the table, so
                        // untouched curves are not added.
                        if (curveTable.RemoveKey(curveToMirrorTo)) curveTable.Add(curveToMirrorTo, updatedTrimmedCurve);
                    }
                }
            }
        }
    }
}
