namespace OblaLio.Api.V17
{
    /// <summary>
    /// Export formats of a design window: the ones V17's WindowsExportFormatHelper names, at the
    /// numbers V19 and V23 give them (V17 names no INP, TIN or DISCO, so 14, 16 and 19 stay free).
    /// </summary>
    public enum WindowExportFormat
    {
        AutoCadDwg = 0,
        AutoCadDxf = 1,
        Bmp = 2,
        Jpeg = 3,
        Png = 4,
        Tiff = 5,
        Gif = 6,
        Amf = 7,
        Pov = 8,
        Anf = 9,
        Amm = 10,
        IcepakModel = 11,
        QIF = 12,
        MSH = 13,
        TGF = 15,
        STL = 17,
        FMD = 18
    }
}
