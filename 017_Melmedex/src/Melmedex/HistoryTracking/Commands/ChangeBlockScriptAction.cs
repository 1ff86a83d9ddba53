/*
 * Undo action that replaces a block's script through __TrySetScript, with validation on and
 * recording off. If the block is also a view model, it then gets a state-change notice. Instances
 * come only from the two static ApplyAndAdd methods. These take the session's active scripting
 * context, apply the new script at once, and push the swapped action onto the undo manager, so
 * undoing sets the replaced script back.
 */
using RalvoLio.ViewModels.Script;
using OblaLio;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Commands;

public class ChangeBlockScriptAction : IFeatureTrackUndoAction
{
    private readonly IFeatureTrackUpdateable _block;
    private readonly string _newScript;
    private readonly IFeatureTrackBlockContext _context;
    private readonly string _oldScript;
    private ChangeBlockScriptAction(IFeatureTrackUpdateable block, string newScript, IFeatureTrackBlockContext context)
    {
        _block = block;
        _newScript = newScript;
        _context = context;
        // The old script is read from the block before Apply runs, so it is the script about to be
        // replaced.
        _oldScript = block.Block.__Script;
    }
    private ChangeBlockScriptAction(IFeatureTrackUpdateable block, string newScript, string oldScript, IFeatureTrackBlockContext context)
    {
        _block = block;
        _newScript = newScript;
        _context = context;
        _oldScript = oldScript;
    }

    public IUndoAction GetRedoAction()
    {
        // The four-argument constructor takes (newScript, oldScript), so passing _oldScript first
        // yields an action that restores the previous script.
        return new ChangeBlockScriptAction(_block, _oldScript, _newScript, _context);
    }
    public void Apply()
    {
        _block.Block.__TrySetScript(_newScript, isRecord: false, validate: true, context: _context);
        if (_block is not IFeatureTrackBlockViewModel viewModel)
        {
            return;
        }
        viewModel.OnStateChange(true);
    }
    public static void ApplyAndAdd(IFeatureTrackUpdateable block, string newScript)
    {
        var context = Session.Current.ScriptingContext.ActiveContext;
        var command = new ChangeBlockScriptAction(block, newScript, context);
        command.Apply();
        UndoManagerBase.Instance.AddUndoAction(command.GetRedoAction());
    }

    /// <summary>
    /// This overload is for callers that supply the replaced script themselves, instead of having
    /// it read from the block.
    /// </summary>
    public static void ApplyAndAdd(IFeatureTrackUpdateable block, string newScript, string oldScript)
    {
        var context = Session.Current.ScriptingContext.ActiveContext;
        var command = new ChangeBlockScriptAction(block, newScript,oldScript, context);
        command.Apply();
        UndoManagerBase.Instance.AddUndoAction(command.GetRedoAction());
    }
}
