namespace OblaLio.Api.V17.Analysis
{
    /// <summary>
    /// Which entities are used as proximity sources.
    /// </summary>
    public enum ProximitySizeFunctionSources
    {
        FacesAndEdges,
        Faces,
        Edges
    }
}
