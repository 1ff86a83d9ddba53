/*
 * Undo action that sets a block's Title to a stored description. Its redo action is a new instance
 * with the two descriptions swapped, so applying actions in turn switches the title between the
 * old and new text.
 */
using Melmedex.HistoryTracking.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio;
using OblaLio.Commands;
using OblaLio.Scripting;
namespace Melmedex.HistoryTracking.Commands;

public class ChangeBlockDescriptionAction : IFeatureTrackUndoAction
{
    public string NewDes { get;}
    private readonly IOblaLioFeatureTrackBlockViewModel _block;
    private readonly string _oldDes;
    public ChangeBlockDescriptionAction(IOblaLioFeatureTrackBlockViewModel block, string oldDes, string newDes)
    {
        NewDes = newDes;
        _block = block;
        _oldDes = oldDes;
    }
    public IUndoAction GetRedoAction()
    {
        return new ChangeBlockDescriptionAction(_block,NewDes,_oldDes);
    }
    public void Apply()
    {
        ((IFeatureTrackBlockViewModel)_block).Title = NewDes;
    }
}
