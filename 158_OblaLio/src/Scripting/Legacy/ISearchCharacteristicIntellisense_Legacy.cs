/*
 * Declares a weighted legacy search characteristic that returns its smart variable matches as an
 * indexed list.
 */
using ScriptFoundation.Source;
using OblaLio.Scripting;
using System.Collections.Generic;

namespace OblaLio.Scripting.Legacy
{
	[ScriptIntellisenseIgnoreOtherMembers()]
	public interface ISearchCharacteristicIntellisense_Legacy : IWeightedCharacteristicIntellisense_Legacy
	{
		IList<ISmartVariableMatchIntellisense_Legacy> GetMatches();
	}
}
