using System.Windows.Forms;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Fits the window's active view to the whole model (its auto-scale projection), so that
    /// annotations placed next are sized to the model.
    /// </summary>
    public class Autoscale3DWindowCommand : WindowCommand, ICommand
    {
        public Autoscale3DWindowCommand(IInteractionWindow window)
            : base(window)
        {
        }

        /// <summary>Fits the window now.</summary>
        public static bool Execute(IInteractionWindow window)
        {
            if (window == null || window.ActiveView == null)
                return false;
            return Session.Current.ExecuteCommand(new Autoscale3DWindowCommand(window));
        }

        /// <summary>
        /// Fits the window later, on the view's control thread through the journal, if the view is
        /// still there then.
        /// </summary>
        public static void JournalInvoke(IInteractionWindow window)
        {
            if (window == null)
                return;
            GraphicsScene scene = window.ActiveView;
            if (scene == null)
                return;
            JournalManager.Instance.JournalBeginInvoke(scene.Host.Control, new MethodInvoker(delegate
            {
                if (!scene.IsDisposed)
                    Execute(window);
            }));
        }

        public string Name
        {
            get { return "Autoscale Window"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            GraphicsScene scene = Window.ActiveView;
            if (scene == null || scene.IsDisposed)
                return;
            scene.Projection = scene.GetAutoScaleMatrix(scene.Projection, true);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
