/*
 * Turns a block's script text into a replay script info, records what each run of it created,
 * modified and deleted, and exposes the script's parameters as dynamic members. SetScript and
 * deserialization build the script info, and SetScript then calls RunInitializeScript. That method
 * wraps the script in a function `_b<number>` and assigns it to the block's Def. After a run,
 * UpdateInfo gathers the tracker's changes into the command info and a new ReplayResults.
 * Serialization keeps only the script text, command info, smart variable IDs and IgnoreChanges;
 * the script info, used script objects and smart variable instances are rebuilt or looked up
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.Scripting_Legacy;
using OblaLio.UserInterface;
using System.Reflection;
using OblaLio.Commands.Script;
using ScriptFoundation.Source;
using TypeDerivationContracts.HelperTypes;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    using Session = OblaLio.UserInterface.Session;
    using ReplayCommandInfo = OblaLio.Commands.ScriptObject.V1.ReplayCommandInfo;
    [DataContract]
    public class ReplayScripterBlock : ReplayScripterBlockBase, IReplayRecordedBlock
    {
        #region Constructors
        /// <summary>
        /// The constructor without a base name leaves the base to use "B".
        /// </summary>
        public ReplayScripterBlock(Guid id, int blockNumber, Action<IReplayRunContext> startedCallBack, Action<IReplayRunContext> endCallBack, bool addBlock)
            : base(id, blockNumber, startedCallBack, endCallBack, addBlock)
        {
        }
        public ReplayScripterBlock(Guid id, int blockNumber, Action<IReplayRunContext> startedCallBack, Action<IReplayRunContext> endCallBack, bool addBlock, string baseName)
            : base(id, blockNumber, startedCallBack, endCallBack, addBlock, baseName)
        { }
        #endregion
    }
    
    [DataContract]
    public abstract class ReplayScripterBlockBase : ReplayBlock, IReplayScripterBlock, IHasReplayParameters, ITypeResolver,
        IDynamicTypeResolver
    {
        #region Members

        /// <summary>
        /// Fields marked DataMember are persisted; the others are caches rebuilt from them:
        /// `_replayScriptInfo` from `_script`, and `_createdSmartVariables` from
        /// `_createdSmartVariableIds`.
        /// </summary>
        [DataMember] private IReplayCommandInfo _commandInfo;
        [DataMember] private ICollection<Guid> _createdSmartVariableIds;
        private ICollection<IMasterSmartVariable> _createdSmartVariables;
        private IReplayScriptInfo _replayScriptInfo;
        [DataMember] private string _script;
        private ICollection<IScriptObject> _scriptObjects;

        #endregion

        #region Constructors

        protected ReplayScripterBlockBase(
            Guid id,
            int blockNumber,
            Action<IReplayRunContext> startedCallBack,
            Action<IReplayRunContext> endCallBack,
            bool addBlock
        ) : base(id, blockNumber, startedCallBack, endCallBack, "B", addBlock)
        {
        }

        protected ReplayScripterBlockBase(
            Guid id,
            int blockNumber,
            Action<IReplayRunContext> startedCallBack,
            Action<IReplayRunContext> endCallBack,
            bool addBlock,
            string baseName
        ) : base(id, blockNumber, startedCallBack, endCallBack, baseName, addBlock)
        {
        }

        #endregion

        #region Properties

        [ScriptIntellisenseUsage(UsageFilter.All)]
        public virtual string RunScript => ReplayScriptInfo?.Script ?? string.Empty;

        #region IScriptWriter

        /// <summary>
        /// Before any script has been set this returns a new empty list each time rather than
        /// caching one.
        /// </summary>
        [ScriptIntellisenseUsage(UsageFilter.All)]
        public override ICollection<IScriptObject> AllScriptObjects => _scriptObjects ?? new List<IScriptObject>();

        /// <summary>
        /// Creates an empty command info on first access, so Info never returns null and PreSave
        /// afterwards returns that info's referenced objects.
        /// </summary>
        [ScriptIntellisenseUsage(UsageFilter.All)]
        public override ICommandTracker Info => _commandInfo ?? (_commandInfo = new ReplayCommandInfo());

        [ScriptIntellisenseUsage(UsageFilter.All)]
        public IReplayScriptInfo ReplayScriptInfo
        {
            get => _replayScriptInfo;
            // The old info is disposed before being replaced. The new value must not be null,
            // since FinalizeScript is called on it with the block's current Name.
            private set
            {
                _replayScriptInfo?.Dispose();
                _replayScriptInfo = value;
                _replayScriptInfo.FinalizeScript(Name);
            }
        }

        [ScriptIntellisenseUsage(UsageFilter.All)]
        public override string Script => ReplayScriptInfo == null ? string.Empty : ReplayScriptInfo.Script;

        [ScriptIntellisenseUsage(UsageFilter.All)]
        public override string ScriptArgs => ReplayScriptInfo == null ? string.Empty : ReplayScriptInfo.ScriptArgs;

        #endregion

        #region IReplayScript

        [ScriptIntellisenseUsage(UsageFilter.All)]
        public override ICollection<IMasterSmartVariable> SmartVariables
        {
            get
            {
                // Without stored IDs a new empty list is returned and nothing is cached. Otherwise
                // IDs are resolved once through the ScriptObjectManager, and any result that is
                // not an IMasterSmartVariable becomes a null entry.
                if (_createdSmartVariableIds == null)
                    return new List<IMasterSmartVariable>();
                if (_createdSmartVariables != null)
                    return _createdSmartVariables;

                _createdSmartVariables =
                    _createdSmartVariableIds.Select(id =>
                        Session.Current.ScriptingContext.ScriptObjectManager.GetSmartVariable(id) as IMasterSmartVariable).ToList();
                return _createdSmartVariables;
            }
        }

        #endregion

        #endregion

        #region Methods

        #region IScriptWriter

        [ScriptIntellisenseUsage(UsageFilter.All)]
        public override void DeserializeWithSmartVariableRename(Dictionary<string, string> renames)
        {
            base.DeserializeWithSmartVariableRename(renames);
            // With no stored script text there is nothing to rename or rebuild.
            if (_script == null) return;

            // Renames are applied one after another to the same text, so each rename acts on the
            // output of the earlier ones.
            if (renames != null)
                foreach (var rename in renames)
                    _script = ScriptHelper.RenameVariable(rename.Key, rename.Value, _script);

            // The renamed text is rebuilt as a non-recorded script, and the used script objects
            // are looked up again from it.
            ReplayScriptInfo = CreateScriptInfo(_script, false);
            _scriptObjects = Session.Current.ScriptingContext.ScriptObjectManager.GetUsedScriptObjects(_script);
        }


        /// <summary>
        /// Each possible reference name is looked up in the block manager; names without a matching
        /// block are skipped. Without script info, the base class answers instead.
        /// </summary>
        public override ICollection<IReplayBlockBase_Legacy> GetReferencedBlocks()
        {
            if (ReplayScriptInfo == null)
            {
                return base.GetReferencedBlocks();
            }

            var blocks = new List<IReplayBlockBase_Legacy>();
            foreach (var name in ReplayScriptInfo.GetPossibleReferences())
            {
                if ((Session.Current.ScriptingContext.FeatureTrackEnvironment as IFeatureTrackEnvironment_Legacy)
                    .ReplayBlockManager.TryGetBlock(name, out var block))
                {
                    blocks.Add(block);
                }
            }
            return blocks;
        }

        [ScriptIntellisenseUsage(UsageFilter.All)]
        public override void PreCopy()
        {
            base.PreCopy();
        }

        #endregion


        #region IReplayWriter

        [ScriptIntellisenseUsage(UsageFilter.All)]
        public ICollection<IPersistedScriptObject> PreSave(string script)
        {
            // Before any run has been recorded there is no command info, so an empty list is
            // returned.
            return _commandInfo == null
                ? new List<IPersistedScriptObject>()
                : _commandInfo.ReferencedObjects;
        }

        [ScriptIntellisenseUsage(UsageFilter.All)]
        public override void RunInitializeScript()
        {
            // For block number 3 named N, the built text is "def _b3():" followed by every script
            // line indented by one tab, then "N.Def = _b3".
            var b = new StringBuilder();
            b.Append(string.Format("def _b{0}():\n\t", BlockNumber));
            // The regex turns each CRLF, lone CR or LF into a newline plus a tab, so every script
            // line stays inside the function body.
            b.AppendLine(Regex.Replace(RunScript, @"\r\n?|\n", "\n\t"));
            b.AppendLine();
            b.AppendLine(string.Format("{0}.Def = _b{1}", Name, BlockNumber));
            // The function must be defined before RunInitializeScriptWithArgs and OnScriptUpdate
            // run.
            Session.Current.ScriptingContext.ActiveEnvironment.RunScriptNoCommand(b.ToString());
            RunInitializeScriptWithArgs();
            OnScriptUpdate();
        }

        [ScriptIntellisenseUsage(UsageFilter.All)]
        public void SetCreatedSmartVariables(ICollection<IMasterSmartVariable> smartVariables)
        {
            // Replaces both the persisted IDs and the cached instances.
            _createdSmartVariableIds = smartVariables.Select(s => s.Id).ToList();
            _createdSmartVariables = smartVariables;
        }

        [ScriptIntellisenseUsage(UsageFilter.All)]
        public void AddCreatedSmartVariables(ICollection<IMasterSmartVariable> smartVariables)
        {
            // Reading SmartVariables first resolves any persisted IDs, so the combined list keeps
            // the earlier variables ahead of the new ones. Duplicates are not removed.
            var existing = SmartVariables;
            if (_createdSmartVariableIds == null)
                _createdSmartVariableIds = new List<Guid>();
            if (_createdSmartVariables == null)
                _createdSmartVariables = new List<IMasterSmartVariable>();
            _createdSmartVariableIds = _createdSmartVariableIds.Concat(smartVariables.Select(s => s.Id)).ToList();
            _createdSmartVariables = existing.Concat(smartVariables).ToList();
        }

        #region IReplayRecordWriter

        [ScriptIntellisenseUsage(UsageFilter.All)]
        [DataMember]
        public bool IgnoreChanges { get; set; }

        [ScriptIntellisenseUsage(UsageFilter.All)]
        public virtual bool SetScript(string script, bool isRecord)
        {
            // If CreateScriptInfo yields null, which an override may do, the block stays unchanged
            // and false is returned.
            var runInfo = CreateScriptInfo(script, isRecord);
            if (runInfo == null)
                return false;

            ReplayScriptInfo = runInfo;
            _scriptObjects = Session.Current.ScriptingContext.ScriptObjectManager.GetUsedScriptObjects(script);
            // Clearing the cache makes SmartVariables resolve again from the IDs.
            _createdSmartVariables = null;
            RunInitializeScript();
            return true;
        }

        [ScriptIntellisenseUsage(UsageFilter.All)]
        public void UpdateInfo(string script, IScriptObjectTracker<IEvaluation> tracker, IReplayRunContext runContext)
        {
            // When changes are ignored, the previous command info and Result stay as they were.
            if (IgnoreChanges) return;

            // A ScriptIgnoreTracking attribute on the script's method is passed to the tracker and
            // also removes IComponent items from the created list. ToList copies the list before
            // removal so the loop does not walk a list it is changing.
            var ignoreTracking = ReplayScriptInfo?.MethodAttributes?.Any(a => a is ScriptIgnoreTracking) == true;
            var created = new List<IEvaluation>();
            var deleted = new List<IEvaluation>();
            var modified = new List<IEvaluation>();
            tracker.GetChanges(created, modified, deleted, ignoreTracking);

            if (ignoreTracking)
            {
                foreach (var component in created.Where(a => a is IComponent).ToList())
                {
                    created.Remove(component);
                }
            }

            if (_commandInfo == null)
                _commandInfo = new ReplayCommandInfo();

            _commandInfo.Update(script, created, deleted, modified, runContext.IsUserDefinedNestedCall);
            // Each run gets a new ReplayResults tied to the updated command info; its object sets
            // are built on first read.
            Result = new ReplayResults();
            ((ReplayResults)Result)?.UpdateInfo(_commandInfo);
        }

        #endregion

        #endregion


        #region IHasReplayParameters

        /// <summary>
        /// Returns null, not an empty collection, when no script info exists.
        /// </summary>
        public ICollection<string> ParameterNames => ReplayScriptInfo?.ParameterNames;

        public bool TryGetParameter(string name, out IReplayParameter parameter)
        {
            if (ReplayScriptInfo != null)
                return ReplayScriptInfo.TryGetParameter(name, out parameter);
            parameter = null;
            return false;
        }

        #endregion


        #region IDynamicTypeResolver

        [ScriptIntellisenseUsage(UsageFilter.All)]
        public bool HideOtherMembers => false;

        /// <summary>
        /// Names containing an underscore are hidden, so "width" is listed but "_tmp" and "a_b" are
        /// not. Script info must already exist.
        /// </summary>
        [ScriptIntellisenseUsage(UsageFilter.All)]
        public virtual ICollection<string> MemberNames =>
            ReplayScriptInfo.ParameterNames.Where(n => !n.Contains("_")).ToList();

        [ScriptIntellisenseUsage(UsageFilter.All)]
        public virtual MemberInfo GetMemberType(string name)
        {
            IReplayParameter parameter;
            // Null when the name is unknown or the parameter has no value.
            return ReplayScriptInfo.TryGetParameter(name, out parameter) ? parameter?.Value?.Type : null;
        }

        #endregion

        #region ReplayBlock

        [ScriptIntellisenseUsage(UsageFilter.All)]
        public override IEnumerable<string> GetDynamicMemberNames()
        {
            return ReplayScriptInfo.ParameterNames.Where(n => !n.Contains("_"));
        }

        [ScriptIntellisenseUsage(UsageFilter.All)]
        public override void OnCompleted()
        {
            // Only input parameters are refreshed: each has its cached value cleared and, when
            // tied to a parameter block, is forced to update. Output parameters are left alone.
            if (ReplayScriptInfo?.Parameters == null)
                return;
            foreach (var parameter in ReplayScriptInfo.Parameters)
            {
                if (!parameter.IsOutput)
                {
                    parameter.Value?.ClearCache();
                    if (parameter?.Value?.ParameterBlock != null)
                    {
                        parameter.Value.ForceUpdate();
                    }
                }
            }
        }

        [ScriptIntellisenseUsage(UsageFilter.All)]
        public override void OnStarted()
        {
            // Each created smart variable is unbound before the block runs.
            if (SmartVariables != null)
            {
                foreach (var smartVariable in SmartVariables)
                {
                    ((ISmartVariable) smartVariable)?.Unbind();
                }
            }
        }

        [ScriptIntellisenseUsage(UsageFilter.All)]
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            // Input parameters are read through TryGetValue, while outputs return PreviewValue and
            // always succeed. An unknown name, a missing value or any exception yields false.
            var name = binder.Name;
            result = null;
            try
            {
                IReplayParameter param;
                if (!ReplayScriptInfo.TryGetParameter(name, out param) || (param?.Value == null))
                    return false;
                if (!param.IsOutput)
                {
                    return param.Value != null && param.Value.TryGetValue(out result);
                }
                result = param.Value.PreviewValue;
                return true;
            }
            catch
            {
                return false;
            }
        }

        [ScriptIntellisenseUsage(UsageFilter.All)]
        public override bool TryGetType(string name, out Type type)
        {
            // A known name returns true even when its value is missing, and the type is then null.
            type = null;
            IReplayParameter param;
            if (!ReplayScriptInfo.TryGetParameter(name, out param))
                return false;
            type = param.Value?.Type;
            return true;
        }

        [ScriptIntellisenseUsage(UsageFilter.All)]
        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            // Primitive parameter values accept any object. Other values accept only an instance
            // of their declared type, so a null value is rejected because IsInstanceOfType returns
            // false for null. Any exception yields false.
            var name = binder.Name;
            try
            {
                IReplayParameter param;
                if (!ReplayScriptInfo.TryGetParameter(name, out param))
                {
                    return false;
                }
                if (param.Value is IReplayPrimitiveParameterValue replayParm)
                {
                    replayParm.Value = value;
                    return true;
                }
                var paramValue = param.Value;
                if (paramValue == null  || paramValue.Type == null || !paramValue.Type.IsInstanceOfType(value))
                    return false;

                paramValue.SetValueFromRun(value);
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region Serialization

        [OnDeserialized]
        // ReSharper disable once UnusedParameter.Local
        internal void OnDeserialized(StreamingContext context)
        {
            // When DelayScriptDeserialization is set, the script info is not built here;
            // DeserializeWithSmartVariableRename is one path that builds it from `_script`. The
            // used script objects are always looked up from the stored text.
            if (!DelayScriptDeserialization)
                ReplayScriptInfo = CreateScriptInfo(_script, false);
            _scriptObjects = Session.Current.ScriptingContext.ScriptObjectManager.GetUsedScriptObjects(_script);
        }

        [OnSerializing]
        // ReSharper disable once UnusedParameter.Local
        internal void OnSerializing(StreamingContext context)
        {
            // Copies the current script text into the persisted field, which requires the script
            // info to exist.
            _script = ReplayScriptInfo.Script;
        }

        #endregion

        /// <summary>
        /// An override point; SetScript treats a null result as rejecting the script.
        /// </summary>
        protected virtual IReplayScriptInfo CreateScriptInfo(string script, bool recorded)
        {
            return new ReplayScriptInfo(script, recorded);
        }

        public override ICollection<IReplayBlockBase_Legacy> GetParameters()
        {
            // A HashSet keeps a block that feeds several parameters in the result only once.
            var parameterBlocks = new HashSet<IReplayBlockBase_Legacy>();
            foreach (var p in ReplayScriptInfo.Parameters)
            {
                if (p?.Value?.ParameterBlock != null)
                    parameterBlocks.Add(p.Value.ParameterBlock);
            }
            return parameterBlocks;
        }

        #endregion
    }
}
