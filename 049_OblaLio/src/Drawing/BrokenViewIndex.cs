/*
 * A value pair of two integers, set only by the constructor, that compares equal field by field
 * and sorts by its first integer, then its second.
 */
using System;

namespace OblaLio.Drawing
{
    #region UNDOCUMENTED
    [Serializable]
    public struct BrokenViewIndex : IEquatable<BrokenViewIndex>, IComparable<BrokenViewIndex>
    {
        int index0;
        int index1;
        public BrokenViewIndex(int index0, int index1)
        {
            this.index0 = index0;
            this.index1 = index1;
        }

        public int Index0 { get { return this.index0; } }
        public int Index1 { get { return this.index1; } }

        public override string ToString() { return string.Format("index0 = {0}, index1 = {1}", this.index0, this.index1); }
        public override bool Equals(object obj) { return obj is BrokenViewIndex && this.Equals((BrokenViewIndex)obj); }
        /// <summary>
        /// The two hashes are XORed, so swapped pairs collide: (3,5) and (5,3) both hash to 6, and
        /// any (n,n) hashes to 0.
        /// </summary>
        public override int GetHashCode() { return this.index1.GetHashCode() ^ this.index0.GetHashCode(); }
        public bool Equals(BrokenViewIndex other) { return this.index0 == other.index0 && this.index1 == other.index1; }

        /// <summary>
        /// Lexicographic order: (1,9) sorts before (2,0), and (2,0) before (2,3).
        /// </summary>
        public int CompareTo(BrokenViewIndex other)
        {
            int val = this.index0.CompareTo(other.index0);
            if (val != 0)
                return val;
            return this.index1.CompareTo(other.index1);
        }
    }
    #endregion
}
