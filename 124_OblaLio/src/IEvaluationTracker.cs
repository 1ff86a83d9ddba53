namespace OblaLio
{
	/// <summary>
	/// Tracks what becomes of evaluations while a command runs; a command hands it on, and each reader takes the
	/// kind it knows, such as <see cref="INominalBodyTracker"/>.
	/// </summary>
	public interface IEvaluationTracker
	{
	}
}
