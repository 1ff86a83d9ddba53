/*
 * Relays mouse down, move and up events to the tool when it overrides the matching handler,
 * handing it the cursor point, the ray wrapped as a line and the button, and copying its result
 * into Cancel.
 */
using OblaLio.Api.V14.Geometry;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System.Windows.Forms;
using Line = OblaLio.Api.V14.Geometry.Line;

namespace OblaLio.Api.V14
{
    internal class MouseHandler : ToolSupport, IMouseHandler
    {
        public MouseHandler(Tool tool, InnerTool innerTool) : base(tool, innerTool) { }

        public void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // When the check fails, the tool is not called and Cancel keeps whatever value it
            // already had.
            if (this.MethodIsOverridden("OnMouseDown"))
                eventArgs.Cancel = Tool.OnMouseDown(cursorRay.CursorPoint, Line.Wrap(ToContext<ILine>(cursorRay.Ray)), eventArgs.Button);
        }

        public void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            if (this.MethodIsOverridden("OnMouseMove"))
                eventArgs.Cancel = Tool.OnMouseMove(cursorRay.CursorPoint, Line.Wrap(ToContext<ILine>(cursorRay.Ray)), eventArgs.Button);
        }

        public void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            if (this.MethodIsOverridden("OnMouseUp"))
                eventArgs.Cancel = Tool.OnMouseUp(cursorRay.CursorPoint, Line.Wrap(ToContext<ILine>(cursorRay.Ray)), eventArgs.Button);
        }

        /// <summary>
        /// Fixed at false for every tool, whatever handlers it overrides.
        /// </summary>
        public bool UpdateSelectionFirst => false;
    }
}
