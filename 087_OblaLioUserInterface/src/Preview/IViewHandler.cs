/*
 * Input and render callbacks for a view tool: mouse events arrive as a CursorRay, and only
 * MouseDown also gets the event args. OnRender receives a Graphics.
 */
using DxWrapper;
using Preview;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface.DxUI;
using System;
using System.Drawing;

namespace Preview
{
    public interface IViewHandler
    {
        void MouseDown(CursorRay cursorRay, System.EventArgs args);
        void MouseMove(CursorRay cursorRay);
        void MouseUp(CursorRay cursorRay);
        void OnRender(Graphics graphics);
        void Cancel();
        System.Windows.Forms.Cursor Cursor { get; }
        bool IsTransient { get; set; }
    }
}
