namespace OblaLio.Api.V13
{
    /// <summary>
    /// The units of a document object (IHasUnits.Units).
    /// </summary>
    public class Units : DocObject
    {
        internal Units(OblaLio.IObjectUnits subject)
            : base(subject)
        {
        }
    }
}
