namespace OblaLio.Api.V17.Analysis
{
	/// <summary>
	/// Converts proximity sources between the internal nullable type and the public enum (as
	/// V19's); null or an unlisted value reads as FacesAndEdges.
	/// </summary>
	static class ProximitySizeFunctionSourcesHelper
	{
		public static ProximitySizeFunctionSources ToExternal( this ProximitySizeFunctionSourcesType? proximitySizeFunctionSources )
		{
			if( !proximitySizeFunctionSources.HasValue ) return ProximitySizeFunctionSources.FacesAndEdges;
			switch( proximitySizeFunctionSources.Value )
			{
				case ProximitySizeFunctionSourcesType.FacesAndEdges: return ProximitySizeFunctionSources.FacesAndEdges;
				case ProximitySizeFunctionSourcesType.Faces: return ProximitySizeFunctionSources.Faces;
				case ProximitySizeFunctionSourcesType.Edges: return ProximitySizeFunctionSources.Edges;
				default: return ProximitySizeFunctionSources.FacesAndEdges;
			}
		}

		public static ProximitySizeFunctionSourcesType ToInternal( this ProximitySizeFunctionSources proximitySizeFunctionSourcesValue )
		{
			switch( proximitySizeFunctionSourcesValue )
			{
				case ProximitySizeFunctionSources.FacesAndEdges: return ProximitySizeFunctionSourcesType.FacesAndEdges;
				case ProximitySizeFunctionSources.Faces: return ProximitySizeFunctionSourcesType.Faces;
				case ProximitySizeFunctionSources.Edges: return ProximitySizeFunctionSourcesType.Edges;
				default: return ProximitySizeFunctionSourcesType.FacesAndEdges;
			}
		}
	}
}
