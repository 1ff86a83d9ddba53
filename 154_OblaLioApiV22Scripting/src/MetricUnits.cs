namespace OblaLio.Api.V22
{
    /// <summary>
    /// A document's metric units, as V23's, with the member the V22 callers use.
    /// </summary>
    public class MetricUnits
    {
        private readonly V23.MetricUnits inner;

        internal MetricUnits(V23.MetricUnits inner)
        {
            this.inner = inner;
        }

        /// <summary>
        /// The unit of length (V23's value of the same name).
        /// </summary>
        public MetricLengthUnit Length
        {
            get { return (MetricLengthUnit)(int)inner.Length; }
        }
    }
}
