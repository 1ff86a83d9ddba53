/*
 * Abstract block whose value comes from a Python function built from its parameter value's script.
 * RunInitializeScript wraps that script in a function named after the block number and, through
 * the active environment, assigns it to Def on the object the script knows by the block's name.
 * Run then calls Def inside a session command, fires the start and end callbacks on the main
 * thread and stores the result in PreviewValue. Initialize wires change events from the value and
 * from referenced blocks, so edits rerun the initialize script or raise ValueUpdated and script
 * updates. Parameters, nested composite ones included, are indexed by an Id built from display
 * names.
 */
using ScriptFoundation.Source;
using OblaLio.Collections;
using OblaLio.Scripting;
using OblaLio.Scripting_Legacy;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Authentication.ExtendedProtection;
using System.Text;
using System.Text.RegularExpressions;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    using Session = OblaLio.UserInterface.Session;
    [DataContract]
    public abstract class ReplayVariableBlock : ReplayBlockBase, IReplayParameterBlockInterface, IReplayBlockBase_Legacy, IHasReplayParameters
    {
        /// <summary>
        /// The only serialized state here; OnDeserialize feeds it back into Initialize to rebuild
        /// the parameter, the event wiring and Def.
        /// </summary>
        [DataMember]
        private IReplayParameterValue _parameterValue;
        private IReplayParameter _parameter;
        /// <summary>
        /// Maps parameter Id to parameter; it is rebuilt from scratch each time Parameter is set.
        /// </summary>
        private Dictionary<string, IReplayParameter> _allParameters;

        protected ReplayVariableBlock(Guid id, int blockNumber, Action<IReplayRunContext> startedCallBack, Action<IReplayRunContext> endCallBack, bool addBlock)
            : base(id, blockNumber, startedCallBack, endCallBack, "X", addBlock)
        {
            
        }

        public ParameterBlockRun Def { get; set; }

        // Properties
        public string Description
        {
            get { return BlockDescription; }
        }
        public event EventHandler<object> ValueUpdated;

        public string Name
        {
            get { return BlockName; }
        }

        public object PreviewValue { get; private set; }

        public string ScriptCall
        {
            // Other scripts reach the computed value through the block's Value property, so for
            // block name B this is "B.Value".
            get { return Name + ".Value"; }
        }

        public Type Type
        {
            get { return _parameterValue?.Type; }
        }

        public object Value
        {
            get
            {
                // Each read reruns Def, so the value is recomputed and the start and end callbacks
                // fire on every access; PreviewValue alone returns the last result without
                // running.
                Run();
                return PreviewValue;
            }
        }

        public override void OnDeserialize(Action<IReplayRunContext> startedCallBack,
            Action<IReplayRunContext> endCallBack, bool copy)
        {
            // Rebuilds the parameter, event wiring and Def from the deserialized value before the
            // base class does its part.
            Initialize(_parameterValue);
            base.OnDeserialize(startedCallBack,endCallBack, copy);
        }

        [ScriptIntellisenseUsage(UsageFilter.ExternalOnly)]
        public virtual void Initialize(IReplayParameterValue value)
        {
            // Detaching from the previous value and its referenced blocks first keeps repeated
            // Initialize calls, such as on deserialization, from subscribing the handlers twice.
            if (_parameterValue != null)
            {
                _parameterValue.ParameterChanged -= ParameterValueOnStringChanged;
                foreach (var block in _parameterValue.GetReferencedBlocks())
                {
                    block.ScriptUpdated -= OnRefScriptChanged;
                }
            }
            // Setting Parameter resets the parameter index, so this must happen before anything
            // reads ParameterNames or calls TryGetParameter.
            Parameter = ReplayParameter.Create(string.Empty, value, false);
            _parameterValue = value;
            _parameterValue.ParameterChanged += ParameterValueOnStringChanged;
            foreach (var block in _parameterValue.GetReferencedBlocks())
            {
                block.ScriptUpdated += OnRefScriptChanged;
            }
            // Redefines Def for the new script at once, so the next Run uses it.
            RunInitializeScript();
        }

        protected void ParameterValueOnStringChanged(object sender, object e)
        {
            RunInitializeScript();
            OnValueUpdated();
        }

        [ScriptIntellisenseUsage(UsageFilter.ExternalOnly)]
        public IReplayParameter Parameter
        {
            get { return _parameter; }
            protected set
            {
                // Replacing the dictionary drops the previous parameter tree instead of merging
                // the new one into it.
                _allParameters = new Dictionary<string, IReplayParameter>();
                _parameter = value;
                _parameter.FromParameterBlock = true;
                AddParameter(_parameter,string.Empty);
            }
        }

        [ScriptIntellisenseUsage(UsageFilter.ExternalOnly)]
        public virtual void OnCompleted()
        {
        }

        [ScriptIntellisenseUsage(UsageFilter.ExternalOnly)]
        public virtual void OnStarted()
        {
        }

        [ScriptIntellisenseUsage(UsageFilter.ExternalOnly)]
        public override void Run()
        {
            // Each Run is bracketed by StartCommand and EndCommand; the finally block closes the
            // command and fires EndCallBack even when Def throws.
            Session.Current.StartCommand(Description, false, false, false);
            try
            {
                // A fresh result on every run; on failure the exception is recorded on it and then
                // rethrown to the caller.
                Result = new EmptyReplayResults();
                if (StartedCallBack != null)
                {
                    ScriptHelper.ExecuteAllOnMainThread(() => StartedCallBack(new ReplayRunContext(true)));
                }
                OnStarted();
                // Def is the function installed by RunInitializeScript, so that script must have
                // run before Run is called.
                PreviewValue = Def();
                OnCompleted();
            }
            catch (Exception ex)
            {
                Result.Exception = ex;
                throw;
            }
            finally
            {
                if (EndCallBack != null)
                {
                    ScriptHelper.ExecuteAllOnMainThread(() => EndCallBack(new ReplayRunContext(true)));
                }
                Session.Current.EndCommand(false, false);
            }
        }

        public override void RunInitializeScript()
        {
            var preScript = new StringBuilder();
            // For block number 3 and script "a = 1\nreturn a" this builds "def _x3():\n\ta =
            // 1\n\treturn a", followed by a blank line and "<Name>.Def = _x3".
            preScript.Append($"def _x{BlockNumber}():\n\t");
            // Every form of line break (CRLF, CR or LF) becomes a newline plus a tab, so each
            // following line is indented into the function body.
            preScript.AppendLine(Regex.Replace(Script, @"\r\n?|\n", "\n\t"));
            preScript.AppendLine();
            preScript.AppendLine($"{Name}.Def = _x{BlockNumber}");
            Session.Current.ScriptingContext.ActiveEnvironment.RunScriptNoCommand(preScript.ToString());
            // Listeners hear about the script update only after the new Def has been installed.
            OnScriptUpdate();
        }

        /// <summary>
        /// A referenced block's script changed; this only notifies, passing PreviewValue as it
        /// stands and leaving Def as it is.
        /// </summary>
        private void OnRefScriptChanged(object sender, string args)
        {
            OnValueUpdated();
            OnScriptUpdate();
        }

        protected void OnValueUpdated()
        {
            ValueUpdated?.Invoke(this, PreviewValue);
        }

        public ICollection<string> ParameterNames
        {
            get
            {
                // Returns a copy of the keys that later index rebuilds do not change; Parameter
                // must have been set first, because the index does not exist before that.
                return _allParameters.Keys.ToList();
            }
        }

        public bool TryGetParameter(string name, out IReplayParameter parameter)
        {
            return _allParameters.TryGetValue(name, out parameter);
        }

        public override ICollection<IScriptObject> AllScriptObjects
        {
            // Before Initialize there is no value, so an empty list is returned.
            get { return _parameterValue?.AllScriptObjects ?? new List<IScriptObject>(); }
        }

        public override ICollection<IReplayBlockBase_Legacy> GetReferencedBlocks()
        {
            return _parameterValue?.GetReferencedBlocks() ?? new List<IReplayBlockBase_Legacy>();
        }

        ICollection<IReplayBlockBase_Legacy> IReplayBlockBase_Legacy.GetReferencedBlocks()
        {
            // This legacy interface path has no null check, so Initialize must have run before it
            // is called.
            return _parameterValue.GetReferencedBlocks();
        }

        private void AddParameter(IReplayParameter parameter, string baseName)
        {
            // The top-level parameter is created with an empty name, so its DisplayName is null
            // and its Id is ""; an inner "Size" under it gets Id "Size", and an inner "Width" of
            // that gets "Size_Width".
            parameter.Id = (string.IsNullOrEmpty(baseName) ? string.Empty : baseName + "_") + parameter.DisplayName;
            // The first parameter with a given Id wins, and a duplicate and its inner parameters
            // are skipped; the Id is assigned before this check, so a skipped duplicate still has
            // its Id overwritten.
            if (_allParameters.ContainsKey(parameter.Id))
            {
                return;
            }
            _allParameters[parameter.Id] = parameter;
            var cvalue = parameter.Value as ReplayCompositeVariableValue;
            // Only composite values that have inner parameters recurse.
            if (cvalue?.InnerParameters == null)
            {
                return;
            }
            foreach (var inner in cvalue.InnerParameters)
            {
                AddParameter(inner,parameter.Id);
            }
        }
    }
}
