namespace OblaLio.Api.V23.Analysis
{
  internal static class ProximitySizeFunctionSourcesHelper
  {
    /// <summary>
    /// A null input maps to FacesAndEdges, the same value returned for an unmatched member, so the
    /// caller cannot tell a missing setting from an explicit FacesAndEdges.
    /// </summary>
    public static ProximitySizeFunctionSources ToExternal(this ProximitySizeFunctionSourcesType? proximitySizeFuction)
    {
      if (!proximitySizeFuction.HasValue)
      {
        return ProximitySizeFunctionSources.FacesAndEdges;
      }

      if (proximitySizeFuction.HasValue)
      {
        switch (proximitySizeFuction)
        {
          case ProximitySizeFunctionSourcesType.FacesAndEdges:
            return ProximitySizeFunctionSources.FacesAndEdges;
          case ProximitySizeFunctionSourcesType.Faces:
            return ProximitySizeFunctionSources.Faces;
          case ProximitySizeFunctionSourcesType.Edges:
            return ProximitySizeFunctionSources.Edges;
          default:
            break;
        }
      }
      return ProximitySizeFunctionSources.FacesAndEdges;
    }
    /// <summary>
    /// An unmatched public value falls back to FacesAndEdges, keeping the round trip within the
    /// three known members.
    /// </summary>
    public static ProximitySizeFunctionSourcesType ToInternal(this ProximitySizeFunctionSources proximitySizeFuctionValue)
    {
      switch (proximitySizeFuctionValue)
      {
        case ProximitySizeFunctionSources.FacesAndEdges:
          return ProximitySizeFunctionSourcesType.FacesAndEdges;
        case ProximitySizeFunctionSources.Faces:
          return ProximitySizeFunctionSourcesType.Faces;
        case ProximitySizeFunctionSources.Edges:
          return ProximitySizeFunctionSourcesType.Edges;
        default:
          break;
      }

      return ProximitySizeFunctionSourcesType.FacesAndEdges;
    }
  }
}
