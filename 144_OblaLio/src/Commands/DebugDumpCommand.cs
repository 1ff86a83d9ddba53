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

        /// <summary>
        /// Writes the debug dump of the window's active drawing sheet context to the trace; the
        /// dump exists in debug builds only, so elsewhere nothing is written.
        /// </summary>
        public void Apply() {
#if DEBUG || DEBUG_PRINT_BASIC
            var context = window == null ? null : window.GetActiveContext<DrawingSheetContextBase>();
            if (context != null)
                System.Diagnostics.Trace.WriteLine(context.DebugToString());
#endif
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
