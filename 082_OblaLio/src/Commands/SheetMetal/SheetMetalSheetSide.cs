namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Which side of the sheet a sheet metal pull works from. The settings kept between sessions
    /// (OblaLio.SheetMetalToolOptionsSetting.SheetMetalSheetSide) mirror these members by name.
    /// </summary>
    public enum SheetMetalSheetSide
    {
        Automatic,
        FromInside,
        FromOutside,
        SheetSurface,
        SheetOffset,
    }
}
