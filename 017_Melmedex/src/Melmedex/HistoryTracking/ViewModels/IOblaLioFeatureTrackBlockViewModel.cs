using System.Collections;
using System.Drawing;
using System.Windows;
using System.Collections.Generic;

using OblaLio;
using OblaLio.Translator;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using OblaLio.Geometry;
using Melmedex.HistoryTracking.Managers;
using RalvoLio.ViewModels.Script;

namespace Melmedex.HistoryTracking.ViewModels
{
  /// <summary>
  /// Block view model whose links to parent, children, previous and next blocks are held as
  /// monikers rather than as references. It is an updateable block of the tree (its script block,
  /// run state and undo state), as the commands that insert, move and rerun blocks use it.
  /// </summary>
  public interface IOblaLioFeatureTrackBlockViewModel : IFeatureTrackBlockViewModel, IFeatureTrackUpdateable
  {
    IList<IFeatureTrackBlockViewMoniker> ChildrenIds { get; set; }
    IFeatureTrackBlockViewMoniker NextBlockId { get; set; }
    IFeatureTrackBlockViewMoniker PreviousBlockId { get; set; }
    IFeatureTrackBlockViewMoniker ParentId { get; set; }
    OblaLio.Commands.ImportFilePersistenceData ImportData { get; }
    bool HasData { get; }
    Image Image { get; set; }

    /// <summary>
    /// signalNext controls whether the state change also reaches the following block.
    /// </summary>
    void ProcessStateChange(bool signalNext);

    void UpdateDocumentState(IScriptObjectTracker<IEvaluation> state);
  }
}
