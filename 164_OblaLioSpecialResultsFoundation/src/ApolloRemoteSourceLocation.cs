/*
 * Location made of a source point and a set of target locations, all stored in one remote-source
 * wrapper. Construction unwraps the source and each target to its wrapper; reading Source or
 * Targets builds fresh location objects from the stored wrappers.
 */
namespace OblaLio.SpecialResultsFoundation
{
	using ApolloSolutionDefinitionManaged;
	using System.Collections.Generic;
	using System.Linq;

	public class ApolloRemoteSourceLocation : ApolloLocation, IApolloRemoteSourceLocation, IApolloLocation
	{
		internal static new IEnumerable<RemoteSourceLocationWrapper> GetLocationWrappers(IEnumerable<IApolloRemoteSourceLocation> locations)
		{
			return locations.Select(l => (l as ApolloRemoteSourceLocation).RemoteSourceLocationWrapper);
		}

		internal RemoteSourceLocationWrapper RemoteSourceLocationWrapper { get { return this.locationWrapper as RemoteSourceLocationWrapper; } }
		/// <summary>
		/// Rebuilt through the factory on every read, so each enumeration creates new objects; they
		/// compare by their wrappers, not by reference.
		/// </summary>
		public IEnumerable<IApolloLocation> Targets => this.RemoteSourceLocationWrapper.Targets.Select(t => ApolloLocationFactory.Create(t));

		/// <summary>
		/// A new point location is created on each read.
		/// </summary>
		public IApolloPointLocation Source => new ApolloPointLocation(this.RemoteSourceLocationWrapper.Source);

		public ApolloRemoteSourceLocation(IApolloPointLocation source, IEnumerable<IApolloLocation>targets)
		{
			// Source must be an ApolloPointLocation and each target an ApolloLocation; targets
			// goes in as a lazy sequence, so when it is enumerated depends on the wrapper
			// constructor.
			this.locationWrapper = new RemoteSourceLocationWrapper((source as ApolloPointLocation).PointLocationWrapper, targets.Select(t => (t as ApolloLocation).LocationWrapper));
		}

		internal ApolloRemoteSourceLocation(RemoteSourceLocationWrapper remoteSourceLocationWrapper)
		{
			this.locationWrapper = remoteSourceLocationWrapper;
		}

		public override bool Equals(object obj)
		{
			var loc = obj as ApolloRemoteSourceLocation;
			if (loc == null)
			{
				return false;
			}

			return this.RemoteSourceLocationWrapper.Equals(loc.RemoteSourceLocationWrapper);
		}

		public override int GetHashCode()
		{
			return this.RemoteSourceLocationWrapper.GetHashCode();
		}
	}
}
