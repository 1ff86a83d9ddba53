namespace OblaLio.Api.V13
{
    /// <summary>
    /// An axis of a coordinate system (ICoordinateAxis.Master).
    /// </summary>
    public class CoordinateAxis : DocObject
    {
        internal CoordinateAxis(OblaLio.ICoordinateSystemAxis subject)
            : base(subject)
        {
        }
    }
}
