/*
 * Carries a created IEvaluation and a recorded ObjectId. It is passed as Dictionary<ObjectId,
 * IEvalIdSwitchInfo> to IReplayDefinition.UpdateChildrenIds and
 * IReplayDocument.ReplaceDefinitionIds.
 */
using System;

namespace OblaLio
{
	public interface IEvalIdSwitchInfo
	{
		IEvaluation CreatedEvaluation { get; }
		ObjectId RecordedId { get; }
		Boolean FullSwitch(Boolean addReplacement, Boolean addEdgeReplacement, Boolean addFaceReplacement);
		Boolean FinishSwitch(Boolean addReplacement, Boolean addEdgeReplacement, Boolean addFaceReplacement);
        Boolean SwitchSmartVariables();
        Boolean TryGetMap(out IEvaluation oldEval, out IEvaluation newEval);
	}
}
