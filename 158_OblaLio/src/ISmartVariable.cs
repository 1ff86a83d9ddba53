/*
 * A persisted smart variable whose search-and-refine info is set, read and cleared. Matches are
 * sought under optional acceptance criteria, and state is judged against criteria. Search and
 * refine characteristics are listed, and refinements can be removed one at a time.
 */
using System.Collections.Generic;
using ScriptFoundation.Source;
using TypeDerivationContracts.Namespace;

namespace OblaLio {
    public interface ISmartVariable : IPersistedScriptObject {
        void SetSearchInfo( ISmartVariableSearchAndRefineInfo info );
		ISmartVariableSearchAndRefineInfo GetSearchInfo();

		ushort? MaxSearchOrder { get; set; }
        string TypeName { get; }

		IList<ISmartVariableMatch> Matches { get; }
		ISmartVariable Parent { get; }
		SmartVariableState State( ISmartVariableAcceptanceCriteria criteria );
		ISmartVariableMatch GetLastMatch( out bool temp, bool onOpen = false );
		/// <summary>
		/// Criteria defaults to null, so Match can be called with no argument.
		/// </summary>
		ISmartVariableMatch Match( ISmartVariableAcceptanceCriteria criteria = null );
		void Unbind();
		void ClearSearchInfo();

		IList<ISearchCharacteristicIntellisense> SearchCharacteristics { get; }
		IList<IRefineCharacteristicIntellisense> RefineCharacteristics { get; }
		void RemoveRefinement( IRefineCharacteristicIntellisense refinement );
	}
}
