/*
 * Starts a view-projection animation for a spinnable item by running a command through the current
 * session's command execution. Only the Apply phase does any work.
 */
using OblaLio;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Drawing {
	public sealed class SpinObjectCommand : WindowCommand, ICommand {
		#region Execution
		public static bool Execute(IInteractionWindow window, ISpinnable itemToSpin, Matrix projection) {
			return Session.Current.ExecuteCommand(new SpinObjectCommand(window, itemToSpin, projection));
		}
		#endregion

		#region Constructor
		public SpinObjectCommand(IInteractionWindow window, ISpinnable itemToSpin, Matrix projection)
				: base(window) {
			this.itemToSpin = itemToSpin;
			this.projection = projection;
		}
		#endregion

		#region ICommand Members
		public string Name { get { return "Spin Object"; } }
		public void Prepare() {
		}
		public void Apply() {
			// The cast throws if the command's window is not an IHostWindow. The animation runs on
			// that window's active view, with the stored projection matrix and a false flag.
			IHostWindow window = (IHostWindow)this.Window;
			window.ActiveView.StartViewProjectionAnimation(itemToSpin, this.projection, false);
		}
		public void Complete() {
		}
		public void Finally(bool succeeded) {
		}
		#endregion

		private ISpinnable itemToSpin;
		private Matrix projection;
	}
}
