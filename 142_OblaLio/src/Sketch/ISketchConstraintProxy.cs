#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using System.Collections.Generic;

	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	/// <summary>
	/// Evaluated proxy that stands for one constraint handed to the 2D solver.
	/// </summary>
	public interface ISketchConstraintProxy : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IGenericConstraintProxy, IGenericSCProxy
	{
		/// <summary>
		/// The definition this proxy was created from. It holds the selection monikers and the
		/// constraint type.
		/// </summary>
		ISketchConstraintProxyDef Definition { get; }

		/// <summary>
		/// Returns a list with found DimensionSelections, every item represents the respective selection
		/// of one dimension, except for fixed, where an extra helpPoint exists.
		/// </summary>
		IList<SketchSelection> DimensionSelections { get; }

		/// <summary>
		/// Gets the constraint type for this constraint.
		/// </summary>
		ConstraintType ConstraintType { get; }

		/// <summary>
		/// <see cref="IHasHighlight.IsHighlighted"/>
		/// </summary>
		bool IsHighlighted { get; set; }

		/// <summary>
		/// Gets the helper class for the <see cref="OblaLio.DCMSketch"/> library.
		/// </summary>
		OblaLio.DCMSketch.IDCMConstraintProxy DCMHelper { get; }

		/// <summary>
		/// Gets whether or not this constraint is up to date in the DCM.
		/// </summary>
		bool Satisfied { get; }
	}
}
#pragma warning restore 1591
