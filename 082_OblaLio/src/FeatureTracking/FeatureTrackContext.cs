using System;
using System.Collections.Generic;
using System.Linq;

using InterpreterContracts.Results;

using OblaLio.Scripting;
using OblaLio.UserInterface;

using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;

namespace OblaLio.Commands.FeatureTracking.Context
{
    /// <summary>
    /// The environment the blocks of one feature track share: its block factory and trackers, and the
    /// script environment whose interpreter parses and runs their scripts.
    /// </summary>
    public class FeatureTrackContext : IFeatureTrackBlockContext
    {
        /// <summary>
        /// The interpreter variable an expression is assigned to when it is computed.
        /// </summary>
        const string ValueVariable = "__featureTrackValue";

        readonly IScriptEnvironment _environment;
        readonly FeatureTrackBlockTracker _blockTracker = new FeatureTrackBlockTracker();
        long _lastId;

        public FeatureTrackContext(IScriptEnvironment environment, IFeatureTrackBlockAndViewFactory blockFactory)
        {
            _environment = environment;
            BlockFactory = blockFactory;
        }

        public int ApiVersion => _environment.ApiVersion;

        public int SmartVariableVersion => _environment.SmartVariableVersion;

        public IList<Tuple<IFeatureTrackBlockViewBase, IBlockBase>> Clipboard { get; set; } = new List<Tuple<IFeatureTrackBlockViewBase, IBlockBase>>();

        public IFeatureTrackBlockAndViewFactory BlockFactory { get; }

        public IFeatureTrackDependencyTracker BlockDependencyTracker { get; } = new FeatureTrackDependencyTracker();

        public IFeatureTrackBlockTracker BlockTracker => _blockTracker;

        public IFeatureTrackBlockScriptObjectTracker ScriptObjectTracker { get; } = new FeatureTrackBlockScriptObjectTracker();

        public IFeatureTrackExecutingContext ExecutingContext { get; set; }

        public IFeatureTrackTypeManager ResultManager => (_environment as IFeatureTrackEnvironment)?.ResultManager;

        /// <summary>
        /// The object last shown as a preview.
        /// </summary>
        public object PreviewedObject { get; private set; }

        /// <summary>
        /// The states of the blocks the block depends on, then its own, one a line.
        /// </summary>
        public string GetFullState(IBlockBase block)
        {
            var states = new List<string>();
            foreach (var moniker in BlockDependencyTracker.WalkUp(block.Moniker))
            {
                if (BlockTracker.TryGetBlock(moniker, out IBlockBase dependee))
                    states.Add(dependee.__Name + ":" + dependee.ScriptState);
            }
            states.Sort(StringComparer.Ordinal);
            states.Add(block.__Name + ":" + block.ScriptState);
            return string.Join(Environment.NewLine, states);
        }

        public long NextId()
        {
            if (BlockFactory != null)
                return BlockFactory.GetNewId();
            return ++_lastId;
        }

        /// <summary>
        /// False when the name is empty or another block or parameter has it.
        /// </summary>
        public bool Rename(IBlockBase block, string name)
        {
            if (string.IsNullOrEmpty(name) || !(block is BlockBase blockBase))
                return false;
            if (block.__Name == name)
                return true;
            if (BlockTracker.BlockNames.Contains(name) || BlockTracker.ParameterNames.Contains(name))
                return false;
            blockBase.SetName(name);
            _blockTracker.UpdateNames();
            return true;
        }

        public bool TryRunCode(string code, out string error)
        {
            IScriptResult result = _environment.RunScriptNoCommand(code);
            error = result != null && result.HasError ? result.Error?.Message ?? string.Empty : null;
            return error == null;
        }

        public bool TryComputeExpression(IExpression expression, out object value)
        {
            return TryComputeExpression(expression.Text, out value);
        }

        /// <summary>
        /// The expression is assigned to a variable of the interpreter and read back from it.
        /// </summary>
        public bool TryComputeExpression(string expression, out object value)
        {
            value = null;
            if (string.IsNullOrWhiteSpace(expression))
                return false;
            IScriptResult result = _environment.RunScriptNoCommand(ValueVariable + " = " + expression.Trim());
            if (result != null && result.HasError)
                return false;
            bool found = _environment.Interpreter.TryGetVariable(ValueVariable, out value);
            _environment.Interpreter.RemoveVariable(ValueVariable);
            return found;
        }

        public bool TryGetValueFromInterpreter(string name, out object value)
        {
            return _environment.Interpreter.TryGetVariable(name, out value);
        }

        public IDocumentScope ParseScript(string script)
        {
            return _environment.ParseScript(script);
        }

        public IScriptResult RunCommand(string command)
        {
            return _environment.RunCommand(command);
        }

        public IScriptResult RunScriptNoCommand(string script)
        {
            return _environment.RunScriptNoCommand(script);
        }

        public string CheckForErrors(string code)
        {
            TryRunCode(code, out string error);
            return error;
        }

        /// <summary>
        /// Computes the parameter's value and keeps it as the parameter's last run value.
        /// </summary>
        public void PreviewParameter(IScriptParameter parameter, IBlockBase block)
        {
            if (parameter?.Value == null)
                return;
            parameter.Value.ParameterBlock = parameter.Value.ParameterBlock ?? block;
            if (parameter.Value.TryRun(this, out object value))
                parameter.LastRunValue = value;
        }

        public void PreviewObject(object obj)
        {
            PreviewedObject = obj;
        }

        public void SetVariables(IDictionary<string, object> scriptObjects)
        {
            _environment.Interpreter.SetVariables(scriptObjects);
        }

        public void SetType(string name, Type type)
        {
            if (!_environment.Interpreter.TrySetVariable(name, type))
                _environment.Interpreter.TryAddVariable(name, type);
        }
    }
}
