namespace OblaLio.Api.V13
{
    /// <summary>
    /// A datum plane of a part (IDatumPlane.Master).
    /// </summary>
    public class DatumPlane : DocObject
    {
        internal DatumPlane(OblaLio.IDatum subject)
            : base(subject)
        {
        }
    }
}
