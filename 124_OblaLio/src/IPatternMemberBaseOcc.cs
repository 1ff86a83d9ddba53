namespace OblaLio
{
	/// <summary>
	/// A pattern member seen through an instance.
	/// </summary>
	public interface IPatternMemberBaseOcc : IPatternMemberBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IOccurrence<IPatternMemberBase>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>
	{
		new IPatternMemberBase Original { get; }

		new IPatternMemberBase Master { get; }
	}
}
