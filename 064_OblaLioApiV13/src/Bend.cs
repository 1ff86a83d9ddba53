namespace OblaLio.Api.V13
{
    /// <summary>
    /// The base of the bends of a sheet-metal part (IBend.Master).
    /// </summary>
    public abstract class Bend : SheetMetalFeature
    {
        internal Bend(OblaLio.SheetMetal.ISheetMetalBase subject)
            : base(subject)
        {
        }
    }
}
