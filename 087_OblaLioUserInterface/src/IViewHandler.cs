using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Interface defining how a view handles inputs (i.e. mouse, keyboard)
    /// </summary>
    public interface IViewHandler
    {
        /// <summary>
        /// Only MouseDown receives the event args, so button details are available there alone.
        /// </summary>
        void MouseDown(ICursorRay cursorRay, System.EventArgs args);
        void MouseMove(ICursorRay cursorRay);
        void MouseUp(ICursorRay cursorRay);
        void KeyDown(object sender, KeyEventArgs e);
        void KeyUp(object sender, KeyEventArgs e);
        void OnRender(IGraphics graphics);
        void Cancel();
        Cursor Cursor { get; }
        /// <summary>
        /// Settable; a transient handler can be swapped out after a single interaction.
        /// </summary>
        bool IsTransient { get; set; }
    }
}
