namespace OblaLio.Xml.Schema
{
    /// <summary>
    /// One difference found between two compared values; a null Difference means none.
    /// </summary>
    internal abstract class Difference
    {
        public abstract DifferenceRank Rank { get; }

        /// <summary>
        /// False for no difference (null); else whether its rank is above the given one.
        /// </summary>
        public static bool IsRankedAbove(Difference difference, DifferenceRank rank)
        {
            return difference != null && difference.Rank > rank;
        }
    }
}
