/*
 * Replay-time operations on a document: Guid version maps, reassigning the root and contents from
 * definitions or from another Document, replacing ids through IEvalIdSwitchInfo maps, removing or
 * setting definitions, and merging version lists.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
	public interface IReplayDocument
	{
		void SetVersionMap(Dictionary<Guid, Guid> map);

		Boolean ReAssignRootPart(IDefinition rootPart);

		void ReAssignContents(IList<Definition> definitions);

		/// <summary>
		/// versionMap defaults to null; closeOtherDoc is passed as an Action that the callee can
		/// invoke.
		/// </summary>
		IEvalContext ReAssignContents(Document other, Action closeOtherDoc, Dictionary<Guid, Guid> versionMap = null);

		void ReplaceDefinitionIds(IReplayDefinition parentDefinition, Dictionary<ObjectId, IEvalIdSwitchInfo> idMap);

		void ClearDocument();

		void RemoveDef(IDefinition def);

		void SetDefinition(IDefinition def);

        IList<Guid> GetVersions();
        IList<Int32> GetPrevVersions();
        void MergeVersions(IList<Guid> other);
	}
}
