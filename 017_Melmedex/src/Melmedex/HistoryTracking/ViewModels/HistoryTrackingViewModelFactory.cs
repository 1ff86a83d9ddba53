/*
 * Maps each kind of feature-track block to the view model that displays it, building a new object
 * on every call with no caching. Most kinds use classes from OblaLio.ViewModels.Script. The start
 * block uses FeatureTrackStartBlockViewModel from this namespace, and the group block uses the
 * unqualified FeatureTrackGroupBlockViewModel. Boolean arguments from callers are passed straight
 * through, while the simulation and group blocks always receive a fixed false.
 */
using RalvoLio.ViewModels.Script;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.ViewModels
{
  public class HistoryTrackingViewModelFactory : IHistoryTrackViewModelFactory
  {
    /// <summary>
    /// The third constructor argument is always false, so callers cannot choose it for simulation
    /// blocks.
    /// </summary>
    public IFeatureTrackBlockViewBase CreateSimulationBlockViewModel(
      IFeatureTrackManager manager
      , IFeatureTrackBlockViewMoniker moniker
      )
    {
      return
        new OblaLio.ViewModels.Script.FeatureTrackSimulationBlockViewModel(
          manager
          , moniker
          , false
        );
    }

    /// <summary>
    /// The file path goes unchanged to the tool-method view model, with no check for null or
    /// existence.
    /// </summary>
    public IFeatureTrackBlockViewBase CreateToolMethodBlockViewModel(
      IFeatureTrackManager manager
      , IFeatureTrackBlockViewMoniker moniker
      , string filePath
      )
    {
      return
        new OblaLio.ViewModels.Script.FeatureTrackToolMethodBlockViewModel(
          manager
          , moniker
          , filePath
        );
    }

    /// <summary>
    /// viewOnly is forwarded as the tool block's third argument.
    /// </summary>
    public IFeatureTrackBlockViewBase CreateToolBlockViewModel(
      IFeatureTrackManager manager
      , IFeatureTrackBlockViewMoniker moniker
      , bool viewOnly
      )
    {
      return
        new OblaLio.ViewModels.Script.FeatureTrackToolBlockViewModel( manager
          , moniker
          , viewOnly
        );
    }

    /// <summary>
    /// legacyCounter defaults to false and reaches the recorded block view model as its third
    /// argument.
    /// </summary>
    public IFeatureTrackBlockViewBase CreateScriptBlockViewModel(
      IFeatureTrackManager manager
      , IFeatureTrackBlockViewMoniker moniker
      , bool legacyCounter = false
      )
    {
      return new OblaLio.ViewModels.Script.FeatureTrackRecordedBlockViewModel(
        manager
        , moniker
        , legacyCounter
      );
    }

    public IFeatureTrackBlockViewBase CreateVariableBlockViewModel(
      IFeatureTrackManager manager
      , IFeatureTrackBlockViewMoniker moniker
      )
    {
      return
        new OblaLio.ViewModels.Script.FeatureTrackVariableBlockViewModel(
          manager
          , moniker
        );
    }

    /// <summary>
    /// viewOnly is forwarded unchanged, as for tool blocks.
    /// </summary>
    public IFeatureTrackBlockViewBase CreateMethodBlockViewModel(
      IFeatureTrackManager manager
      , IFeatureTrackBlockViewMoniker moniker
      , bool viewOnly
      )
    {
      return
        new OblaLio.ViewModels.Script.FeatureTrackMethodBlockViewModel(
          manager
          , moniker
          , viewOnly
        );
    }

    public IFeatureTrackBlockViewBase CreateParameterBlockViewModel(
      IFeatureTrackManager manager
      , IFeatureTrackBlockViewMoniker moniker
      )
    {
      return
        new OblaLio.ViewModels.Script.FeatureTrackParameterBlockViewModel(
          manager
          , moniker
        );
    }

    /// <summary>
    /// The only kind built from this namespace's start block class, which forwards legacyNumber to
    /// its base and sets its own title, icon and journal id.
    /// </summary>
    public IFeatureTrackBlockViewBase CreateStartBlockViewModel(
      IFeatureTrackManager manager
      , IFeatureTrackBlockViewMoniker moniker
      , bool legacyNumber
      )
    {
      return new FeatureTrackStartBlockViewModel(
        manager
        , moniker
        , legacyNumber
      );
    }

    /// <summary>
    /// Parameter start blocks use a separate class from the start block above.
    /// </summary>
    public IFeatureTrackBlockViewBase CreateParameterStartBlockViewModel(
      IFeatureTrackManager manager
      , IFeatureTrackBlockViewMoniker moniker
      )
    {
      return
        new OblaLio.ViewModels.Script.FeatureTrackParameterStartBlockViewModel(
          manager
          , moniker
        );
    }

    public IFeatureTrackBlockViewBase CreateToolboxGroupBlockViewModel(
      IFeatureTrackManager manager
      , IFeatureTrackBlockViewMoniker moniker
      )
    {
      return
        new OblaLio.ViewModels.Script.FeatureTrackToolboxGroupBlockViewModel(
          manager
          , moniker
        );
    }

    /// <summary>
    /// The third argument is always false, matching the simulation block.
    /// </summary>
    public IFeatureTrackBlockViewBase CreateGroupBlockViewModel(
      IFeatureTrackManager manager
      , IFeatureTrackBlockViewMoniker moniker
      )
    {
      return new FeatureTrackGroupBlockViewModel(
        manager
        , moniker
        , false
      );
    }

    /// <summary>
    /// Sketch blocks take only the manager and moniker.
    /// </summary>
    public IFeatureTrackBlockViewBase CreateSketchBlockViewModel(
      IFeatureTrackManager manager
      , IFeatureTrackBlockViewMoniker moniker
      )
    {
      return new OblaLio.ViewModels.Script.FeatureTrackSketchBlockViewModel( manager, moniker );
    }
  }
}
