namespace OblaLio.Xml.Schema
{
    /// <summary>
    /// A value that the first side has and the second lacks.
    /// </summary>
    internal class OnlyInFirst : Difference
    {
        private readonly string name;
        private readonly object value;

        public OnlyInFirst(string name, object value)
        {
            this.name = name;
            this.value = value;
        }

        public override DifferenceRank Rank
        {
            get { return DifferenceRank.Major; }
        }

        public override string ToString()
        {
            return string.Format("{0} only in first: {1}", name, value);
        }
    }
}
