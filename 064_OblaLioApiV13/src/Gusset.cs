namespace OblaLio.Api.V13
{
    /// <summary>
    /// A gusset of a sheet-metal part (IGusset.Master).
    /// </summary>
    public class Gusset : SheetMetalFeature
    {
        internal Gusset(OblaLio.SheetMetal.ISheetMetalGusset subject)
            : base(subject)
        {
        }
    }
}
