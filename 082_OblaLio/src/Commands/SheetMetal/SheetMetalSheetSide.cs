namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Which side of the sheet a sheet metal pull works from. The settings kept between sessions
    /// (OblaLio.SheetMetalToolOptionsSetting.SheetMetalSheetSide) mirror these members by name.
    /// Inside, Outside, Offset and Above are the older spellings of FromInside, FromOutside,
    /// SheetOffset and Automatic.
    /// </summary>
    public enum SheetMetalSheetSide
    {
        Automatic,
        FromInside,
        FromOutside,
        SheetSurface,
        SheetOffset,
        Above = Automatic,
        Inside = FromInside,
        Outside = FromOutside,
        Offset = SheetOffset,
    }
}
