/*
 * Surface location identified by a part id and a surface id, held in a surface wrapper that
 * supplies equality and hashing.
 */
namespace OblaLio.SpecialResultsFoundation
{
	using ApolloSolutionDefinitionManaged;
	using System.Collections.Generic;
	using System.Linq;

	public class ApolloSurfaceLocation : ApolloLocation, IApolloSurfaceLocation, IApolloLocation
	{
		internal static new IEnumerable<SurfaceLocationWrapper> GetLocationWrappers(IEnumerable<IApolloPartLocation> locations)
		{
			return locations.Select(l => (l as ApolloSurfaceLocation).SurfaceLocationWrapper);
		}

		public static uint AllSurfaces => SurfaceLocationWrapper.AllSurfaces;

		/// <summary>
		/// Null if the held wrapper is another kind, since the as-cast does not throw.
		/// </summary>
		internal SurfaceLocationWrapper SurfaceLocationWrapper { get { return this.locationWrapper as SurfaceLocationWrapper; } }

		public uint PartId => this.SurfaceLocationWrapper.PartId;
		public uint SurfaceId => this.SurfaceLocationWrapper.SurfaceId;

		public ApolloSurfaceLocation(uint partId, uint surfaceId)
		{
			this.locationWrapper = new SurfaceLocationWrapper(partId, surfaceId);
		}

		internal ApolloSurfaceLocation(SurfaceLocationWrapper surfaceLocationWrapper)
		{
			this.locationWrapper = surfaceLocationWrapper;
		}

		/// <summary>
		/// Only another surface location can compare equal; the surface wrappers then decide.
		/// </summary>
		public override bool Equals(object obj)
		{
			var loc = obj as ApolloSurfaceLocation;
			if (loc == null)
			{
				return false;
			}

			return this.SurfaceLocationWrapper.Equals(loc.SurfaceLocationWrapper);
		}

		public override int GetHashCode()
		{
			return this.SurfaceLocationWrapper.GetHashCode();
		}
	}
}
