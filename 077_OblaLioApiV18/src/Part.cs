namespace OblaLio.Api.V18
{
    /// <summary>
    /// Wrapper of a master part (as V19's Part): the parent of the part's design curves and
    /// curve groups. DocObjectHelper makes it for every part that is no occurrence.
    /// </summary>
    public class Part : DocObject, IDesignCurveParent, IPart
    {
        internal Part(OblaLio.IPart subject)
            : base(subject)
        {
        }

        /// <summary>
        /// A master part is its own master.
        /// </summary>
        public IPart Master
        {
            get { return this; }
        }
    }
}
