/*
 * Command that renames a feature-track block with undo support. Apply reads the current title,
 * builds a ChangeBlockDescriptionAction from it to the new description, and applies it. It then
 * registers the swapped action, which puts the old title back, with the undo manager.
 */
using Melmedex.HistoryTracking.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.UserInterface;
namespace Melmedex.HistoryTracking.Commands;
public class ChangeBlockDescriptionCommand : ICommand, OblaLio.IReplayCommand, ISkipDCMSolveCommand
{
    public bool IsAborted => false;

    public string Name { get; }

    private readonly IOblaLioFeatureTrackBlockViewModel _block;
    private readonly string _description;
    public ChangeBlockDescriptionCommand(IOblaLioFeatureTrackBlockViewModel block, string description)
    {
        _block = block;
        _description = description;
        Name = Properties.Resources.BlockChangeDescription;
    }
    public void Apply()
    {
        // The old title is read when Apply runs, not at construction, so undo restores the title
        // the block had just before the change.
        var command = new ChangeBlockDescriptionAction(_block, ((IFeatureTrackBlockViewModel)_block).Title, _description);
        command.Apply();
        UndoManagerBase.Instance.AddUndoAction(command.GetRedoAction());
    }

    /// <summary>
    /// Complete, Finally and Prepare do nothing; every effect of this command happens in Apply.
    /// </summary>
    public void Complete()
    {
    }

    public void Finally(bool succeeded)
    {
    }

    public void Prepare()
    {
    }
}
