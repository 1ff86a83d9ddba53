namespace OblaLio.Api.V13
{
    /// <summary>
    /// A bend about an axis between two flanges (IAxialBend.Master).
    /// </summary>
    public class AxialBend : Bend
    {
        internal AxialBend(OblaLio.SheetMetal.ISheetMetalJunction subject)
            : base(subject)
        {
        }
    }
}
