using System;
using System.Runtime.Serialization;

using OblaLio.Scripting;

namespace OblaLio.Commands.FeatureTracking
{
    /// <summary>
    /// A block whose script is one expression (a variable such as "5 # mm"); running it computes the
    /// expression in the block context and keeps the value.
    /// </summary>
    [DataContract]
    public class ExpressionBlock : BlockBase, IExpressionBlock, IExecutableBlock
    {
        /// <summary>
        /// The interpreter variable a command run assigns the value to.
        /// </summary>
        internal const string ValueVariable = "__featureTrackValue";

        [DataMember]
        ScriptValueType? _valueTypeOverride;

        public ExpressionBlock(IFeatureTrackScriptMoniker moniker, string name, IFeatureTrackBlockContext context = null)
            : base(moniker, name, context)
        {
        }

        public IScriptBlockParameterBase __Parameter => (__ScriptInfo as IExpressionBlockInfo)?.Parameter;

        public Type __Type => __Value?.GetType();

        public object __Value { get; protected set; }

        /// <summary>
        /// True when the script changed since the value was last computed.
        /// </summary>
        public bool __UpdateRequired { get; private set; } = true;

        public ScriptValueType? __ValueTypeOverride
        {
            get => _valueTypeOverride;
            set => _valueTypeOverride = value;
        }

        public override bool __TrySetScript(string script, bool isRecord, bool validate, IFeatureTrackBlockContext context)
        {
            if (!base.__TrySetScript(script, isRecord, validate, context))
                return false;
            __UpdateRequired = true;
            return true;
        }

        protected override ScriptBlockInfo CreateInfo(IFeatureTrackBlockContext context, string script)
        {
            return new ExpressionBlockInfo(context, script, this);
        }

        public IBlockResult __Run()
        {
            return Run(false);
        }

        public IBlockResult __RunInsideCommand()
        {
            return Run(true);
        }

        public IBlockResult __RunOutsideCommand()
        {
            return Run(false);
        }

        /// <summary>
        /// Computes the block's value from its script; a command run goes through the
        /// environment's command path, so the change it makes is recorded as one command.
        /// </summary>
        protected virtual bool TryCompute(IFeatureTrackBlockContext context, bool insideCommand, out object value, out string error)
        {
            value = null;
            error = null;
            if (!insideCommand)
            {
                if (context.TryComputeExpression(__Script, out value))
                    return true;
                error = string.Format("'{0}' could not be computed.", __Script);
                return false;
            }
            var result = context.RunCommand(ValueVariable + " = " + __Script);
            if (result != null && result.HasError)
            {
                error = result.Error?.Message;
                return false;
            }
            return context.TryGetValueFromInterpreter(ValueVariable, out value);
        }

        IBlockResult Run(bool insideCommand)
        {
            var context = BlockContext;
            if (context == null || __Script == null)
                return new BlockResult(false, "The block has no script to run.");
            var executing = new FeatureTrackExecutingContext(context);
            OnExecuteStarted(executing);
            bool success = TryCompute(context, insideCommand, out object value, out string error);
            if (success)
            {
                __Value = value;
                __UpdateRequired = false;
            }
            __Error = error;
            var blockResult = new BlockResult(success, error) { WarningMessage = __Warning };
            OnExecuteComplete(executing);
            return blockResult;
        }
    }
}
