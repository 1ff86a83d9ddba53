using System;

namespace OblaLio
{
    /// <summary>
    /// One stored line style assignment: the kind of drawing line (the key) and its style and
    /// weight. Assignments sort by key, so the stored list does not depend on dictionary order.
    /// </summary>
    public class LineStyleAssignment : IComparable<LineStyleAssignment>
    {
        /// <summary>For XML reading.</summary>
        public LineStyleAssignment()
        {
        }

        public LineStyleAssignment(string key, LineStyleAssignmentPair value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; set; }

        public LineStyleAssignmentPair Value { get; set; }

        public int CompareTo(LineStyleAssignment other)
        {
            return other == null ? 1 : string.CompareOrdinal(Key, other.Key);
        }
    }
}
