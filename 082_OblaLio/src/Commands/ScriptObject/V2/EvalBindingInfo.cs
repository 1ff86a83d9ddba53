using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Commands.ScriptObject.V2
{
    /// <summary>
    /// The id switches of objects matched again from outside their recorded model (an updated
    /// source): each switch gives a newly made object the object id of the one it stands for.
    /// They are gathered first and made together by Complete, parent by parent, through the
    /// document's id replacement.
    /// </summary>
    public class EvalBindingInfo
    {
        readonly List<IEvalIdSwitchInfo> switches = new List<IEvalIdSwitchInfo>();

        /// <summary>
        /// False, and nothing added, when the switch has no object or no recorded id, or its object
        /// or its recorded id is already taken by a switch added before.
        /// </summary>
        public bool Add(IEvalIdSwitchInfo info)
        {
            if (info?.CreatedEvaluation?.Definition == null || info.RecordedId.IsEmpty)
                return false;
            if (switches.Any(s => s.CreatedEvaluation == info.CreatedEvaluation || s.RecordedId == info.RecordedId))
                return false;
            switches.Add(info);
            return true;
        }

        /// <summary>
        /// Makes the switches: the objects of one parent take their recorded ids in one
        /// replacement of that parent's document. An object with no parent keeps its id.
        /// </summary>
        public void Complete()
        {
            foreach (var group in switches.GroupBy(s => s.CreatedEvaluation.Definition.Parent))
            {
                if (!(group.Key is IReplayDefinition parent) || !(group.Key.Document is IReplayDocument document))
                    continue;
                var idMap = new Dictionary<ObjectId, IEvalIdSwitchInfo>();
                foreach (var info in group)
                    idMap[info.CreatedEvaluation.Definition.Id] = info;
                document.ReplaceDefinitionIds(parent, idMap);
            }
            switches.Clear();
        }
    }
}
