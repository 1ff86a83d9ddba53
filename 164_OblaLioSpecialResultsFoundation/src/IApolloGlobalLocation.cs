namespace OblaLio.SpecialResultsFoundation
{
	/// <summary>
	/// The whole model, with no transformation from global space.
	/// </summary>
	public interface IApolloGlobalLocation : IApolloLocation
	{
	}
}
