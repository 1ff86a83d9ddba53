/*
 * Replayable command that sets a new script on a feature-track block. The static ExecuteCommand
 * helpers build a command and pass it to the current session's ExecuteCommand. Apply does all the
 * work by handing off to ChangeBlockScriptAction.ApplyAndAdd. Prepare, Complete and Finally do
 * nothing, and IsAborted is always false.
 */
using RalvoLio.ViewModels.Script;
using OblaLio.Commands;
using OblaLio.UserInterface;
namespace OblaLio.Scripting.Replay.Commands
{
    public partial class ChangeBlockScriptCommand : ICommand, OblaLio.ICommandBase, OblaLio.IReplayCommand
    {
        private readonly IFeatureTrackBlockViewModel _block;
        private readonly string _newScript;
        /// <summary>
        /// Stays null when the two-argument constructor is used, and Apply uses that null to pick
        /// the ApplyAndAdd overload that takes no old script.
        /// </summary>
        private readonly string _oldScript;

        public bool IsAborted => false;
        public string Name { get; }

        public ChangeBlockScriptCommand(IFeatureTrackBlockViewModel block, string script)
        {
            this._block = block;
            // This reads BlockIdText at construction, so block must not be null; for example, a
            // BlockIdText of "3" gives "Edit Block 3 Script".
            this.Name = string.Format("Edit Block {0} Script", this._block.BlockIdText);
            this._newScript = script;
        }

        public ChangeBlockScriptCommand(IFeatureTrackBlockViewModel block, string newScript, string oldScript)
            : this(block, newScript)
        {
            this._oldScript = oldScript;
        }

        public static void ExecuteCommand(
          IFeatureTrackBlockViewModel block,
          string script)

        {
            OblaLio.UserInterface.Session.Current.ExecuteCommand(new ChangeBlockScriptCommand(block, script));
        }

        public static void ExecuteCommand(
          IFeatureTrackBlockViewModel block,
          string newScript,
          string oldScript)
        {
            OblaLio.UserInterface.Session.Current.ExecuteCommand(new ChangeBlockScriptCommand(block, newScript, oldScript));
        }

        public void Apply()
        {
            // A block that does not implement IFeatureTrackUpdateable is skipped without any
            // error, and the command still reports that it was not aborted.
            if (!(this._block is IFeatureTrackUpdateable block))
                return;
            if (this._oldScript == null)
                ChangeBlockScriptAction.ApplyAndAdd(block, this._newScript);
            else
                ChangeBlockScriptAction.ApplyAndAdd(block, this._newScript, this._oldScript);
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
    }

}
