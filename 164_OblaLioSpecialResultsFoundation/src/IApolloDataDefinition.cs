namespace OblaLio.SpecialResultsFoundation
{
	/// <summary>
	/// One set of values of a boundary condition (the record the time manager keeps for each time).
	/// </summary>
	public interface IApolloDataDefinition
	{
	}
}
