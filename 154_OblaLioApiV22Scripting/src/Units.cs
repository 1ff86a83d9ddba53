namespace OblaLio.Api.V22
{
    /// <summary>
    /// A document's units, as V23's, with the member the V22 callers use.
    /// </summary>
    public class Units
    {
        private readonly V23.Units inner;

        internal Units(V23.Units inner)
        {
            this.inner = inner;
        }

        public MetricUnits MetricUnits
        {
            get { return new MetricUnits(inner.MetricUnits); }
        }
    }
}
