/*
 * Point location holding a point wrapper, built from coordinates or an existing wrapper, with X, Y
 * and Z read from that wrapper.
 */
namespace OblaLio.SpecialResultsFoundation
{
	using ApolloSolutionDefinitionManaged;
	using System.Collections.Generic;
	using System.Linq;

	public class ApolloPointLocation : ApolloLocation, IApolloPointLocation, IApolloLocation
	{
		/// <summary>
		/// Each element must be an ApolloPointLocation, or the cast yields null and the wrapper
		/// read throws on enumeration.
		/// </summary>
		internal static new IEnumerable<PointLocationWrapper> GetLocationWrappers(IEnumerable<IApolloPointLocation> locations)
		{
			return locations.Select(l => (l as ApolloPointLocation).PointLocationWrapper);
		}

		/// <summary>
		/// Null if the held wrapper is another kind, in which case the coordinate properties throw.
		/// </summary>
		internal PointLocationWrapper PointLocationWrapper { get { return this.locationWrapper as PointLocationWrapper; } }

		public double X => this.PointLocationWrapper.X;

		public double Y => this.PointLocationWrapper.Y;

		public double Z => this.PointLocationWrapper.Z;

		internal ApolloPointLocation(PointLocationWrapper pointLocationWrapper)
		{
			this.locationWrapper = pointLocationWrapper;
		}

		public ApolloPointLocation(double x, double y, double z)
		{
			this.locationWrapper = new PointLocationWrapper(x, y, z);
		}

		/// <summary>
		/// Anything that is not a point location compares unequal; otherwise the point wrappers
		/// decide.
		/// </summary>
		public override bool Equals(object obj)
		{
			var loc = obj as ApolloPointLocation;
			if (loc == null)
			{
				return false;
			}

			return this.PointLocationWrapper.Equals(loc.PointLocationWrapper);
		}

		public override int GetHashCode()
		{
			return this.PointLocationWrapper.GetHashCode();
		}
	}
}
