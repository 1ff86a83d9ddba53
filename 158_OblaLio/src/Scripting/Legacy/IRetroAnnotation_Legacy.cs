namespace OblaLio.Scripting.Legacy
{
	/// <summary>
	/// An evaluation annotation that also goes back to the smart variable already bound to its
	/// evaluation, whose search is then refreshed.
	/// </summary>
	public interface IRetroAnnotation_Legacy : IEvalAnnotation_Legacy
	{
	}
}
