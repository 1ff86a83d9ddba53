namespace OblaLio.Api.V13
{
    /// <summary>
    /// A coordinate system of a part (ICoordinateSystem.Master).
    /// </summary>
    public class CoordinateSystem : DocObject
    {
        internal CoordinateSystem(OblaLio.ICoordinateSystem subject)
            : base(subject)
        {
        }
    }
}
