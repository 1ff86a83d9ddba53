namespace OblaLio.Api.V16.ScriptGeneration
{
    /// <summary>
    /// The groups of the geometry script commands within their category.
    /// </summary>
    public static class GeometryCommandGroups
    {
        public const string FacetSmooth = "Smooth";

        public const string FacetShell = "Shell";

        public const string FacetSplit = "Split";

        public const string FacetSubtract = "Subtract";

        public const string FacetThicken = "Thicken";
    }
}
