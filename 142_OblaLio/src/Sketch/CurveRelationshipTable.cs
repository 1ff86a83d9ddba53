/*
 * Finds the relationships between pairs of sketch curves from one fixed curve list. It caches a
 * bounding box with extreme points for each curve, and a CurveRelationshipEvaluator for each pair.
 * A single-pair query goes straight to the cached evaluator. A bulk query first gets candidate
 * pairs from an octree over the inflated boxes. It then takes what each evaluator can answer
 * without a curve intersection, and sends the remaining pairs to one batched modeler
 * IntersectCurves call. Evaluators are keyed by unordered pair, so results are reversed whenever
 * the caller's first curve is the evaluator's second, and nothing in this class removes cache
 * entries.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;

using Interval = OblaLio.Geometry.Interval;

namespace OblaLio.Sketch
{
    public class CurveRelationshipTable : IIntersectionTable
    {
        /// <summary>
        /// The list is stored by reference, and the octree's indices point into it, so it must keep
        /// its order while the table is in use.
        /// </summary>
        public CurveRelationshipTable(IList<ISketchCurve> allCurves)
        {
            this.allCurves = allCurves;
        }

        /// <summary>
        /// Returns nothing for a deleted curve, or for a pair that has a UV curve and two different
        /// parents. Otherwise it returns the cached evaluator's relationships, oriented so each
        /// relationship's first side is key.First.
        /// </summary>
        protected virtual IEnumerable<ICurveRelationship> GetRelationships(UnorderedPair<ISketchCurve> key, BoxAndPoints firstBox, BoxAndPoints secondBox)
        {
            if (key.First.IsDeleted || key.Second.IsDeleted)
                return EmptyCollection<ICurveRelationship>.Default;

            if ((key.First is IUVSketchCurve || key.Second is IUVSketchCurve) && key.First.Parent != key.Second.Parent)
                return EmptyCollection<ICurveRelationship>.Default;

            CurveRelationshipEvaluator evaluator = GetCachedEvaluator(key, firstBox, secondBox);
            // The evaluator may have been created for the same unordered pair given the other way
            // round, e.g. cached as (B, A) and now asked for (A, B); each relationship is then
            // reversed.
            if (evaluator.FirstCurve != key.First)
                return evaluator.Select(r => r.Reverse);
            else
                return evaluator;
        }

        internal static BoxAndPoints ComputeBoxAndPoints(ISketchCurve curve)
        {
            if (curve.IsDeleted)
                return default(BoxAndPoints);

            // Filled by GetExtendedBoundingBox through the out parameter and stored alongside the
            // box.
            ICollection<ICurvePoint> extremePoints = null;
            Box box = SketchHelper.GetExtendedBoundingBox(curve, out extremePoints);
            // Inflating by twice the length accuracy lets curves that meet within tolerance still
            // have overlapping boxes; an empty box is left empty so BoxGetter can still reject it.
            if (!box.IsEmpty)
                box = box.Inflate(2 * Accuracy.LengthAccuracy);
            return new BoxAndPoints(box, extremePoints);
        }

        /// <summary>
        /// Computes each curve's box once and keeps it for the life of the table, even if the curve
        /// later changes or is deleted.
        /// </summary>
        internal BoxAndPoints GetCachedBoxAndPoints(ISketchCurve curve)
        {
            BoxAndPoints cachedBoxAndPoints;
            if (this.cachedBoxAndPoints.TryGetValue(curve, out cachedBoxAndPoints))
                return cachedBoxAndPoints;

            BoxAndPoints newValue = ComputeBoxAndPoints(curve);
            this.cachedBoxAndPoints.Add(curve, newValue);
            return newValue;
        }

        #region IIntersectionTable Members

        /// <summary>
        /// Every argument is cast to ISketchCurve, so other geometry throws InvalidCastException
        /// here and in the overload below.
        /// </summary>
        IEnumerable<IGeometricIntersection> IIntersectionTable.GetIntersections(IGeometric first, IGeometric second)
        {
            return GetRelationships((ISketchCurve)first, (ISketchCurve)second);
        }

        IEnumerable<IGeometricIntersection> IIntersectionTable.GetIntersections(ICollection<IGeometric> objects)
        {
            return InferSketchRelationships(objects.Cast<ISketchCurve>().ToArray());
        }

        #endregion

        public IEnumerable<ICurveRelationship> GetRelationships(ISketchCurve firstCurve, ISketchCurve secondCurve)
        {
            // The empty BoxAndPoints are used only if this call is the one that creates the
            // evaluator.
            return GetRelationships(new UnorderedPair<ISketchCurve>(firstCurve, secondCurve), new BoxAndPoints(), new BoxAndPoints());
        }

        public ICollection<ICurveRelationship> InferSketchRelationships(ICollection<ISketchCurve> curves)
        {
            // Nothing is computed when the query holds more curves than the table knows.
            if ((curves.Count == 0) || (AllCurves.Count < curves.Count))
                return EmptyCollection<ICurveRelationship>.Default;

            LazyList<IEnumerable<ICurveRelationship>> lists = new LazyList<IEnumerable<ICurveRelationship>>();
            LazyList<Pair<int, int>> computeIntersects = default(LazyList<Pair<int, int>>);
            // Candidate pairs come from the octree over the query curves and AllCurves, using the
            // cached boxes. Each side carries its index into AllCurves and its box.
            foreach (UnorderedPair<Pair<int, BoxAndPoints>> pair in Octree.IntersectObjectBoxes(curves, AllCurves, GetCachedBoxAndPoints, BoxGetter, null, null))
            {
                ISketchCurve first = AllCurves[pair.First.First];
                ISketchCurve second = AllCurves[pair.Second.First];
                BoxAndPoints firstBox = pair.First.Second;
                BoxAndPoints secondBox = pair.Second.Second;

                UnorderedPair<ISketchCurve> curvePair = new UnorderedPair<ISketchCurve>(first, second);
                // Same filter as GetRelationships: a pair involving a UV curve is kept only when
                // both curves share a parent.
                if (!(first is IUVSketchCurve || second is IUVSketchCurve) || first.Parent == second.Parent)
                {
                    CurveRelationshipEvaluator eval = GetCachedEvaluator(curvePair, firstBox, secondBox);
                    IEnumerable<ICurveRelationship> intersections;
                    // Pairs the evaluator settles without a curve intersection are added now; the
                    // others are queued by index for the single batched call below.
                    if (eval.TryGetRelationshipsWithoutIntersect(out intersections))
                        lists.Add(eval.FirstCurve != curvePair.First ? intersections.Select(r => r.Reverse) : intersections);
                    else
                        computeIntersects.Add(new Pair<int, int>(pair.First.First, pair.Second.First));
                }
            }

            if (computeIntersects.Count > 0)
            {
                // Maps AllCurves index for index to trimmed curves, so the queued index pairs
                // address the same curves.
                IList<ITrimmedCurve> trimmedCurves = new ConvertingList<ISketchCurve, ITrimmedCurve>(c => c.TrimmedCurve, null, AllCurves);
                IList<Pair<int, int>> pairs = computeIntersects.List;
                // Result i belongs to pairs[i].
                IList<ICollection<IIntersectionGeometry>> intersections = Modeler.DefaultModeler.Modeler.IntersectCurves(trimmedCurves, pairs);
                for (int i = 0; i < pairs.Count; i++)
                {
                    UnorderedPair<ISketchCurve> curvePair = new UnorderedPair<ISketchCurve>(AllCurves[pairs[i].First], AllCurves[pairs[i].Second]);
                    // The evaluator was already created in the loop above, so the empty boxes
                    // passed here go unused.
                    CurveRelationshipEvaluator eval = GetCachedEvaluator(curvePair, new BoxAndPoints(), new BoxAndPoints());
                    bool reversed = eval.FirstCurve != curvePair.First;
                    IEnumerable<ICurveRelationship> intersections2 = eval.GetRelationshipsGivenIntersections(intersections[i], reversed);
                    lists.Add(eval.FirstCurve != curvePair.First ? intersections2.Select(r => r.Reverse) : intersections2);
                }
            }

            // The gathered lazy sequences are only evaluated here, into one list.
            List<ICurveRelationship> builtList = new List<ICurveRelationship>();
            foreach (IEnumerable<ICurveRelationship> list in lists)
                builtList.AddRange(list);

            return builtList;
        }

        /// <summary>
        /// The relationships InferSketchRelationships finds among the curves that pass the test.
        /// </summary>
        public ICollection<ICurveRelationship> InferSketchRelationshipsWithTest(ICollection<ISketchCurve> curves, System.Predicate<ICurveRelationship> test)
        {
            // The full inference runs first and filtering happens after, so the test does not
            // reduce the intersection work.
            return InferSketchRelationships(curves).Where(r => test(r)).ToList();
        }

        /// <summary>
        /// Creates an evaluator on the first request for a pair and reuses it afterwards; the boxes
        /// given on later calls are ignored.
        /// </summary>
        private CurveRelationshipEvaluator GetCachedEvaluator(UnorderedPair<ISketchCurve> key, BoxAndPoints firstBox, BoxAndPoints secondBox)
        {
            CurveRelationshipEvaluator evaluator;
            if (!evaluators.TryGetValue(key, out evaluator))
            {
                evaluator = new CurveRelationshipEvaluator(key.First, key.Second, firstBox, secondBox);
                evaluators[key] = evaluator;
            }

            return evaluator;
        }

        private static Box? BoxGetter(BoxAndPoints pair)
        {
            // Null gives the octree no box for that curve.
            if (pair.Box.IsEmpty)
                return null;
            return pair.Box;
        }
        public IList<ISketchCurve> AllCurves
        {
            get
            {
                return allCurves;
            }
        }

        #region GDT

        /// <summary>
        /// Returns the first other curve in AllCurves whose line geometry intersects or coincides
        /// with the given curve's line, so list order decides which neighbour wins. Returns null
        /// when the input has no line or no other line meets it.
        /// </summary>
        public IGeometric GetFirstFoundNeighbor(IGeometric first)
        {
            if (first == null || AllCurves.Count < 1)
                return null;

            ILine line = first.GetGeometry<ILine>();
            if (line == null)
                return null;
            foreach (ISketchCurve item in AllCurves)
            {
                if (item != first)
                {
                    ILine targetLine = item.GetGeometry<ILine>();
                    if (targetLine != null && line.IntersectsOrCoincidentTo(targetLine))
                        return item;
                }
            }
            return null;
        }
        #endregion

        readonly IList<ISketchCurve> allCurves;
        /// <summary>
        /// Keyed by unordered pair, so (A, B) and (B, A) share one evaluator.
        /// </summary>
        readonly Dictionary<UnorderedPair<ISketchCurve>, CurveRelationshipEvaluator> evaluators = new Dictionary<UnorderedPair<ISketchCurve>, CurveRelationshipEvaluator>();
        readonly Dictionary<ISketchCurve, BoxAndPoints> cachedBoxAndPoints = new Dictionary<ISketchCurve, BoxAndPoints>();

    }
}
