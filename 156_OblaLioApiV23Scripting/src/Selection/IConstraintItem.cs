using System.Collections.Generic;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Scripting.Commands;
using OblaLio.Api.V23.Unsupported;
using ScriptFoundation.Source;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Represents a selection item that is a sketch constraint, e.g. a concentric constraint.
	/// </summary>
	public interface IConstraintItem : ISelectionItem
	{
		/// <summary>
		/// Returns whether or not the constraint is satisfied
		/// </summary>
		bool Satisfied { get; }

		/// <summary>
		/// Returns a collection of IDocObjects that this sketch constraint is applied to
		/// </summary>
		ICollection<IDocObject> Selections { get; }

		/// <summary>
		/// Returns the constraint type of this constraint
		/// </summary>
		ConstraintType ConstraintType { get; }
	}
}
