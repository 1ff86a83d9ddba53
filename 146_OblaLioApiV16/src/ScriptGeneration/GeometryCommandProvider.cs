namespace OblaLio.Api.V16.ScriptGeneration
{
    /// <summary>
    /// The categories of the geometry script commands.
    /// </summary>
    public static class GeometryCommandProvider
    {
        /// <summary>The category of the facet (mesh) commands.</summary>
        public const string FacetCategoryName = "Facets";
    }
}
