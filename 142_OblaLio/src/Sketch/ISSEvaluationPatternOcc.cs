#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	/// <summary>
	/// Represents a sketch evaluation pattern occurrence.
	/// </summary>
	public interface ISSEvaluationPatternOcc : ISSEvaluationPattern, IOccurrence<ISSEvaluationPattern>, IOccurrence, IHasMoniker<IOccurrence>, IPatternBaseOcc, IOccurrence<IPatternBase>, IEvaluationOcc, IOccurrence<IEvaluation>
	{
		/// <summary>
		/// Gets the original (belonging to the same part) that this pattern is a copy of.
		/// </summary>
		ISSEvaluationPattern Original { get; }

		/// <summary>
		/// Gets the master that this pattern is a copy of.
		/// </summary>
		ISSEvaluationPattern Master { get; }
	}
}
#pragma warning restore 1591
