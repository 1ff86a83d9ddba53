namespace OblaLio.Api.V13
{
    /// <summary>
    /// A conical bend (IConicalBend.Master).
    /// </summary>
    public class ConicalBend : Bend
    {
        internal ConicalBend(OblaLio.SheetMetal.ISheetMetalBase subject)
            : base(subject)
        {
        }
    }
}
