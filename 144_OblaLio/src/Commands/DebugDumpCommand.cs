using System.Security;
using OblaLio.Drawing;
using OblaLio.UserInterface;

namespace OblaLio.Commands {
    public sealed class DebugDumpCommand : ICommand, ICommandBase {

        public DebugDumpCommand(IInteractionWindow window) {
            this.window = window;
        }

        /// <summary>
        /// Runs a new instance through the current session's command system and returns whatever
        /// that call reports.
        /// </summary>
        public static bool Execute(IInteractionWindow window) {
            return Session.Current.ExecuteCommand(new DebugDumpCommand(window));
        }

        #region ICommandBase Members

        public string Name {
            get { return "DebugDumpCommand"; }
        }

        /// <summary>
        /// Preparing, completing and finishing do nothing for this command.
        /// </summary>
        public void Prepare() {
        }

        public void Complete() {
        }

        public void Finally(bool succeeded) {
        }

        /// <summary>
        /// Always false, so this command never reports itself as aborted.
        /// </summary>
        public bool IsAborted {
            get { return false; }
        }

        #endregion

        #region private

        private IInteractionWindow window;

        #endregion
    }
}
