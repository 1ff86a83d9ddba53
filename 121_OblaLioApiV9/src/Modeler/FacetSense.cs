namespace OblaLio.Api.V9.Modeler
{
    /// <summary>
    /// The orientation of the facet loops of a tessellation: left-handed facets come unstitched,
    /// right-handed ones stitched.
    /// </summary>
    public enum FacetSense
    {
        LeftHanded,
        RightHanded
    }
}
