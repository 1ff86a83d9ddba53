/*
 * A recorded block view model that differs from its base only in what it produces when persisted.
 */
using Melmedex.HistoryTracking.ViewModels;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Script.ReplayData.V2;

namespace OblaLio.ViewModels.Script
{
    internal class FeatureTrackSimulationBlockViewModel : FeatureTrackRecordedBlockViewModel, IFeatureTrackSimulationBlockViewModel
    {
        internal FeatureTrackSimulationBlockViewModel(RalvoLio.ViewModels.Script.IFeatureTrackManager manager, IFeatureTrackBlockViewMoniker moniker, bool legacyCounter = false) : base(
            manager, moniker, legacyCounter)
        {
        }


        /// <summary>
        /// Each call wraps this view model in a new ReplaySimulationData object.
        /// </summary>
        public override IFeatureTrackPersistenceData CreatePersistenceDataData()
        {
            return new ReplaySimulationData(this);
        }
    }
}
