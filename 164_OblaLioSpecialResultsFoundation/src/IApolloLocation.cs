namespace OblaLio.SpecialResultsFoundation
{
	/// <summary>
	/// A place a solution item or a result refers to: a point, a part, a face of a part, a remote source or the whole model. The solver location each stands for is kept by its implementation.
	/// </summary>
	public interface IApolloLocation
	{
	}
}
