namespace OblaLio
{
	/// <summary>
	/// A face pattern member seen through an instance.
	/// </summary>
	public interface IPatternMemberOcc : IPatternMember, IOccurrence<IPatternMember>, IPatternMemberBaseOcc, IOccurrence<IPatternMemberBase>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>, ITransformOcc
	{
		new IPatternMember Original { get; }

		new IPatternMember Master { get; }
	}
}
