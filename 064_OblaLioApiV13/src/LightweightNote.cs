namespace OblaLio.Api.V13
{
    /// <summary>
    /// A lettering note of a sheet-metal part (ILightweightNote.Master).
    /// </summary>
    public class LightweightNote : DocObject
    {
        internal LightweightNote(OblaLio.SheetMetal.ISheetMetalText subject)
            : base(subject)
        {
        }
    }
}
