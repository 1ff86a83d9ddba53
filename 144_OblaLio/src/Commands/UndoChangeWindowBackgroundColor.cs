/*
 * An undo action that snapshots a graphics window's background color when constructed and restores
 * it on Apply. The redo action is a new instance for the same window id, so it captures whatever
 * color is current when it is created.
 */
using System.Drawing;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    public class UndoChangeWindowBackgroundColor : GraphicsWindow.UndoGraphicsWindow, IUndoAction
    {

        public UndoChangeWindowBackgroundColor(int windowId)
            : base(windowId)
        {
            // If no window has this id, color stays default(Color).
            var window = GraphicsWindow.FromId(WindowId);
            if (window != null)
            {
                color = window.BackgroundColor;
            }
        }

        public override IUndoAction GetRedoAction()
        {
            return new UndoChangeWindowBackgroundColor(WindowId);
        }

        public override void Apply()
        {
            base.Apply();

            GraphicsWindow window = GraphicsWindow.FromId(WindowId);
            // If the window has been closed, Apply restores nothing.
            if (window != null)
            {
                window.ChangeBackgroundColor(color, false);
                MainForm.Instance.AppearanceControl.UpdateSettings(window);
            }
        }

        readonly Color color;
    }
}
