#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using System;
	using System.Collections.Generic;

	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	/// <summary>
	/// Represents a sketch evaluation pattern definition, a definition of an <see cref="ISSEvaluationPattern">IEvaluationPattern</see>.
	/// </summary>
	public interface ISSEvaluationPatternDef : IEvaluationPatternDef, IDefinition, ICloneable
	{
		/// <summary>
		/// Gets or sets a list of monikers of constraint proxys, which reference positions of an EvaluationSet that the user originally selected.
		/// </summary>
		IList<IMoniker<IEvaluation>> ConstraintProxyMonikers { get; set; }

		/// <summary>
		/// Create an instance of the def. <see cref="ISSEvaluationPattern">IEvaluationPattern</see> class.
		/// </summary>
		/// <param name="context">The context used for the monikers in this Definition.</param>
		ISSEvaluationPattern GetEvaluation(IEvalContext context);

		/// <summary>
		/// Gets the moniker of the datum.
		/// </summary>
		IMoniker<IEvaluation> CenterMoniker { get; }
	}
}
#pragma warning restore 1591
