/*
 * A script-facing search characteristic view with weighted data plus a GetMatches list.
 */
using System.Collections.Generic;

namespace OblaLio {
	[ScriptFoundation.Source.ScriptIntellisenseIgnoreOtherMembers]
	public interface ISearchCharacteristicIntellisense : IWeightedCharacteristicIntellisense{
		IList<ISmartVariableMatchIntellisense> GetMatches();
	}
}
