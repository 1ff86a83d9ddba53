namespace OblaLio.UserInterface
{
    /// <summary>
    /// Numeric values are fixed explicitly, so stored values keep their meaning; do not renumber.
    /// </summary>
    public enum DisplaySheetMetalHemType
    {
        /// <summary>
        /// Independent of bend radius.
        /// </summary>
        Simple = 0,
        /// <summary>
        /// Length is proportional to bend radius.
        /// </summary>
        UBend = 1,
        /// <summary>
        /// Length is proportional to bend radius, slanted back.
        /// </summary>
        Teardrop = 2,
        /// <summary>
        /// Length is independent of bend radius and wraps around the bend radius.
        /// </summary>
        Rolled = 3,
        /// <summary>
        /// Display no bend relief.
        /// </summary>
        None = 4,
        /// <summary>
        /// A flat flange, an edge pulled with no hem (144 SheetMetalEdgePuller outside hem mode):
        /// the same as None.
        /// </summary>
        Flat = None
    }
}
