/*
 * Presents a read-only, filtered view over another relationship collection that hides each
 * relationship whose SecondCurve is in the ignore set. Nothing is cached: Count, Contains and
 * enumeration each rescan the base collection against the current ignore set, so results follow
 * changes to either one. Add, Clear and Remove throw Error.ReadOnly.
 */
using OblaLio.Collections;
using System;
using System.Collections;
using System.Collections.Generic;

namespace OblaLio.Sketch
{
    internal class IgnorableRelationshipCollectionWrapper : ICollection<ICurveRelationship>, IEnumerable<ICurveRelationship>, IEnumerable
    {
        private readonly Set<ISketchCurve> ignoreList;
        private readonly ICollection<ICurveRelationship> baseCollection;

        public IgnorableRelationshipCollectionWrapper(
          Set<ISketchCurve> ignoreList,
          ICollection<ICurveRelationship> baseCollection)
        {
          this.ignoreList = ignoreList;
          this.baseCollection = baseCollection;
        }

        public void Add(ICurveRelationship item)
        {
          throw Error.ReadOnly;
        }

        public void Clear()
        {
          throw Error.ReadOnly;
        }

        public bool Contains(ICurveRelationship item)
        {
          // The ignore set is checked first, so a hidden relationship reports false without a
          // search of the base collection; only SecondCurve is tested, never the first curve.
          return !this.ignoreList.Contains(item.SecondCurve) && this.baseCollection.Contains(item);
        }

        public void CopyTo(ICurveRelationship[] array, int arrayIndex)
        {
          // Copying goes through the filtered enumerator, so it writes Count items, and the array
          // needs that much room from arrayIndex.
          foreach (ICurveRelationship relationship in this)
            array[arrayIndex++] = relationship;
        }

        public bool Remove(ICurveRelationship item)
        {
          throw Error.ReadOnly;
        }

        public int Count
        {
          get
          {
            // Each call counts with a full pass over the base collection.
            int count = 0;
            foreach (ICurveRelationship relationship in this.baseCollection)
            {
              if (!this.ignoreList.Contains(relationship.SecondCurve))
                ++count;
            }
            return count;
          }
        }

        public bool IsReadOnly
        {
          get
          {
            return true;
          }
        }

        public IEnumerator<ICurveRelationship> GetEnumerator()
        {
          foreach (ICurveRelationship item in this.baseCollection)
          {
            if (!this.ignoreList.Contains(item.SecondCurve))
              yield return item;
          }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
          return (IEnumerator)this.GetEnumerator();
        }
    }
}
