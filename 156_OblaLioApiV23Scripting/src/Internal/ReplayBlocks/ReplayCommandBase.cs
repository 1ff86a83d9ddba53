/*
 * Supplies default members for replay commands: ConvertParameters returns an empty list,
 * initialization and finalization do nothing, and the text and type properties can only be set by
 * subclasses.
 */
using OblaLio.Scripting;
using System.Collections.Generic;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    public abstract class ReplayCommandBase : IReplayCommandBase
    {
        public virtual ICollection<IReplayParameter> ConvertParameters(IReplayScriptInfo info) => new List<IReplayParameter>();

        public string Doc { get; protected set; }

        public void FinalizeScript(string blockName, ISet<string> parameterNames) { }

        public virtual void InitializeParameters(IReplayScriptInfo info) { }

        public string ReturnName { get; protected set; }

        public string Script { get; protected set; }

        public System.Type CommandType { get; protected set; }
    }
}
