namespace OblaLio.Api.V19
{
    using System;

    /// <summary>
    /// What DrawingSheet.SetFormat copies from a format sheet besides its format: flags, tested with
    /// (contents &amp; X) != None, so each member is its own bit (V13's values).
    /// </summary>
    [Flags]
    public enum DrawingSheetContents
    {
        None = 0,
        Views = 1,
        BomTables = 2
    }
}
