using System.Collections.Generic;

namespace OblaLio.Api.V23.Unsupported
{
    /// <summary>
    /// A script editor environment of the session's scripting context; the static ActiveEnvironment
    /// gives the environment that is active now (a script editor or the feature track).
    /// </summary>
    public class ScriptEnvironment : IScriptEnvironment
    {
        private static ScriptEnvironmentStatic factory;
        private readonly InnerScriptEnvironment inner;

        private static ScriptEnvironmentStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<ScriptEnvironmentStatic>()); }
        }

        private ScriptEnvironment(InnerScriptEnvironment inner)
        {
            this.inner = inner;
        }

        public static IScriptEnvironment ActiveEnvironment
        {
            get { return Static.ActiveEnvironment; }
        }

        internal static ScriptEnvironment Wrap(IScriptEnvironmentBase subject)
        {
            return subject == null ? null : new ScriptEnvironment(InnerScriptEnvironment.Wrap(subject));
        }

        internal static IScriptEnvironmentBase Unwrap(string argName, ScriptEnvironment wrapper)
        {
            return wrapper == null ? null : InnerScriptEnvironment.Unwrap(argName, wrapper.inner);
        }

        public int ApiVersion { get { return inner.ApiVersion; } set { inner.ApiVersion = value; } }
        public ScriptSelectionType CurrentSelectionType { get { return inner.CurrentSelectionType; } set { inner.CurrentSelectionType = value; } }
        public bool RecordEnabled { get { return inner.RecordEnabled; } set { inner.RecordEnabled = value; } }
        public string GenerateSelection(ICollection<IDocObject> docObjects, ScriptSelectionType type) { return inner.GenerateSelection(docObjects, type); }
        public string GenerateSelectionFromActiveSelection(ScriptSelectionType type) { return inner.GenerateSelectionFromActiveSelection(type); }
        public string GenerateCodeForParameter(object parameter, ScriptValueType? type) { return inner.GenerateCodeForParameter(parameter, type); }
        public void SetRecordBuffer(string script) { inner.SetRecordBuffer(script); }
        public void SetRecordBuffer(string script, string featureTrackText, string featureTrackImage) { inner.SetRecordBuffer(script, featureTrackText, featureTrackImage); }
        public void LoadBlocks(byte[] blocks) { inner.LoadBlocks(blocks); }
        public void LoadBlocks(byte[] blocks, Dictionary<Moniker<IDocObject>, IDocObject> selectionSwap) { inner.LoadBlocks(blocks, selectionSwap); }
        public bool RunCommand(string script) { return inner.RunCommand(script); }
        public void Close() { inner.Close(); }
        public byte[] SaveBlocks(bool close) { return inner.SaveBlocks(close); }
    }
}
