/*
 * Smart variables as scripts see them. A trimmed intellisense view covers match, state,
 * characteristics and unbinding. The full interface adds the occurrence variable, temporary and
 * last matches, a recorded moniker and type resolution.
 */
using System.Collections.Generic;
using TypeDerivationContracts.HelperTypes;
using ScriptFoundation.Source;
using TypeDerivationContracts.Namespace;

namespace OblaLio {
	[ScriptIntellisenseIgnoreOtherMembers]
	public interface IScriptSmartVariableIntellisense : IScriptObjectIntellisense{
		ISmartVariableMatchIntellisense Match { get; }
		SmartVariableState State { get; }
		IList<ISearchCharacteristicIntellisense> SearchCharacteristics { get; }
		IList<IRefineCharacteristicIntellisense> RefineCharacteristics { get; }
		void Unbind();
		IList<ISmartVariableMatchIntellisense> GetMatches();
	}

	public interface IScriptSmartVariable :
		IScriptSmartVariableIntellisense,
		IScriptObject,
		ITypeResolver,
		IDynamicTypeResolver{

		IOccurrenceSmartVariable OccurrenceSmartVariable { get; }
		ISmartVariableMatch TempMatch { get; }
		/// <summary>
		/// Returns the match and sets the temp flag through an out parameter, and onOpen defaults
		/// to false.
		/// </summary>
		ISmartVariableMatch GetLastMatch(out bool temp, bool onOpen = false);
		string RecordedMoniker { get; }
		void ReplaceOccurenceSmartVariable(IOccurrenceSmartVariable occurrenceSmartVariable);
	}
}
