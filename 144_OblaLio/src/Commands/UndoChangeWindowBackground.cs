/*
 * An undo action that snapshots a graphics window's scene background when constructed and restores
 * it on Apply. The redo action is a new instance for the same window id, so it captures whatever
 * background is current when it is created.
 */
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public class UndoChangeWindowBackground : GraphicsWindow.UndoGraphicsWindow, IUndoAction
    {

        public UndoChangeWindowBackground(int windowId)
            : base(windowId)
        {
            var window = GraphicsWindow.FromId(WindowId);
            // If the window is gone at construction, background keeps its default value.
            if (window != null)
            {
                background = window.Background;
            }
        }

        public override IUndoAction GetRedoAction()
        {
            return new UndoChangeWindowBackground(WindowId);
        }

        public override void Apply()
        {
            base.Apply();

            GraphicsWindow window = GraphicsWindow.FromId(WindowId);
            if (window != null)
            {
                window.ChangeBackground(background, false);
                // The appearance control is refreshed so it shows the restored background.
                MainForm.Instance.AppearanceControl.UpdateSettings(window);
            }
        }

        readonly SceneBackground background;
    }
}
