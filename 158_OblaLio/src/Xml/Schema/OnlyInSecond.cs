namespace OblaLio.Xml.Schema
{
    /// <summary>
    /// A value that the second side has and the first lacks.
    /// </summary>
    internal class OnlyInSecond : Difference
    {
        private readonly string name;
        private readonly object value;

        public OnlyInSecond(string name, object value)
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
            return string.Format("{0} only in second: {1}", name, value);
        }
    }
}
