/*
 * Base for location types that hold a wrapped location and take equality and hash codes from it.
 */
namespace OblaLio.SpecialResultsFoundation
{
	using ApolloSolutionDefinitionManaged;

	public class ApolloLocation : IApolloLocation
	{
		/// <summary>
		/// Set by each subclass constructor; Equals and GetHashCode read it through the virtual
		/// property.
		/// </summary>
		protected LocationBase locationWrapper;
		internal virtual LocationBase LocationWrapper { get { return locationWrapper; } }

		public override bool Equals(object obj)
		{
			var loc = obj as ApolloLocation;
			if (loc == null)
			{
				return false;
			}

			// Anything that is not an ApolloLocation compares unequal; otherwise the wrapped
			// locations decide.
			return this.LocationWrapper.Equals(loc.LocationWrapper);
		}

		public override int GetHashCode()
		{
			return this.LocationWrapper.GetHashCode();
		}
	}
}
