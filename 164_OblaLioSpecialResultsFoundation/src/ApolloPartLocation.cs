/*
 * Part location backed by a part wrapper, created from a part id or an existing wrapper, with a
 * lazily created shared all-parts location.
 */
namespace OblaLio.SpecialResultsFoundation
{
	using ApolloSolutionDefinitionManaged;
	using System.Collections.Generic;
	using System.Linq;

	public class ApolloPartLocation : ApolloLocation, IApolloPartLocation, IApolloLocation
	{
		/// <summary>
		/// Built on the first read of AllPartsLocation and returned on every later read.
		/// </summary>
		private static ApolloPartLocation allPartsLocation;
		
		/// <summary>
		/// Hides the base name; each element must be an ApolloPartLocation, or the cast yields null
		/// and the wrapper read throws on enumeration.
		/// </summary>
		internal static new IEnumerable<PartLocationWrapper> GetLocationWrappers(IEnumerable<IApolloPartLocation> locations)
		{
			return locations.Select(l => (l as ApolloPartLocation).PartLocationWrapper);
		}

		public static uint AllParts => PartLocationWrapper.AllParts;

		public static ApolloPartLocation AllPartsLocation
		{
			get
			{
				if (allPartsLocation == null)
				{
					allPartsLocation = new ApolloPartLocation(PartLocationWrapper.AllPartsLocation);
				}
				return allPartsLocation;
			}
		}

		/// <summary>
		/// Null if the held wrapper is another kind, since the as-cast does not throw.
		/// </summary>
		internal PartLocationWrapper PartLocationWrapper { get { return this.locationWrapper as PartLocationWrapper; } }

		public uint PartId => this.PartLocationWrapper.PartId;

		internal ApolloPartLocation(PartLocationWrapper partLocationWrapper)
		{
			this.locationWrapper = partLocationWrapper;
		}

		public ApolloPartLocation(uint partId)
		{
			this.locationWrapper = new PartLocationWrapper(partId);
		}

		/// <summary>
		/// Only another part location can compare equal; a base instance or other subclass returns
		/// false, and the part wrappers decide the rest.
		/// </summary>
		public override bool Equals(object obj)
		{
			var loc = obj as ApolloPartLocation;
			if (loc == null)
			{
				return false;
			}

			return this.PartLocationWrapper.Equals(loc.PartLocationWrapper);
		}

		public override int GetHashCode()
		{
			return this.PartLocationWrapper.GetHashCode();
		}
	}
}
