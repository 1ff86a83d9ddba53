namespace OblaLio.SheetMetal
{
    /// <summary>
    /// Questions asked of a sheet metal junction by its type.
    /// </summary>
    public static class SheetMetalJunctionExtensions
    {
        /// <summary>
        /// Whether the junction is a flange junction (a flange on both sides).
        /// </summary>
        public static bool IsFlangeJunction(this ISheetMetalJunction junction)
        {
            return junction.Type == SheetMetalJunctionType.Flange;
        }
    }
}
