namespace OblaLio.Api.V13
{
    /// <summary>
    /// A marker of a sheet-metal part (IMarker.Master).
    /// </summary>
    public class Marker : DocObject
    {
        internal Marker(OblaLio.SheetMetal.ISheetMetalMarker subject)
            : base(subject)
        {
        }
    }
}
