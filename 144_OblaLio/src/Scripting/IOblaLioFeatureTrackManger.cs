/*
 * Declares one combined feature-track manager contract by merging five interfaces. It adds members
 * for the active sketch block, the document, a file-loading flag, observable block and parameter
 * view collections, opening parameters and selection tools, and block lookup. It holds no
 * implementation.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;

using OblaLio.UserInterface;

namespace OblaLio.Scripting
{
  public interface IOblaLioFeatureTrackManger :
    IFeatureTrackManager,
    IDisposable,
    IFeatureTrackCommandManager,
    IFeatureTrackBlockManager,
    IFeatureTrackParameterManager
  {
    IFeatureTrackBlockContext Context { get; }

    OblaLio.ViewModels.Script.IFeatureTrackSketchBlockViewModel ActiveSketchBlock { get; set; }

    IDocument Document { get; set; }

    Flag FileLoading { get; }

    ObservableCollection<IFeatureTrackBlockViewModel> BlockViews { get; }

    ObservableCollection<IFeatureTrackBlockViewModel> ParameterViews { get; }

    void LoadStart();

    void CancelSketch(OblaLio.ViewModels.Script.IFeatureTrackSketchBlockViewModel sketchBlock);

    void OpenParameter(
      IFeatureTrackBlockViewModel item,
      IScriptParameter parameter);

    void OpenSelectionTool(
      IScriptParameter parameter,
      IBlockBase block);

    /// <summary>
    /// expressionsOnly defaults to false. As with any optional parameter, that default is compiled
    /// into each call site, so changing it reaches existing callers only once they are rebuilt.
    /// </summary>
    IList<IFeatureTrackBlockViewBase> GetBlocks(
      IFeatureTrackBlockViewBase startBlock,
      string type,
      bool includePrevious,
      bool includeSelf,
      bool includeNext,
      bool expressionsOnly = false);
  }
}
