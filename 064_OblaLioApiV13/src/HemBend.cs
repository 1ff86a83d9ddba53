namespace OblaLio.Api.V13
{
    /// <summary>
    /// A hem (IHemBend.Master).
    /// </summary>
    public class HemBend : Bend
    {
        internal HemBend(OblaLio.SheetMetal.ISheetMetalHem subject)
            : base(subject)
        {
        }
    }
}
