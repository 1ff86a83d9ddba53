namespace OblaLio.Api.V17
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
    }
}
