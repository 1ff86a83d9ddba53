/*
 * Maps a wrapped location to its matching location object by testing its runtime type in turn:
 * global, point, part, surface, then remote source.
 */
namespace OblaLio.SpecialResultsFoundation
{
	using ApolloSolutionDefinitionManaged;

	public static class ApolloLocationFactory
	{
		internal static IApolloLocation Create(LocationBase locationBase)
		{
			if (locationBase as GlobalLocationWrapper != null)
			{
				// The global case returns one shared instance rather than a new object.
				return ApolloGlobalLocation.Instance;
			}
			var pointLocation = locationBase as PointLocationWrapper;
			if (pointLocation != null)
			{
				return new ApolloPointLocation(pointLocation);
			}
			var partLocation = locationBase as PartLocationWrapper;
			if (partLocation != null)
			{
				return new ApolloPartLocation(partLocation);
			}
			var surfaceLocation = locationBase as SurfaceLocationWrapper;
			if (surfaceLocation != null)
			{
				return new ApolloSurfaceLocation(surfaceLocation);
			}
			var remoteSourceLocation = locationBase as RemoteSourceLocationWrapper;
			if (remoteSourceLocation != null)
			{
				return new ApolloRemoteSourceLocation(remoteSourceLocation);
			}
			// Any other wrapper type, and a null input, falls through every test and gives null.
			return null;
		}
	}
}
