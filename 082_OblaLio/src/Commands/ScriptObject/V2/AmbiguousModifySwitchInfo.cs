using System.Collections.Generic;

namespace OblaLio.Commands.ScriptObject.V2
{
    /// <summary>
    /// An id switch for an object matched again from outside its recorded model when the match was
    /// ambiguous to the model: the newly made object takes the object id the recorded one had.
    /// </summary>
    public class AmbiguousModifySwitchInfo : IEvalIdSwitchInfo
    {
        public AmbiguousModifySwitchInfo(IEvaluation createdEvaluation, ObjectId recordedId)
        {
            CreatedEvaluation = createdEvaluation;
            RecordedId = recordedId;
        }

        public IEvaluation CreatedEvaluation { get; }

        public ObjectId RecordedId { get; }

        /// <summary>
        /// Gives the created object the recorded id through its document, as EvalBindingInfo does
        /// for all of its switches at once. The document keeps no replacement records for a
        /// switched id, so the flags change nothing. False when the object has no parent to hold
        /// the new id.
        /// </summary>
        public bool FullSwitch(bool addReplacement, bool addEdgeReplacement, bool addFaceReplacement)
        {
            var definition = CreatedEvaluation?.Definition;
            if (!(definition?.Document is IReplayDocument document) || !(definition.Parent is IReplayDefinition parent))
                return false;
            document.ReplaceDefinitionIds(parent, new Dictionary<ObjectId, IEvalIdSwitchInfo> { { definition.Id, this } });
            return true;
        }

        /// <summary>
        /// True once the created object holds the recorded id.
        /// </summary>
        public bool FinishSwitch(bool addReplacement, bool addEdgeReplacement, bool addFaceReplacement)
        {
            return CreatedEvaluation?.Definition != null && CreatedEvaluation.Definition.Id == RecordedId;
        }

        /// <summary>
        /// The smart variables follow the object id, so once it is switched they resolve to the
        /// created object without a change of their own.
        /// </summary>
        public bool SwitchSmartVariables()
        {
            return FinishSwitch(false, false, false);
        }

        /// <summary>
        /// The recorded object is gone (it is the one replaced), so there is no old object to map.
        /// </summary>
        public bool TryGetMap(out IEvaluation oldEval, out IEvaluation newEval)
        {
            oldEval = null;
            newEval = CreatedEvaluation;
            return false;
        }
    }
}
