/*
 * Builds block view models for feature tracks, with one method per block kind. Each method takes
 * the owning IFeatureTrackManager and a block view moniker and returns an
 * IFeatureTrackBlockViewBase, so callers can handle every kind through that one type.
 */
using RalvoLio.ViewModels.Script;
using OblaLio.Scripting;

namespace OblaLio.UserInterface
{
    public interface IHistoryTrackViewModelFactory
    {
        IFeatureTrackBlockViewBase CreateSimulationBlockViewModel(IFeatureTrackManager manager, IFeatureTrackBlockViewMoniker moniker);
        /// <summary>
        /// Only the tool method block takes a file path in addition to the manager and moniker.
        /// </summary>
        IFeatureTrackBlockViewBase CreateToolMethodBlockViewModel(IFeatureTrackManager manager, IFeatureTrackBlockViewMoniker moniker, string filePath);
        /// <summary>
        /// The tool and method factories take a viewOnly flag that the other kinds lack.
        /// </summary>
        IFeatureTrackBlockViewBase CreateToolBlockViewModel(IFeatureTrackManager manager, IFeatureTrackBlockViewMoniker moniker, bool viewOnly);
        /// <summary>
        /// legacyCounter is optional and defaults to false, while the start block's legacyNumber
        /// flag must always be passed.
        /// </summary>
        IFeatureTrackBlockViewBase CreateScriptBlockViewModel(IFeatureTrackManager manager, IFeatureTrackBlockViewMoniker moniker, bool legacyCounter = false);
        IFeatureTrackBlockViewBase CreateVariableBlockViewModel(IFeatureTrackManager manager, IFeatureTrackBlockViewMoniker moniker);
        IFeatureTrackBlockViewBase CreateMethodBlockViewModel(IFeatureTrackManager manager, IFeatureTrackBlockViewMoniker moniker, bool viewOnly);
        IFeatureTrackBlockViewBase CreateParameterBlockViewModel(IFeatureTrackManager manager, IFeatureTrackBlockViewMoniker moniker);
        IFeatureTrackBlockViewBase CreateStartBlockViewModel(IFeatureTrackManager manager, IFeatureTrackBlockViewMoniker moniker, bool legacyNumber);
        IFeatureTrackBlockViewBase CreateParameterStartBlockViewModel(IFeatureTrackManager manager, IFeatureTrackBlockViewMoniker moniker);
        IFeatureTrackBlockViewBase CreateToolboxGroupBlockViewModel(IFeatureTrackManager manager, IFeatureTrackBlockViewMoniker moniker);
        IFeatureTrackBlockViewBase CreateGroupBlockViewModel(IFeatureTrackManager manager, IFeatureTrackBlockViewMoniker moniker);
        IFeatureTrackBlockViewBase CreateSketchBlockViewModel(IFeatureTrackManager manager, IFeatureTrackBlockViewMoniker moniker);
    }
}
