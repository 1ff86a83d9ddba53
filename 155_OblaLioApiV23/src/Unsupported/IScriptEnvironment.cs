using System.Collections.Generic;

namespace OblaLio.Api.V23.Unsupported
{
    /// <summary>
    /// A script environment of the session's scripting context, as ScriptEnvironment.ActiveEnvironment
    /// gives it: a script editor (ScriptEnvironment) or the feature track (FeatureTrackEnvironment).
    /// The members are those InnerScriptEnvironment implements for both.
    /// </summary>
    public interface IScriptEnvironment
    {
        int ApiVersion { get; set; }
        ScriptSelectionType CurrentSelectionType { get; set; }
        /// <summary>
        /// While true, commands are recorded into script.
        /// </summary>
        bool RecordEnabled { get; set; }
        string GenerateSelection(ICollection<IDocObject> docObjects, ScriptSelectionType type);
        string GenerateSelectionFromActiveSelection(ScriptSelectionType type);
        string GenerateCodeForParameter(object parameter, ScriptValueType? type);
        void SetRecordBuffer(string script);
        void SetRecordBuffer(string script, string featureTrackText, string featureTrackImage);
        void LoadBlocks(byte[] blocks);
        void LoadBlocks(byte[] blocks, Dictionary<Moniker<IDocObject>, IDocObject> selectionSwap);
        bool RunCommand(string script);
        void Close();
        byte[] SaveBlocks(bool close);
    }
}
