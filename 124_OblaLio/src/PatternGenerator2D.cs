/*
 * Base class for patterns laid out as a CountX by CountY grid of copy transforms. A generator
 * index numbers every grid slot, while a pattern index numbers only the slots not recorded as
 * removed. TryGetIndexFromMemberIndexInPattern converts between the two. The removed-member map is
 * shared with subclasses and is pruned each time it is read through
 * IndexInGeneratorToRemovedPatternMember. Transforms, derived generators and in-place updates
 * default to null or false unless a subclass overrides them.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio
{
    public abstract class PatternGenerator2D : IPatternGenerator
    {
        public abstract int CountX { get; }

        public abstract int CountY { get; }

        public abstract IList<Matrix> Transforms { get; }

        public abstract int GetNewSeedIndex(PatternGenerator2D oldGenerator, int oldSeedIndex);

        /// <summary>
        /// Reading this property changes state: entries whose member NominalHelper.IsAlive reports
        /// as alive are deleted first. The live field is then returned, not a copy.
        /// </summary>
        public Dictionary<int, IPatternMember> IndexInGeneratorToRemovedPatternMember
        {
            get
            {
                Set<int> intSet = new Set<int>();
                foreach (KeyValuePair<int, IPatternMember> pair in this.indexInGenerator2RemovedPatternMember)
                {
                    if (NominalHelper.IsAlive(pair.Value))
                        intSet.Add(pair.Key);
                }
                foreach (int key in intSet)
                    this.indexInGenerator2RemovedPatternMember.Remove(key);
                return this.indexInGenerator2RemovedPatternMember;
            }
        }

        protected int DefaultNewIndex(int oldSeed, int oldCount, int newCount)
        {
            // A single old slot maps to slot 0, which also avoids dividing by zero below.
            if (oldCount == 1)
                return 0;
            // This scales the position with truncation; for oldSeed 2, oldCount 5 and newCount 3
            // it gives 2 * 2 / 4 = 1.
            int newSeed = (newCount - 1) * oldSeed / (oldCount - 1);
            if (newCount < 3)
                return newSeed;
            // For three or more new slots, an inner seed never lands on an end: oldSeed 1,
            // oldCount 10 and newCount 4 give 0, which becomes 1.
            if (oldSeed != 0 && newSeed == 0)
                return 1;
            if (oldSeed != oldCount - 1 && newSeed == newCount - 1)
                return newCount - 2;
            return newSeed;
        }

        public virtual PatternGenerator2D Transform(Matrix transform, int movingIndexInPattern, ICollection<int> anchors)
        {
            return (PatternGenerator2D)null;
        }

        public virtual PatternGenerator2D Transform(Matrix transform)
        {
            return (PatternGenerator2D)null;
        }

        public virtual IDerivedPatternGenerator GetDerivedPatternGenerator()
        {
            return (IDerivedPatternGenerator)null;
        }

        protected virtual bool TryGetIndexFromMemberIndexInPattern(int memberIndexInPattern, out int memberIndexInGenerator)
        {
            memberIndexInGenerator = -1;
            int total = this.CountX * this.CountY;
            // The upper bound excludes removed slots; removed entries are pruned on each read of
            // the property.
            if (memberIndexInPattern < 0 || memberIndexInPattern >= total - this.IndexInGeneratorToRemovedPatternMember.Count)
                return false;
            int patternIndex = -1;
            // The loop scans slots in order and counts only those not removed. With 4 slots and
            // slot 1 removed, pattern index 1 stops at generator index 2.
            while (++memberIndexInGenerator < total)
            {
                if (!this.IndexInGeneratorToRemovedPatternMember.ContainsKey(memberIndexInGenerator))
                    ++patternIndex;
                if (patternIndex == memberIndexInPattern)
                    break;
            }
            return memberIndexInGenerator < total;
        }

        public virtual bool RecordRemovedPatternMemberIndex(int memberIndexInPattern, IPatternMember member)
        {
            if (member == null)
                return false;
            int memberIndexInGenerator;
            if (this.TryGetIndexFromMemberIndexInPattern(memberIndexInPattern, out memberIndexInGenerator))
            {
                this.indexInGenerator2RemovedPatternMember.Add(memberIndexInGenerator, member);
                return true;
            }
            return false;
        }

        public virtual bool RecordRemovedPatternMemberIndices(Dictionary<int, IPatternMember> indexInPattern2Member)
        {
            if (indexInPattern2Member == null)
                return false;
            // All indices are converted against the current map before anything is added, so one
            // bad index leaves the map untouched.
            Dictionary<int, IPatternMember> dictionary = new Dictionary<int, IPatternMember>();
            foreach (KeyValuePair<int, IPatternMember> pair in indexInPattern2Member)
            {
                int key;
                if (!this.TryGetIndexFromMemberIndexInPattern(pair.Key, out key))
                    return false;
                dictionary.Add(key, pair.Value);
            }
            foreach (KeyValuePair<int, IPatternMember> pair in dictionary)
                this.indexInGenerator2RemovedPatternMember.Add(pair.Key, pair.Value);
            return true;
        }

        public virtual bool TryModifyGeneratorAccordingToNewGenerator(PatternGenerator2D newGenerator)
        {
            return false;
        }

        /// <summary>
        /// Maps a generator index to the member removed from that slot; subclasses copy entries
        /// into it and replace it.
        /// </summary>
        protected Dictionary<int, IPatternMember> indexInGenerator2RemovedPatternMember = new Dictionary<int, IPatternMember>();
    }
}
