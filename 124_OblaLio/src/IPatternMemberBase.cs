using OblaLio.Geometry;

namespace OblaLio
{
	/// <summary>
	/// One member of a pattern: where it sits and which pattern it belongs to.
	/// </summary>
	public interface IPatternMemberBase : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IBounded
	{
		IPatternBase Pattern { get; }

		/// <summary>
		/// The member's placement relative to the pattern's seed.
		/// </summary>
		Matrix Transform { get; set; }
	}
}
