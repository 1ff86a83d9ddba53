/*
 * Command wrapper that runs a block script change through the session's command execution. The
 * static ExecuteCommand methods are the entry points. Apply hands the work to
 * ChangeBlockScriptAction.ApplyAndAdd, which both changes the script and registers the undo entry.
 * The command's Name comes from a resource string formatted with the block's id text.
 */
using RalvoLio.ViewModels.Script;
using OblaLio;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Commands;

public class ChangeBlockScriptCommand : ICommand, OblaLio.IReplayCommand, ISkipDCMSolveCommand
{
    public bool IsAborted => false;

    public string Name { get; }

    private readonly IFeatureTrackBlockViewModel _block;
    private readonly string _newScript;
    private readonly string _oldScript;
    public ChangeBlockScriptCommand(IFeatureTrackBlockViewModel block, string script)
    {
        _block = block;
        Name = string.Format(Properties.Resources.BlockEditBlock, _block.BlockIdText);
        _newScript = script;
    }
    public ChangeBlockScriptCommand(IFeatureTrackBlockViewModel block, string script, string oldScript)
    {
        _block = block;
        Name = string.Format(Properties.Resources.BlockEditBlock, _block.BlockIdText);
        _newScript = script;
        _oldScript = oldScript;
    }
    public void Apply()
    {
        // Blocks that aren't IFeatureTrackUpdateable are skipped, with no change and no undo
        // entry.
        if (_block is not IFeatureTrackUpdateable viewModel)
        {
            return;
        }
        // A null old script, as the two-argument constructor leaves it, means the script to
        // restore is read from the block at Apply time. Otherwise the given old script is the one
        // recorded for undo.
        if (_oldScript == null)
            ChangeBlockScriptAction.ApplyAndAdd(viewModel, _newScript);
        else
            ChangeBlockScriptAction.ApplyAndAdd(viewModel, _newScript,_oldScript);
    }

    public void Complete()
    {
    }

    public void Finally(bool succeeded)
    {
    }

    public void Prepare()
    {
    }

    public static void ExecuteCommand(IFeatureTrackBlockViewModel block, string script)
    {
        Session.Current.ExecuteCommand(new ChangeBlockScriptCommand(block, script));
    }
    public static void ExecuteCommand(IFeatureTrackBlockViewModel block, string newScript, string oldScript)
    {
        Session.Current.ExecuteCommand(new ChangeBlockScriptCommand(block, newScript, oldScript));
    }
}
