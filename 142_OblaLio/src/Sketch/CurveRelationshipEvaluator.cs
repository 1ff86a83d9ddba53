/*
 * Computes and caches the relationships between two sketch curves (crossing points, shared-edge
 * end points and sample points of one curve lying on the other) and exposes them as a read-only
 * collection. Every query goes through UpdateRelationships, which compares each curve's current
 * update state with the one stored at the last update and recomputes only when one has changed.
 * The work runs in two stages: a cheap bounding-box stage that may settle the answer alone, and an
 * intersection stage that uses supplied or modeler-computed intersections. When only the first
 * stage has run, partiallyUpdated records that the second is still owed.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using GeomCurveEvaluation = OblaLio.Geometry.ICurveEvaluation;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Equality and hashing use the ordered pair of curves, so an evaluator for (A, B) differs from
    /// one for (B, A).
    /// </summary>
    internal sealed class CurveRelationshipEvaluator : ICollection<ICurveRelationship>, IEquatable<CurveRelationshipEvaluator>
    {
        #region Fields

        private readonly ISketchCurve firstCurve;
        private readonly ISketchCurve secondCurve;
        private readonly List<ICurveRelationship> relationships = new List<ICurveRelationship>();
        /// <summary>
        /// Both update states stay null until the first update and are then compared by reference
        /// equality of IUpdateState to detect curve edits.
        /// </summary>
        private IUpdateState firstCurveUpdateState;
        private IUpdateState secondCurveUpdateState;
        /// <summary>
        /// True when the box stage found overlapping boxes but the intersection stage was deferred
        /// because the caller asked for no intersection.
        /// </summary>
        private bool partiallyUpdated;
        /// <summary>
        /// Boxes may come precomputed from the constructor; an empty Box marks one still to be
        /// computed.
        /// </summary>
        private BoxAndPoints firstBox;
        private BoxAndPoints secondBox;

        #endregion Fields

        #region Constructors

        private CurveRelationshipEvaluator(ISketchCurve firstCurve, ISketchCurve secondCurve)
        {
            this.firstCurve = firstCurve;
            this.secondCurve = secondCurve;
        }
        #endregion Constructors

        /// <summary>
        /// Passing boxes whose Box is empty is allowed: UpdateBoxesAndPoints computes them on first
        /// use.
        /// </summary>
        internal CurveRelationshipEvaluator(ISketchCurve firstCurve, ISketchCurve secondCurve, BoxAndPoints firstBox, BoxAndPoints secondBox)
            : this(firstCurve, secondCurve)
        {
            this.firstBox = firstBox;
            this.secondBox = secondBox;
        }

        #region Properties

        public ISketchCurve FirstCurve
        {
            get { return firstCurve; }
        }

        public ISketchCurve SecondCurve
        {
            get { return secondCurve; }
        }



        #endregion Properties

        #region Methods
        /// <summary>
        /// Returns true if intersection calculations are required
        /// </summary>
        private bool UpdateRelationshipsWithoutIntersect(out Box intersection)
        {
            UpdateBoxesAndPoints();

            // Disjoint boxes mean the curves cannot touch, so no relationship is added and no
            // intersection is needed; the caller has already cleared the list.
            intersection = Box.Intersect(firstBox.Box, secondBox.Box);

            if (intersection.IsEmpty)
            {
                return false;
            }

            var firstUVSketchCurve = firstCurve as IUVSketchCurve;
            var secondUVSketchCurve = secondCurve as IUVSketchCurve;
            // When both curves are UV sketch curves, the relationship comes from their parent's
            // common point instead of an intersection, so at most one relationship is added and
            // the method returns false on every branch.
            if (firstUVSketchCurve != null && secondUVSketchCurve != null)
            {
                //if we're dealing with two patches of the same spline, the intersection is known
                //by definition (at the shared edges parameters of the shared edge)
                //and so there is no need to calculate it.
                Point3D pos;
                if (!firstUVSketchCurve.Parent.TryGetCommonPoint(firstUVSketchCurve, secondUVSketchCurve, out pos))
                {
                    return false;
                }

                // Each curve is evaluated at the shared position; if either evaluation is null, no
                // relationship is recorded.
                var firsttrimmedEval = TrimmedCurveEvaluationHelper.GetBestEvaluation(firstCurve.TrimmedCurve, pos);
                var secondtrimmedEval = TrimmedCurveEvaluationHelper.GetBestEvaluation(secondCurve.TrimmedCurve, pos);
                if (firsttrimmedEval != null && secondtrimmedEval != null)
                {
                    relationships.Add(new CurveRelationship(firstUVSketchCurve, secondUVSketchCurve, firsttrimmedEval, secondtrimmedEval));
                }
                return false;
            }

            // True means the boxes overlap and the curves are not both UV curves, so only the
            // intersection stage can decide.
            return true;
        }

        private void UpdateBoxesAndPoints()
        {
            // A box is empty either because it was never computed or because UpdateRelationships
            // reset it after its curve changed.
            if (firstBox.Box.IsEmpty)
            {
                firstBox = CurveRelationshipTable.ComputeBoxAndPoints(firstCurve);
            }
            if (secondBox.Box.IsEmpty)
            {
                secondBox = CurveRelationshipTable.ComputeBoxAndPoints(secondCurve);
            }
        }

        private void UpdateRelationshipsIntersect(Box intersection, ICollection<IIntersectionGeometry> intPoints, bool reverseIntersections)
        {

            var firstTrimmed = firstCurve.TrimmedCurve;
            var secondTrimmed = secondCurve.TrimmedCurve;

            // With no supplied intersections, the modeler intersects the trimmed curves;
            // reverseIntersections is still applied to their First/Second.
            if (intPoints == null)
            {
                intPoints = DefaultModeler.Modeler.Intersect(firstTrimmed, secondTrimmed);
            }

            foreach (var intPoint in intPoints)
            {
                //curve-curve intersection points are recorded individually as relationships
                var intPointCurveCurve = intPoint as ICurveCurveIntPoint;
                if (intPointCurveCurve != null)
                {
                    // reverseIntersections means the intersection's First belongs to secondCurve,
                    // so the pair is swapped to keep param1 on the first curve.
                    if (reverseIntersections)
                    {
                        AddRelationship(firstTrimmed, secondTrimmed, intPointCurveCurve.Second, intPointCurveCurve.First, false);
                    }
                    else
                    {
                        AddRelationship(firstTrimmed, secondTrimmed, intPointCurveCurve.First, intPointCurveCurve.Second, false);
                    }
                    continue;
                }

                //likewise for shared edges, which are recorded as coincident relationships
                var sharedEdge = intPoint as CurveCurveIntersectionCurve;
                if (sharedEdge == null)
                {
                    continue;
                }

                // A shared edge is recorded unless both trimmed curves are polygons, as two
                // coincident relationships at its start and end parameters; both trimmed curves
                // are cast to IHasCurve to evaluate those parameters.
                if ((!firstTrimmed.IsGeometry<IPolygon>()) || (!secondTrimmed.IsGeometry<IPolygon>()))
                {//In the case where one of the 2 intersectors are polygons, then we only need to find one instance
                    //of the curve-curve intersection, so we don't care about both "sides" of the shared edge.
                    if (reverseIntersections)
                    {
                        // Reversed data means parameters named "on second" lie on firstTrimmed, so
                        // they are evaluated there.
                        AddRelationship(firstTrimmed, secondTrimmed, ((IHasCurve)firstTrimmed).Evaluate(sharedEdge.StartParamOnSecond), ((IHasCurve)secondTrimmed).Evaluate(sharedEdge.StartParamOnFirst), true);
                        AddRelationship(firstTrimmed, secondTrimmed, ((IHasCurve)firstTrimmed).Evaluate(sharedEdge.EndParamOnSecond), ((IHasCurve)secondTrimmed).Evaluate(sharedEdge.EndParamOnFirst), true);
                    }
                    else
                    {
                        AddRelationship(firstTrimmed, secondTrimmed, ((IHasCurve)firstTrimmed).Evaluate(sharedEdge.StartParamOnFirst), ((IHasCurve)secondTrimmed).Evaluate(sharedEdge.StartParamOnSecond), true);
                        AddRelationship(firstTrimmed, secondTrimmed, ((IHasCurve)firstTrimmed).Evaluate(sharedEdge.EndParamOnFirst), ((IHasCurve)secondTrimmed).Evaluate(sharedEdge.EndParamOnSecond), true);
                    }
                }
            }

            //point-curve intersections are calculated by AABB testing.
            //optimise by not checking if either shape is a pointcurve.
            if (!(firstTrimmed.IsGeometry<IPointCurve>()))
            {
                // Sample points of the first curve are tested against the second trimmed curve;
                // Contains skips relationships the curve-curve pass already added, relying on
                // relationship equality.
                foreach (var rel in DoPoints(firstBox.Points, intersection, secondTrimmed, this.firstCurve, this.secondCurve))
                {
                    if (!relationships.Contains(rel))
                    {
                        relationships.Add(rel);
                    }
                }
            }

            if (!(secondTrimmed.IsGeometry<IPointCurve>()))
            {
                // DoPoints is called with the second curve as its first sketch curve, so each
                // result is reversed to match firstCurve/secondCurve order before the duplicate
                // check.
                foreach (var rel in DoPoints(secondBox.Points, intersection, firstTrimmed, this.secondCurve, this.firstCurve))
                {
                    var revRel = rel.Reverse;
                    if (!relationships.Contains(revRel))
                    {
                        relationships.Add(revRel);
                    }
                }
            }
        }

        /// <summary>
        /// Yields lazily, one relationship per sample point that is not already flagged on a curve,
        /// lies inside the overlap box and maps onto the other curve; a null point list yields
        /// nothing.
        /// </summary>
        private static IEnumerable<ICurveRelationship> DoPoints(IEnumerable<ICurvePoint> points, Box intersection, ITrimmedCurve otherTrimmedCurve,
                                                                ISketchCurve firstSketchCurve, ISketchCurve secondSketchCurve)
        {
            if (points == null)
                yield break;
            foreach (var point in points)
            {
                if (!point.IsOnCurve && intersection.Contains(point.Point))
                {
                    var evaluation = TrimmedCurveEvaluationHelper.GetBestEvaluation(otherTrimmedCurve, point.Point);
                    // A point is accepted when its evaluation on the other curve is not marked
                    // on-curve, or when it is and the other trimmed curve also contains the
                    // evaluated point.
                    if (evaluation != null && (!evaluation.IsOnCurve || otherTrimmedCurve.ContainsPoint(evaluation.Point)))
                    {
                        var rel = new CurveRelationship(firstSketchCurve, secondSketchCurve, point.Evaluation, evaluation);
                        yield return rel;
                    }
                }
            }
        }

        /// <summary>
        /// Maps raw curve evaluations to the best evaluations on the trimmed curves, drops the pair
        /// if either is null, and picks a coincident or plain relationship type before skipping
        /// duplicates.
        /// </summary>
        private void AddRelationship(ITrimmedCurve firstTrimmed, ITrimmedCurve secondTrimmed, GeomCurveEvaluation param1, GeomCurveEvaluation param2, bool coincident)
        {
            var firstEval = TrimmedCurveEvaluationHelper.GetBestEvaluation(firstTrimmed, param1);
            var secondEval = TrimmedCurveEvaluationHelper.GetBestEvaluation(secondTrimmed, param2);

            if (firstEval == null || secondEval == null)
            {
                return;
            }
            ICurveRelationship newRelationship;

            if (!coincident)
            {
                newRelationship = new CurveRelationship(firstCurve, secondCurve, firstEval, secondEval);
            }
            else
            {
                newRelationship = new CoincidentCurveRelationship(firstCurve, secondCurve, firstEval, secondEval);
            }
            if (!relationships.Contains(newRelationship))
            {
                relationships.Add(newRelationship);
            }
        }

        private void UpdateRelationships(bool doIntersect, ICollection<IIntersectionGeometry> intPoints, bool reverseIntersections)
        {
            // A curve counts as unchanged only if an update state was recorded before and the
            // current one is the same value.
            var update1 = firstCurveUpdateState != null && firstCurve.UpdateState == firstCurveUpdateState;
            var update2 = secondCurveUpdateState != null && secondCurve.UpdateState == secondCurveUpdateState;
            // Example: both curves unchanged since a full update returns at once; the same curves
            // after a deferred intersection stage go on to the partial branch.
            if (update1 && update2 && !partiallyUpdated)
            {//nothing to do
                return;
            }
            // A changed curve discards the deferred state and its box, and relies on a fresh
            // BoxAndPoints reporting an empty Box so it is recomputed; on the very first call the
            // stored state is null and the constructor's boxes are kept.
            if (!update1 && firstCurveUpdateState != null)
            {
                partiallyUpdated = false;
                firstBox = new BoxAndPoints();
            }
            if (!update2 && secondCurveUpdateState != null)
            {
                partiallyUpdated = false;
                secondBox = new BoxAndPoints();
            }

            // Reached only when both curves are unchanged since a box stage that deferred the
            // intersection; that stage added nothing, so the intersection stage fills the list and
            // the stored update states remain valid.
            if (partiallyUpdated)
            {
                if (!doIntersect)
                {
                    return;
                }
                var intersection = Box.Intersect(firstBox.Box, secondBox.Box);
                UpdateRelationshipsIntersect(intersection, intPoints, reverseIntersections);
                partiallyUpdated = false;
                return;
            }
            // Full recomputation starts from an empty list, so stale relationships of a changed
            // curve never survive.
            relationships.Clear();
            Box intersection2;
            if (UpdateRelationshipsWithoutIntersect(out intersection2))
            {
                // With doIntersect false the intersection stage is deferred and the partial flag
                // lets a later call finish it without repeating the box stage.
                partiallyUpdated = true;
                if (doIntersect)
                {
                    partiallyUpdated = false;
                    UpdateRelationshipsIntersect(intersection2, intPoints, reverseIntersections);
                }
            }
            // Update states are recorded even after a partial update, which is what lets the
            // partial branch trust them next time.
            firstCurveUpdateState = firstCurve.UpdateState;
            secondCurveUpdateState = secondCurve.UpdateState;
        }

        /// <summary>
        /// Returns true with the live relationship list when the box stage alone settled the answer
        /// or a full update is current; a later recomputation changes that same list.
        /// </summary>
        public bool TryGetRelationshipsWithoutIntersect(out IEnumerable<ICurveRelationship> output)
        {
            UpdateRelationships(false, null, false);
            if (!partiallyUpdated)
            {
                output = relationships;
                return true;
            }
            output = null;
            return false;
        }

        /// <summary>
        /// The supplied intersections are used only if a recomputation or the deferred stage runs;
        /// with a current full update the cached list is returned and the arguments are ignored.
        /// </summary>
        public IEnumerable<ICurveRelationship> GetRelationshipsGivenIntersections(ICollection<IIntersectionGeometry> intPoints, bool reverseIntersections)
        {
            UpdateRelationships(true, intPoints, reverseIntersections);
            return relationships;
        }

        #region ICollection<ICurveRelationship> Members

        public void Add(ICurveRelationship item)
        {
            // Add, Clear and Remove all throw because the contents are derived from the curves.
            throw Error.ReadOnly;
        }

        public void Clear()
        {
            throw Error.ReadOnly;
        }

        public bool Contains(ICurveRelationship item)
        {
            // Contains, CopyTo, Count and enumeration all force a full update, letting the modeler
            // compute intersections in the unreversed order.
            UpdateRelationships(true, null, false);
            return relationships.Contains(item);
        }

        public void CopyTo(ICurveRelationship[] array, int arrayIndex)
        {
            UpdateRelationships(true, null, false);
            relationships.CopyTo(array, arrayIndex);
        }

        public bool Remove(ICurveRelationship item)
        {
            throw Error.ReadOnly;
        }

        public int Count
        {
            get
            {
                UpdateRelationships(true, null, false);
                return relationships.Count;
            }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        #endregion ICollection<ICurveRelationship> Members

        #region IEnumerable<ICurveRelationship> Members

        IEnumerator<ICurveRelationship> IEnumerable<ICurveRelationship>.GetEnumerator()
        {
            UpdateRelationships(true, null, false);
            return relationships.GetEnumerator();
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // The non-generic enumerator delegates to the generic one, so it triggers the same
            // full update.
            return ((IEnumerable<ICurveRelationship>)this).GetEnumerator();
        }
        #endregion IEnumerable<ICurveRelationship> Members
        #endregion Methods

        #region IEquatable Members

        public static bool operator !=(CurveRelationshipEvaluator curveRelationshipEvaluator1, CurveRelationshipEvaluator curveRelationshipEvaluator2)
        {
            // Static object.Equals returns true for two nulls and false for one null before
            // calling the overridden Equals.
            return !Equals(curveRelationshipEvaluator1, curveRelationshipEvaluator2);
        }

        public static bool operator ==(CurveRelationshipEvaluator curveRelationshipEvaluator1, CurveRelationshipEvaluator curveRelationshipEvaluator2)
        {
            return Equals(curveRelationshipEvaluator1, curveRelationshipEvaluator2);
        }

        public bool Equals(CurveRelationshipEvaluator curveRelationshipEvaluator)
        {
            if (curveRelationshipEvaluator == null) return false;
            // Curves are compared in order, so evaluators for the same curves in swapped order are
            // not equal.
            return Equals(firstCurve, curveRelationshipEvaluator.firstCurve) && Equals(secondCurve, curveRelationshipEvaluator.secondCurve);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj)) return true;
            return Equals(obj as CurveRelationshipEvaluator);
        }

        public override int GetHashCode()
        {
            // The multiplier makes the hash order-sensitive: curve hashes 1 and 2 give 1 + 58 =
            // 59, while swapped they give 2 + 29 = 31.
            return firstCurve.GetHashCode() + 29 * secondCurve.GetHashCode();
        }
        #endregion IEquatable Members
    }
}
