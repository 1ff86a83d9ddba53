namespace OblaLio.Xml.Schema
{
    /// <summary>
    /// In Match mode: a required key differs, so the two values are not the same item.
    /// </summary>
    internal class MismatchDifference : Difference
    {
        public override DifferenceRank Rank
        {
            get { return DifferenceRank.Major; }
        }

        public override string ToString()
        {
            return "Mismatch";
        }
    }
}
