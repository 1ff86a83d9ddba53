namespace OblaLio
{
    public enum HatchFillStyle
    {
        /// <summary>
        /// Hatch is 0 and is therefore the default, while None is 1 rather than 0.
        /// </summary>
        Hatch = 0,
        None = 1,
        Solid = 2,
        // The boundary representation's section fill: the hatch.
        BoundaryRepresentation = Hatch,
    }
}
