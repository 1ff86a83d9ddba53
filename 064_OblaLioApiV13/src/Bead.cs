namespace OblaLio.Api.V13
{
    /// <summary>
    /// A bead of a sheet-metal part (IBead.Master).
    /// </summary>
    public class Bead : SheetMetalFeature
    {
        internal Bead(OblaLio.SheetMetal.ISheetMetalBead subject)
            : base(subject)
        {
        }
    }
}
