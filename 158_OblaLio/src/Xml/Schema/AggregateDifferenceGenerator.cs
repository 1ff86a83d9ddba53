/*
 * Compares two collections as sequences of elements. Each side is first flattened to an array
 * through WalkCollection. Every element of the first array is then paired with its best-scoring
 * match in the second array, and the pair is compared. A warning is added when an ordered
 * collection has the pair at different positions, and an unmatched element is reported as present
 * only in the first collection. Second-array elements that no first element claimed are then
 * matched back against the first array, or reported as present only in the second.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using OblaLio.Collections;

namespace OblaLio.Xml.Schema
{
    /// <summary>
    /// Subclasses supply WalkCollection and may turn off IsOrdered. Member comparison of the
    /// containing object comes from the base class.
    /// </summary>
    internal abstract class AggregateDifferenceGenerator<TCollection, TElement> : TypeMemberDifferenceGenerator<TCollection>
    {
        protected abstract IEnumerable<TElement> WalkCollection(TCollection collection);

        protected virtual bool IsOrdered { get { return true; } }

        private static string ElementTypeName
        {
            get { return typeof(TElement).Name; }
        }

        private object GetElementName(TElement element)
        {
            var generator = GetDifferenceGenerator(element);

            if (generator != null)
                return generator.GetName(element);

            return "#element";
        }

        /// <summary>
        /// The score for each candidate is the element generator's MatchCount on the pair. A best
        /// item counts as a match only when the reported count is positive. An empty collection
        /// never matches and yields default(TElement).
        /// </summary>
        private bool TryFindMatch(
            TElement obj,
            ICollection<TElement> collection,
            out TElement match)
        {
            if (!collection.IsEmpty())
            {
                var generator = GetDifferenceGenerator(obj);

                int count;
                match = collection.GetBestItem(
                    other => generator.MatchCount(new ObjectComparison(obj, other)),
                    out count);

                if (count > 0)
                    return true;
            }

            match = default(TElement);
            return false;
        }

        private IEnumerable<Difference> WalkArrayDifference(
            TElement[] first,
            TElement[] second)
        {
            // ToArray never returns null, so this branch is taken only when the two arrays'
            // runtime types differ. In that case the arrays are compared as whole values with no
            // element pairing.
            if (ObjectComparison.GetCommonType(first, second) == null)
            {
                // Don't bother with fancy matching, just compare the arrays
                yield return Compare(first, second);
                yield break;
            }

            // Holds the positions in the second array that first-pass matches claimed, so the
            // second pass skips them.
            LazyList<int> used = default(LazyList<int>);

            for (int index = 0; index < first.Length; ++index)
            {
                TElement firstElement = first[index];
                TElement secondElement;

                if (TryFindMatch(firstElement, second, out secondElement))
                {
                    int i = Array.IndexOf(second, secondElement);
                    used.Add(i);

                    // For example, the first element matched at second[2] yields the warning
                    // "Reordered 0 -- 2" before the pair's own comparison.
                    if (i != index && IsOrdered)
                    {
                        yield return NamedDifference.CreateWarning(
                            ElementTypeName,
                            new DifferenceReason(string.Format("Reordered {0} -- {1}", index, i)));
                    }
                    yield return Compare(firstElement, secondElement);
                }
                else
                {
                    yield return new OnlyInFirst(ElementTypeName, GetElementName(firstElement));
                    secondElement = default(TElement);
                }
            }

            for (int index = 0; index < second.Length; ++index)
            {
                if (!used.Contains(index))
                {
                    TElement secondElement = second[index];
                    TElement firstElement;

                    // A leftover second element can still match a first element and is then
                    // compared rather than reported as missing.
                    if (TryFindMatch(secondElement, first, out firstElement))
                        yield return Compare(firstElement, secondElement);
                    else
                        yield return new OnlyInSecond(ElementTypeName, GetElementName(secondElement));
                }
            }
        }

        /// <summary>
        /// A null collection, or a null result from WalkCollection, becomes the shared empty array,
        /// so an absent collection reads as having no elements.
        /// </summary>
        private TElement[] ToArray(TCollection input)
        {
            var items = (input == null) ? null : WalkCollection(input);

            if (items != null)
                return items.Create();

            return OblaLio.Collections.EmptyArray<TElement>.Default;
        }

        protected override IEnumerable<Difference> WalkContents(DifferenceOption option, TCollection first, TCollection second)
        {
            return WalkArrayDifference(ToArray(first), ToArray(second));
        }
    }
}
