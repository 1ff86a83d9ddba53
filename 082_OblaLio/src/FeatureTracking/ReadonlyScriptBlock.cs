using System;
using System.Runtime.Serialization;

using OblaLio.Commands.Script;
using OblaLio.Scripting;

namespace OblaLio.Commands.FeatureTracking
{
    /// <summary>
    /// A recorded command block: its script comes from the recording, and it keeps the command
    /// information of the command it replays while tracking is enabled.
    /// </summary>
    [DataContract]
    public class ReadonlyScriptBlock : ScriptBlock, IReadonlyScriptBlock
    {
        [DataMember]
        bool _trackingEnabled = true;

        public ReadonlyScriptBlock(IFeatureTrackScriptMoniker moniker, string name, IFeatureTrackBlockContext context = null)
            : base(moniker, name, context)
        {
        }

        public Type __ReturnType { get; set; }

        public IFeatureTrackCommandInfo __CommandInfo { get; set; }

        public bool __TrackingEnabled
        {
            get => _trackingEnabled;
            set => _trackingEnabled = value;
        }

        /// <summary>
        /// Forgets the return type found at the last run, so the next run finds it again.
        /// </summary>
        public void __ClearPropertyCache()
        {
            __ReturnType = null;
        }

        /// <summary>
        /// The model state the track reached with the recorded command; null before a record.
        /// </summary>
        public string RecordedState { get; private set; }

        /// <summary>
        /// The document state the recorded command started from; null before a record.
        /// </summary>
        public OblaLio.UserInterface.IScriptObjectTracker<IEvaluation> RecordedDocumentState { get; private set; }

        public void OnRecord(string state, OblaLio.UserInterface.IScriptObjectTracker<IEvaluation> documentState)
        {
            RecordedState = state;
            RecordedDocumentState = documentState;
        }

        public override void __ClearCommandData()
        {
            base.__ClearCommandData();
            __CommandInfo = null;
        }
    }
}
