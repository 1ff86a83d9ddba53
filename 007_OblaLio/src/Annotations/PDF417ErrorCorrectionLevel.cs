namespace OblaLio.Annotations
{
    /// <summary>
    /// The error correction level of a PDF417 barcode: Level0 to Level8 are the symbology's levels
    /// (their value is the level), Default leaves the choice to the barcode generator.
    /// </summary>
    public enum PDF417ErrorCorrectionLevel : int
    {
        Default = -1,
        Level0 = 0,
        Level1 = 1,
        Level2 = 2,
        Level3 = 3,
        Level4 = 4,
        Level5 = 5,
        Level6 = 6,
        Level7 = 7,
        Level8 = 8,
    }
}
