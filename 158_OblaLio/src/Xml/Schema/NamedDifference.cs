namespace OblaLio.Xml.Schema
{
    /// <summary>
    /// A difference found under a name (a member or element), with its own rank; DifferenceRank.None
    /// takes the rank of the inner difference.
    /// </summary>
    internal class NamedDifference : Difference
    {
        private readonly string name;
        private readonly DifferenceRank rank;
        private readonly Difference difference;

        private NamedDifference(string name, DifferenceRank rank, Difference difference)
        {
            this.name = name;
            this.rank = rank;
            this.difference = difference;
        }

        public override DifferenceRank Rank
        {
            get { return rank == DifferenceRank.None ? difference.Rank : rank; }
        }

        /// <summary>
        /// No difference (null) stays null.
        /// </summary>
        public static Difference Create(string name, DifferenceRank rank, Difference difference)
        {
            if (difference == null)
                return null;
            return new NamedDifference(name, rank, difference);
        }

        public static Difference Create(string name, Difference difference)
        {
            return Create(name, DifferenceRank.None, difference);
        }

        public static Difference CreateWarning(string name, Difference difference)
        {
            return Create(name, DifferenceRank.Minor, difference);
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(name) ? difference.ToString() : string.Format("{0}: {1}", name, difference);
        }
    }
}
