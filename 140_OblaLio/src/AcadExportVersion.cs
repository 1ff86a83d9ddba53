namespace OblaLio
{
    /// <summary>
    /// The DWG/DXF release a drawing is exported as, oldest first.
    /// </summary>
    public enum AcadExportVersion
    {
        R14,
        R2000,
        R2004,
        R2007,
        R2010,
        R2013,
        Release2013 = R2013,
        R2018,
        R2020,
        /// <summary>The 2023 release format.</summary>
        R23,
    }
}
