/*
 * Replay-time operations on a definition: changing ids through switch info or through an
 * ObjectId-to-ObjectId map, attaching to a concrete Document, adding a child Definition, and a
 * finalize hook.
 */
using System.Collections.Generic;

namespace OblaLio
{
	public interface IReplayDefinition
	{
		void UpdateChildrenIds(Dictionary<ObjectId, IEvalIdSwitchInfo> idMap);

		void SetDocument(Document doc, IDictionary<ObjectId, IDefinition> oldDocDefinitionsList);

		void AddChild(Definition child);

		void SetId(ObjectId newId);

        void SetIdNoBackup(ObjectId newId);

		void AdjustIds(IDictionary<ObjectId, ObjectId> idChanges);

	    void OnReplayDocFinalized();
	}
}
