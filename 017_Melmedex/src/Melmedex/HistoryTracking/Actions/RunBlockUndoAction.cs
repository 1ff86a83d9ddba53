/*
 * Undo action for a run block. It keeps the block and the title the block had at construction,
 * returns itself as its redo action, and sets the block's HasError when OnError is called.
 */
using OblaLio;
using OblaLio.Scripting;
using RalvoLio.ViewModels.Script;

namespace Melmedex.HistoryTracking.Actions
{
  public class RunBlockUndoAction : OblaLio.Scripting.IReplayBlockUndoAction, IUndoAction
  {
    private readonly IFeatureTrackBlockViewModel _block;

    public RunBlockUndoAction( IFeatureTrackBlockViewModel block )
    {
      _block = block;
      BlockTitle = block.Title;
    }

    public IFeatureTrackBlockViewBase Block
    {
      get { return _block as IFeatureTrackBlockViewBase; }
    }

    public string BlockTitle { get; private set; }

    public void Apply()
    {
    }

    public IUndoAction GetRedoAction()
    {
      return this;
    }

    public void OnError()
    {
      _block.HasError = true;
    }
  }
}
