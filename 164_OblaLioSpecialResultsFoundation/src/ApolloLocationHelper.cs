/*
 * Converts a boundary condition's wrapped locations into location objects and maps location
 * objects back to their wrappers, each as a lazily evaluated LINQ sequence.
 */
namespace OblaLio.SpecialResultsFoundation
{
	using ApolloSolutionDefinitionManaged;
	using System.Collections.Generic;
	using System.Linq;

	public class ApolloLocationHelper
	{
		public static IEnumerable<IApolloLocation> GetApolloLocations(INominalBoundaryCondition bc)
		{
			// Wrapper types the factory does not recognise come through as null elements.
			return bc.Definition.GetSolutionItemLocations().Select(l => ApolloLocationFactory.Create(l));
		}

		public static bool HasSingleGlobalLocation(INominalBoundaryCondition bc)
		{
			Argument.IsNotNull("bc", bc);

			// True only when there is exactly one location and it equals the global wrapper
			// instance, as judged by the list's default equality.
			var locations= bc.Definition.GetSolutionItemLocations().ToList();
			return locations.Count == 1 && locations.Contains(GlobalLocationWrapper.Instance);
		}

		internal static IEnumerable<LocationBase> GetLocationWrappers(IEnumerable<IApolloLocation> locations)
		{
			// Each element must be an ApolloLocation or subclass; otherwise the cast gives null
			// and reading the wrapper throws when the sequence is enumerated.
			return locations.Select(l => (l as ApolloLocation).LocationWrapper);
		}

		internal static IEnumerable<SurfaceLocationWrapper> GetSurfaceLocationWrappers(IEnumerable<IApolloSurfaceLocation> locations)
		{
			return locations.Select(l => (l as ApolloSurfaceLocation).SurfaceLocationWrapper);
		}

		internal static IEnumerable<PartLocationWrapper> GetPartLocationWrappers(IEnumerable<IApolloPartLocation> locations)
		{
			return locations.Select(l => (l as ApolloPartLocation).PartLocationWrapper);
		}
	}
}
