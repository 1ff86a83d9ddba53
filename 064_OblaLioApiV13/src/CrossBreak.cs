namespace OblaLio.Api.V13
{
    /// <summary>
    /// A cross break of a sheet-metal part (ICrossBreak.Master).
    /// </summary>
    public class CrossBreak : DocObject
    {
        internal CrossBreak(OblaLio.SheetMetal.ISheetMetalCrossBreak subject)
            : base(subject)
        {
        }
    }
}
