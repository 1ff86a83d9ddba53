namespace OblaLio.Xml.Schema
{
    /// <summary>
    /// A difference told by a message, e.g. "1 &lt; 2" or "Reordered 0 -- 2".
    /// </summary>
    internal class DifferenceReason : Difference
    {
        private readonly string reason;

        public DifferenceReason(string reason)
        {
            this.reason = reason;
        }

        public override DifferenceRank Rank
        {
            get { return DifferenceRank.Major; }
        }

        public override string ToString()
        {
            return reason;
        }
    }
}
