/*
 * An undo action that snapshots a graphics window's background environment name when constructed
 * and restores it on Apply. The redo action is a new instance for the same window id, so it
 * captures whatever environment is current when it is created.
 */
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public class UndoChangeWindowBackgroundEnvironment : GraphicsWindow.UndoGraphicsWindow, IUndoAction
    {

        public UndoChangeWindowBackgroundEnvironment(int windowId)
            : base(windowId)
        {
            var window = GraphicsWindow.FromId(WindowId);
            // If no window has this id, environment stays null and is passed to
            // ChangeBackgroundEnvironment as null on Apply.
            if (window != null)
            {
                environment = window.BackgroundEnvironment;
            }
        }

        public override IUndoAction GetRedoAction()
        {
            return new UndoChangeWindowBackgroundEnvironment(WindowId);
        }

        public override void Apply()
        {
            base.Apply();

            GraphicsWindow window = GraphicsWindow.FromId(WindowId);
            if (window != null)
            {
                window.ChangeBackgroundEnvironment(environment, false);
                MainForm.Instance.AppearanceControl.UpdateSettings(window);
            }
        }

        readonly string environment;
    }
}
