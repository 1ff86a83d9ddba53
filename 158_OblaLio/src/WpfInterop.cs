/*
 * Declares calls that pass Windows Forms mouse, focus and keyboard events, plus resizes and render
 * requests, to an implementer. Most take the Windows Forms event arguments as they are, except
 * OnResize, which takes a plain width and height, and OnRender, which takes nothing.
 */
using System;
using System.Windows.Forms;


namespace OblaLio
{
    public interface WpfInterop
    {

        void OnMouseEnter(EventArgs e);
        void OnMouseHover(EventArgs e);
        void OnMouseLeave(EventArgs e);
        void OnMouseCaptureChanged(EventArgs e);
        void OnMouseDown(MouseEventArgs e);
        void OnMouseMove(MouseEventArgs e);
        void OnMouseUp(MouseEventArgs e);
        void OnMouseClick(MouseEventArgs e);
        void OnMouseDoubleClick(MouseEventArgs e);
        void OnMouseTripleClick(MouseEventArgs e);
        void OnMouseWheel(MouseEventArgs e);
        void OnGotFocus(EventArgs e);
        void OnLostFocus(EventArgs e);

        /// <summary>
        /// These and the preview Alt key methods return a bool, unlike every other call here, so
        /// the implementer can hand a result back for each preview key event.
        /// </summary>
        bool OnPreviewKeyDown(KeyEventArgs e);
        bool OnPreviewKeyUp(KeyEventArgs e);

        bool OnPreviewAltKeyDown(KeyEventArgs e);
        bool OnPreviewAltKeyUp(KeyEventArgs e);


        void OnAltKeyDown(KeyEventArgs e);
        void OnAltKeyUp(KeyEventArgs e);

        void OnKeyDown(KeyEventArgs e);
        void OnKeyPress(KeyPressEventArgs e);
        void OnKeyUp(KeyEventArgs e);
        void OnResize(int width, int height);
        void OnRender();
    }
}
