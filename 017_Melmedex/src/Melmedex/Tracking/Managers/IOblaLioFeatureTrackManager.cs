using System.Collections.ObjectModel;
using System.Collections.Generic;

using OblaLio;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.UserInterface;

using RalvoLio.ViewModels.Script;

using Melmedex.HistoryTracking.ViewModels;

namespace Melmedex.Tracking.Managers
{
  /// <summary>
  /// Feature-track manager that adds OblaLio document, sketch and block-collection access to
  /// IFeatureTrackManager; it is also the block manager that undo and the persisted blocks are given.
  /// </summary>
  public interface IOblaLioFeatureTrackManager : IFeatureTrackManager, IFeatureTrackBlockManager
  {
    bool OpeningSketch { get; set; }
    IFeatureTrackBlockContext Context { get; }
    IFeatureTrackSketchBlockViewModel ActiveSketchBlock { get; set; }
    IFeatureTrackEnvironment ScriptEnvironment { get; }

    IDocument Document { get; set; }

    void LoadStart();
    void CancelSketch(IFeatureTrackSketchBlockViewModel sketchBlock);
    /// <summary>
    /// Flag that is set while a file is loading.
    /// </summary>
    Flag FileLoading { get; }

    ObservableCollection<IFeatureTrackBlockViewModel> BlockViews { get; }
    ObservableCollection<IFeatureTrackBlockViewModel> ParameterViews { get; }

    void OpenParameter(IFeatureTrackBlockViewModel item, IScriptParameter parameter);
    void OpenSelectionTool(IScriptParameter parameter, IBlockBase block);
    void OnSketchEnding();

    /// <summary>
    /// Set when a tester drives the track; the file manager then copies no initial file.
    /// </summary>
    bool FromTester { get; }

    /// <summary>
    /// Whether a sketch of the track is being edited.
    /// </summary>
    bool IsSketching { get; }

    void OnInitDocLoaded();

    /// <summary>
    /// Redraws the track's blocks; forceOnRolling redraws them also while the track rolls.
    /// </summary>
    void Refresh(bool forceOnRolling = false);

    IOptimizationControl GetOptimizationControl(IBlockBase block);
    IOptimizationState GetCurrentState();

    /// <summary>
    /// Records what a command created on the active block, in place of what the track found itself.
    /// </summary>
    void RecordCreatedOverride(ICollection<IEvaluation> created);

    /// <summary>
    /// Collects blocks of a given type around startBlock. The three include flags choose the
    /// previous blocks, startBlock itself and the following blocks.
    /// </summary>
    IList<IFeatureTrackBlockViewBase> GetBlocks( IFeatureTrackBlockViewBase startBlock, string type, bool includePrevious, bool includeSelf, bool includeNext, bool expressionsOnly );
  }
}
