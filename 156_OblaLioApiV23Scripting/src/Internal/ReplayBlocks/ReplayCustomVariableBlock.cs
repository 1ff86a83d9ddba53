/*
 * Block whose value is a user-written method definition. Its script is the parameter's value text,
 * and running its initialize script defines that method and binds it to the block's Def.
 */
using ScriptFoundation.Source;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    using Session = OblaLio.UserInterface.Session;
    [DataContractAttribute]
    public class ReplayCustomVariableBlock : ReplayVariableBlock, IReplayCustomVariableBlock
    {
        public ReplayCustomVariableBlock(Guid id, int blockNumber, Action<IReplayRunContext> startedCallBack, Action<IReplayRunContext> endCallBack, bool addBlock)
            : base(id, blockNumber, startedCallBack, endCallBack, addBlock)
        {
        }

        public override string Script => this.Parameter.Value.ValueString;

        [ScriptIntellisenseUsage(UsageFilter.BlockMethods)]
        public void Initialize(string script)
        {
            var variable = new ReplayCustomMethodVariableValue(script);
            this.Initialize(variable);
        }

        public override void RunInitializeScript()
        {
            var methodParameter = this.Parameter.Value as IReplayCustomMethodParameterValue;
            // Nothing runs unless the value is a custom method value with a non-empty method name.
            if(methodParameter == null ||methodParameter.MethodName == null  || methodParameter.MethodName == string.Empty) return;
            var source = new StringBuilder();
            source.AppendLine(this.Script);
            source.AppendLine();
            // Example: block 'b1' holding 'def f(x): ...' runs that definition, followed by a
            // blank line and 'b1.Def = f'.
            source.AppendLine(string.Format("{0}.Def = {1}", this.Name, methodParameter.MethodName));
            Session.Current.ScriptingContext.ActiveEnvironment.RunScriptNoCommand(source.ToString());
            this.OnScriptUpdate();
        }
    }
}
