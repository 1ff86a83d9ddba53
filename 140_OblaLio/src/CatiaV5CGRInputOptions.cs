namespace OblaLio
{
    /// <summary>
    /// How a CATIA V5 CGR file is read: its facets, its rapid selection model, its facets and
    /// edges, or both (the former "Lightweight" option); or, as the options page offers, as a
    /// connected mesh, as graphics or as solids.
    /// </summary>
    public enum CatiaV5CGRInputOptions
    {
        LoadFacets,
        LoadRapidSelectionModel,
        LoadFacetsAndEdges,
        Both,
        CatiaImportAsConnected,
        CatiaImportAsGraphics,
        CatiaImportAsSolid,
    }
}
