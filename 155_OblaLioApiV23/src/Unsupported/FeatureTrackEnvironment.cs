using System.Collections.Generic;

namespace OblaLio.Api.V23.Unsupported
{
    /// <summary>
    /// The feature track environment of the session's scripting context (ScriptEnvironmentStatic
    /// wraps the active environment as one when it is an IFeatureTrackEnvironment).
    /// </summary>
    public class FeatureTrackEnvironment : IScriptEnvironment
    {
        private readonly InnerScriptEnvironment inner;

        private FeatureTrackEnvironment(InnerScriptEnvironment inner)
        {
            this.inner = inner;
        }

        internal static FeatureTrackEnvironment Wrap(IScriptEnvironmentBase subject)
        {
            return subject == null ? null : new FeatureTrackEnvironment(InnerScriptEnvironment.Wrap(subject));
        }

        internal static IScriptEnvironmentBase Unwrap(string argName, FeatureTrackEnvironment wrapper)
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
