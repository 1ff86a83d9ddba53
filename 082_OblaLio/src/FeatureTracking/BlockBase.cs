using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using OblaLio.Scripting;

using TypeDerivationContracts.Namespace;

namespace OblaLio.Commands.FeatureTracking
{
    /// <summary>
    /// The raw form of a feature track block: a named script with its moniker. Setting the script
    /// parses it in the block context into a <see cref="ScriptBlockInfo"/>, which gives the scope and
    /// the parameters.
    /// </summary>
    [DataContract]
    public abstract class BlockBase : IBlockBase
    {
        [DataMember]
        IFeatureTrackScriptMoniker _moniker;

        [DataMember]
        string _name;

        [DataMember]
        string _script;

        [DataMember]
        bool _canHide;

        [DataMember]
        bool _isHidden;

        ScriptBlockInfo _info;

        List<IScriptObject> _inputScriptObjects;

        protected BlockBase(IFeatureTrackScriptMoniker moniker, string name, IFeatureTrackBlockContext context)
        {
            _moniker = moniker;
            _name = name;
            BlockContext = context;
        }

        public event EventHandler<ScriptChangedArgs> __ScriptUpdated;

        public event EventHandler<IFeatureTrackExecutingContext> __ExecuteStarted;

        public event EventHandler<IFeatureTrackExecutingContext> __ExecuteComplete;

        /// <summary>
        /// The context the block was created or last scripted in.
        /// </summary>
        protected IFeatureTrackBlockContext BlockContext { get; private set; }

        public IFeatureTrackMoniker Moniker => _moniker;

        public string ScriptState => _info?.State ?? _script;

        public IFeatureTrackScriptMoniker __ScriptMoniker => _moniker;

        public bool __DoParseScript { get; set; } = true;

        public bool __Force { get; set; }

        public string __Error { get; set; }

        public string __Warning { get; set; }

        public string __Name => _name;

        public string __ScriptName => _name;

        public string __Script => _script;

        public IScope __Scope => _info?.Scope;

        public IScriptInfo __ScriptInfo => _info;

        public IList<string> __ParameterNames => _info != null ? _info.OrderedParameterNames : new List<string>();

        public ICollection<IScriptObject> __InputScriptObjects => _inputScriptObjects ?? (_inputScriptObjects = new List<IScriptObject>());

        public bool __Initialized => _info != null;

        public bool __CanHide
        {
            get => _canHide;
            set => _canHide = value;
        }

        public bool __IsHidden
        {
            get => _isHidden;
            set => _isHidden = value;
        }

        public IBlockBase __Parent { get; internal set; }

        internal void SetName(string name)
        {
            _name = name;
        }

        public virtual void __ClearCommandData()
        {
            __InputScriptObjects.Clear();
        }

        public bool __IsOfType(string type)
        {
            if (string.Equals(GetType().Name, type, StringComparison.Ordinal))
                return true;
            return _info != null && _info.BlockTypes.Contains(type);
        }

        public void __UnbindSmartVariables()
        {
            foreach (IScriptObject scriptObject in __InputScriptObjects)
                (scriptObject as ISmartVariable)?.Unbind();
        }

        public virtual bool __TrySetScript(string script, bool isRecord, bool validate, IFeatureTrackBlockContext context)
        {
            if (script == null)
                return false;
            if (context != null)
                BlockContext = context;
            if (validate && BlockContext != null && BlockContext.ParseScript(script) == null)
                return false;

            _script = script;
            __Error = null;
            if (__DoParseScript && BlockContext != null)
                _info = CreateInfo(BlockContext, script);
            __ScriptUpdated?.Invoke(this, new ScriptChangedArgs(script, ScriptState));
            return true;
        }

        public bool __TryGetParameter(string name, out IFeatureTrackObject parameter)
        {
            parameter = null;
            if (_info == null || !_info.TryGetParameter(name, out IScriptBlockParameterBase found))
                return false;
            parameter = found;
            return true;
        }

        public void __OnParameterChanged(IScriptBlockParameterObject subject, ParameterValueChangedArgs args, IFeatureTrackBlockContext context)
        {
            _info?.OnScriptChanged();
            if (_info != null)
                _script = _info.Script;
            __ScriptUpdated?.Invoke(this, new ScriptChangedArgs(_script, ScriptState));
        }

        public void __OnParameterChanging(IScriptBlockParameterObject subject, ParameterValueChangingArgs args, IFeatureTrackBlockContext context)
        {
            __Error = null;
        }

        public void __OnDeserializing(IFeatureTrackBlockContext context, Dictionary<string, string> renames, Dictionary<IFeatureTrackScriptMoniker, IFeatureTrackScriptMoniker> idMap, Dictionary<Guid, Guid> guidMap)
        {
            BlockContext = context;
            if (idMap != null && _moniker != null && idMap.TryGetValue(_moniker, out IFeatureTrackScriptMoniker newMoniker))
                _moniker = newMoniker;
            if (renames != null && _name != null && renames.TryGetValue(_name, out string newName))
                _name = newName;
        }

        public void __OnDeserialized(IFeatureTrackBlockContext context)
        {
            BlockContext = context;
            if (_script != null && context != null)
                _info = CreateInfo(context, _script);
        }

        /// <summary>
        /// Parses the script in the context into the block's script info.
        /// </summary>
        protected virtual ScriptBlockInfo CreateInfo(IFeatureTrackBlockContext context, string script)
        {
            return new ScriptBlockInfo(context, script, this);
        }

        protected void OnExecuteStarted(IFeatureTrackExecutingContext executingContext)
        {
            __ExecuteStarted?.Invoke(this, executingContext);
        }

        protected void OnExecuteComplete(IFeatureTrackExecutingContext executingContext)
        {
            __ExecuteComplete?.Invoke(this, executingContext);
        }
    }
}
