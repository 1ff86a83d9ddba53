/*
 * Overlays extra curve relationships on a CurveRelationshipTable without changing that table. Add
 * stores each relationship under the unordered pair of its curves, ignoring one already present in
 * either orientation. Queries merge the overlay with the table's answers: GetRelationships orients
 * added entries to the key and hides table entries they duplicate, while both Infer methods append
 * added entries for pairs touching the given curves. Clear drops only the overlay.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio.Sketch
{
    internal class CurveRelationshipTableWithAddedRelationships
    {
        /// <summary>
        /// Keyed by unordered curve pair, so relationships from a to b and from b to a share one
        /// key and one value list.
        /// </summary>
        private readonly MultiValueDictionary<UnorderedPair<ISketchCurve>, ICurveRelationship> toAdd =
            new MultiValueDictionary<UnorderedPair<ISketchCurve>, ICurveRelationship>();

        private readonly CurveRelationshipTable table;

        public CurveRelationshipTableWithAddedRelationships(CurveRelationshipTable table)
        {
            this.table = table;
        }

        public ICollection<UnorderedPair<ISketchCurve>> AddedKeys
        {
            get { return toAdd.Keys; }
        }

        public void Add(ICurveRelationship relationship)
        {
            var key = new UnorderedPair<ISketchCurve>(relationship.FirstCurve, relationship.SecondCurve);
            // Checks both the relationship and its Reverse, so adding (a, b) after (b, a) at the
            // same positions is a no-op.
            if (!ContainsValue(toAdd, relationship))
            {
                toAdd.Add(key, relationship);
            }
        }

        public void Clear()
        {
            toAdd.Clear();
        }

        private static bool ContainsValue(
            MultiValueDictionary<UnorderedPair<ISketchCurve>, ICurveRelationship> dict, ICurveRelationship relationship)
        {
            var key = new UnorderedPair<ISketchCurve>(relationship.FirstCurve, relationship.SecondCurve);
            var values = dict.GetValues(key);
            return values.Contains(relationship) || values.Contains(relationship.Reverse);
        }

        public IEnumerable<ICurveRelationship> GetRelationships(ISketchCurve firstCurve, ISketchCurve secondCurve)
        {
            var key = new UnorderedPair<ISketchCurve>(firstCurve, secondCurve);
            // Each added relationship whose first curve is not the key's First, by reference, is
            // replaced by its Reverse.
            var reversedAdded = CollectionHelper.ConvertAll(toAdd.GetValues(key),
                r => ReferenceEquals(r.FirstCurve, key.First) ? r : r.Reverse);

            var added = toAdd.GetValues(key);
            // Table entries equal to an added one in either orientation are dropped, so they are
            // not returned twice.
            var oldRelationships = table.GetRelationships(firstCurve, secondCurve).
                Where(r => !added.Contains(r) && !added.Contains(r.Reverse));

            return Walk.Over(reversedAdded, oldRelationships);
        }

        public ICollection<ICurveRelationship> InferSketchRelationships(ICollection<ISketchCurve> curves)
        {
            var inferred = table.InferSketchRelationships(curves);
            var added = new List<ICurveRelationship>();
            // Includes a pair's relationships when either curve is in the set; each is oriented
            // with a curve from the set first, reversing it when its own first curve is absent.
            foreach (var pair in toAdd)
            {
                if (curves.Contains(pair.Key.First))
                {
                    added.AddRange(CollectionHelper.ConvertAll(pair.Value, r => curves.Contains(r.FirstCurve) ? r : r.Reverse));
                }
                else if (curves.Contains(pair.Key.Second))
                {
                    added.AddRange(CollectionHelper.ConvertAll(pair.Value, r => curves.Contains(r.FirstCurve) ? r : r.Reverse));
                }
            }
            return CompoundCollection<ICurveRelationship>.Create(inferred, added);
        }

        public ICollection<ICurveRelationship> InferSketchRelationshipsWithTest(ICollection<ISketchCurve> curves, System.Predicate<ICurveRelationship> test)
        {
            // The predicate reaches only the table's inference; added relationships are included
            // without being tested against it.
            var inferred = table.InferSketchRelationshipsWithTest(curves, test);
            var added = new List<ICurveRelationship>();
            foreach (var pair in toAdd)
            {
                if (curves.Contains(pair.Key.First))
                {
                    added.AddRange(CollectionHelper.ConvertAll(pair.Value, r => curves.Contains(r.FirstCurve) ? r : r.Reverse));
                }
                else if (curves.Contains(pair.Key.Second))
                {
                    added.AddRange(CollectionHelper.ConvertAll(pair.Value, r => curves.Contains(r.FirstCurve) ? r : r.Reverse));
                }
            }
            return CompoundCollection<ICurveRelationship>.Create(inferred, added);
        }
    }
}
