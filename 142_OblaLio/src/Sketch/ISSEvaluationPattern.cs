#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	/// <summary>
	/// Represents a sketch evaluation pattern, an instance of an <see cref="ISSEvaluationPatternDef">IEvaluationPatternDef</see>.
	/// </summary>
	public interface ISSEvaluationPattern : IEvaluationPattern, IPatternBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IEvaluationPattern>
	{
		/// <summary>
		/// The PatternDef object used to create this instance.
		/// </summary>
		ISSEvaluationPatternDef Definition { get; }

		/// <summary>
		/// Gets the datum that this pattern is based on.
		/// </summary>
		IDatum Datum { get; }
	}
}
#pragma warning restore 1591
