/*
 * Undoable change of a feature-track block's script text. Apply pushes _newScript into the block
 * model and, when the block is a view model, raises a state change. GetRedoAction builds the
 * mirror action with old and new swapped, so undo and redo alternate between the two texts. Both
 * ApplyAndAdd overloads apply the change at once and record the mirror on UndoManager.
 */
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using OblaLio.UserInterface;

namespace OblaLio.Scripting.Replay.Commands
{
    public class ChangeBlockScriptAction : IFeatureTrackUndoAction
    {
        private readonly IFeatureTrackUpdateable _block;
        private readonly string _newScript;
        private readonly IFeatureTrackBlockContext _context;
        private readonly string _oldScript;

        private ChangeBlockScriptAction(IFeatureTrackUpdateable block, string newScript,
            IFeatureTrackBlockContext context)
        {
            _block = block;
            _newScript = newScript;
            _context = context;

            // The current script is captured here, before any change, so this constructor must run
            // before Apply. The undo text is whatever the block held at that moment.
            _oldScript = block.Block.__Script;
        }

        /// <summary>
        /// This constructor takes the previous text from the caller instead of reading __Script, so
        /// undo restores exactly what is passed in.
        /// </summary>
        private ChangeBlockScriptAction(IFeatureTrackUpdateable block, string newScript,
            string oldScript, IFeatureTrackBlockContext context)
        {
            _block = block;
            _newScript = newScript;
            _oldScript = oldScript;
            _context = context;
        }

        public IUndoAction GetRedoAction()
        {
            // Create a new undo action to undo the current action
            return new ChangeBlockScriptAction(_block, _oldScript, _newScript, _context);
        }

        public void Apply()
        {
            //If the block failed to parse and/or was never added to the model,
            //we need to force it to go ahead and add
            _block.Block.__TrySetScript(_newScript, false, true, _context);
            (_block as IFeatureTrackBlockViewModel)?.OnStateChange(true);
        }

        public static void ApplyAndAdd(IFeatureTrackUpdateable block, string newScript)
        {
            // The context comes from the current session at call time, and the recorded undo
            // action keeps using that same context.
            var context = Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackContext;

            ChangeBlockScriptAction action = new ChangeBlockScriptAction(block, newScript, context);
            action.Apply();
            // The action pushed is the reverse one, so undoing it writes the old script back into
            // the block.
            UndoManager.Instance.AddUndoAction(action.GetRedoAction());
        }

        public static void ApplyAndAdd(IFeatureTrackUpdateable block, string newScript, string oldScript)
        {
            var context = Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackContext;

            ChangeBlockScriptAction action = new ChangeBlockScriptAction(block, newScript, oldScript, context);
            action.Apply();
            UndoManager.Instance.AddUndoAction(action.GetRedoAction());
        }
    }
}
