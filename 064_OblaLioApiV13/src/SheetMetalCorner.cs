namespace OblaLio.Api.V13
{
    /// <summary>
    /// A corner relief of a sheet-metal part (ISheetMetalCorner.Master).
    /// </summary>
    public class SheetMetalCorner : SheetMetalFeature
    {
        internal SheetMetalCorner(OblaLio.SheetMetal.ISheetMetalCornerRelief subject)
            : base(subject)
        {
        }
    }
}
