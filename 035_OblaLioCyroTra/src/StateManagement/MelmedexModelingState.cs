using WelsaFen.RollmarkManager.Configuration.COM;
using OblaLio.ElroNia.BRep;
using OblaLio.CyroTra.BRep;

namespace OblaLio.CyroTra.StateManagement
{
    /// <summary>
    /// A state of the model manager to return to: the rollmark of the model store and a copy of
    /// the body update trackers as they stood.
    /// </summary>
    internal class MelmedexModelingState
    {
        public MelmedexModelingState(IAnsConfigurationRollmarkCOM rollmark, CyroTra modelManager)
        {
            RollmarkCOM = rollmark;
            BodyUpdateTrackerManagerAtState = new MelmedexNominalBodyUpdateTrackerManager(modelManager.BodyTrackerUpdateManager);
        }

        /// <summary>
        /// Copies the state, with its own copy of the body update trackers, so that changes to
        /// the trackers in use leave the copy as it was.
        /// </summary>
        public MelmedexModelingState(MelmedexModelingState that)
        {
            RollmarkCOM = that.RollmarkCOM;
            BodyUpdateTrackerManagerAtState = new MelmedexNominalBodyUpdateTrackerManager(that.BodyUpdateTrackerManagerAtState);
        }

        public IAnsConfigurationRollmarkCOM RollmarkCOM { get; private set; }

        public IMelmedexBodyUpdateTrackerManager BodyUpdateTrackerManagerAtState { get; private set; }
    }
}
