/*
 * A block with only a name and a script moniker, and no script content. The moniker and name are
 * its only data contract members, and Moniker just exposes ScriptMoniker. It reports itself as
 * initialized and matches no type. It has no scope or script info, and its script text is fixed.
 * Its parameter names and input objects come back as empty lists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Oblalio.Scripting;

using OblaLio.Scripting;
using OblaLio.Commands.FeatureTracking;

namespace OblaLio.ViewModels.Script
{
    [DataContract]
    public class EmptyBlock : IBlockBase
    {
        public EmptyBlock(IFeatureTrackScriptMoniker moniker, string name)
        {
            ScriptMoniker = moniker;
            Name = name;
        }

        [DataMember]
        public IFeatureTrackMoniker Moniker => ScriptMoniker;

        public string ScriptState => string.Empty;

        public event EventHandler<ScriptChangedArgs> ScriptUpdated;

        public event EventHandler<IFeatureTrackExecutingContext> ExecuteStarted;

        public event EventHandler<IFeatureTrackExecutingContext> ExecuteComplete;

        public IFeatureTrackScriptMoniker ScriptMoniker { get; }

        public bool DoParseScript { get; set; }

        public string Error { get; set; }

        [DataMember]
        public string Name { get; }

        public string ScriptName => Name;

        /// <summary>
        /// The script text is fixed and does not change with any TrySetScript call.
        /// </summary>
        public string Script => "pass";

        public TypeDerivationContracts.Namespace.IScope Scope => null;

        public IScriptInfo ScriptInfo => null;

        /// <summary>
        /// A new list is built on each read, so items added to it are not kept.
        /// </summary>
        public IList<string> ParameterNames => new List<string>();

        public ICollection<IScriptObject> InputScriptObjects => new List<IScriptObject>();

        public bool Initialized => true;

        /// <summary>
        /// Every type test is false.
        /// </summary>
        public bool IsOfType(string type)
        {
            return false;
        }

        public void UnbindSmartVariables()
        {
            throw new NotImplementedException();
        }

        public bool TrySetScript(string script, bool isRecord, bool validate, IFeatureTrackBlockContext context)
        {
            throw new NotImplementedException();
        }

        public bool TrySetScript(string script, bool isRecord, bool validate, IFeatureTrackBlockContext context, ICollection<ISmartVariable> createdSmartVariables)
        {
            // The three events are raised in order: script updated, with the same text as both
            // arguments, then execute started, then execute complete.
            ScriptUpdated?.Invoke(this, new ScriptChangedArgs(script, script));
            ExecuteStarted?.Invoke(this, new FeatureTrackExecutingContext(context));
            ExecuteComplete?.Invoke(this, new FeatureTrackExecutingContext(context));
            throw new NotImplementedException();
        }

        public bool TryGetParameter(string name, out IFeatureTrackObject parameter)
        {
            throw new NotImplementedException();
        }

        public void OnParameterChanged(IScriptBlockParameterObject subject, ParameterValueChangedArgs args, IFeatureTrackBlockContext context)
        {
            throw new NotImplementedException();
        }

        public void OnParameterChanging(IScriptBlockParameterObject subject, ParameterValueChangingArgs args, IFeatureTrackBlockContext context)
        {
            throw new NotImplementedException();
        }

        public void OnDeserialize(IFeatureTrackBlockContext context)
        {
            throw new NotImplementedException();
        }

        public void StartDebug()
        {
            throw new NotImplementedException();
        }
    }
}
