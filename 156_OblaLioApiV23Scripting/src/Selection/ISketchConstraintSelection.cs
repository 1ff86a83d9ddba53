using System.Collections.Generic;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Unsupported;
using ScriptFoundation.Source;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Represents a selection of Sketch Constraints.
	/// </summary>
	public interface ISketchConstraintSelection : ITypedSelection< IConstraintItem, ISketchConstraintSelection>
	{
		/// <summary>
		/// Represents a collection of sketch constraints in this selection.
		/// Throws an exception if the underlying objects are inaccessible due to hidden/invisible selection items.
		/// </summary>
		ICollection<IConstraintItem> Constraints { get; }

		/// <summary>
		/// Returns a subset of the current selection containing sketch constraints with the specified constraint type.
		/// </summary>
		/// <param name="type">The desired constraint type.</param>
		/// <returns>A subset of the current selection containing sketch constraints with the specified constraint type.</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		ISketchConstraintSelection FilterByType(ConstraintType type);

		/// <summary>
		/// Returns a selection of sketch constraint items that are satisfied.
		/// </summary>
		/// <returns>A selection of sketch constraint items that are satisfied.</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		ISketchConstraintSelection FilterBySatisfied();

		/// <summary>
		/// Returns a selection of sketch constraint items that are not satisfied.
		/// </summary>
		/// <returns>A selection of sketch constraint items that are not satisfied.</returns>
		[ScriptIntellisenseCustomUsage("Filter")]
		ISketchConstraintSelection FilterByNotSatisfied();
	}
}
