/*
 * Declares the intellisense-visible part of a legacy smart variable: its state, an unbind call,
 * its matches, and its search and refine characteristics.
 */
using ScriptFoundation.Source;
using System.Collections.Generic;

namespace OblaLio.Scripting.Legacy
{
	[ScriptIntellisenseIgnoreOtherMembers()]
	public interface ISmartVariableIntellisense_Legacy : IScriptObjectIntellisense_Legacy
	{
		/// <summary>
		/// Several SmartVariableState_Legacy names share one value, so BoundDeleted, BindingFailure
		/// and Deleted compare equal, as do Unbound and Created.
		/// </summary>
		SmartVariableState_Legacy State { get; }
		void Unbind();

		IList<ISmartVariableMatchIntellisense_Legacy> GetMatches();

		ICollection<ISearchCharacteristicIntellisense_Legacy> GetSearchCharacteristics();
		ICollection<IRefineCharacteristicIntellisense_Legacy> GetRefineCharacteristics();
	}
}
