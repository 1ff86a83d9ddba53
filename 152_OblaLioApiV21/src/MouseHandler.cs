/*
 * Forwards mouse events from the host's handler interface to the wrapped tool's own mouse methods.
 * Each event first checks whether the tool overrides the matching method. If it does, the handler
 * converts the cursor ray into a context line, reads the pressed buttons, and passes both with the
 * cursor point. The tool's boolean result becomes the event's Cancel flag.
 */
using OblaLio.UserInterface;
using System.Windows.Forms;
using OblaLio.Geometry;

namespace OblaLio.Api.V21
{
    /// <summary>
    /// Implements mouse handling for a tool.
    /// </summary>
    class MouseHandler : ToolSupport, IMouseHandler
    {
        public MouseHandler(Tool tool, InnerTool innerTool)
            : base(tool, innerTool)
		{
		}

        #region IMouseHandler Members

        public void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // When the check fails, nothing is converted or called, and Cancel keeps whatever
            // value it arrived with.
            if (MethodIsOverridden("OnMouseDown"))
            {
                System.Drawing.Point point = cursorRay.CursorPoint;
                Geometry.Line line = Geometry.Line.Wrap(ToContext(cursorRay.Ray));
                // The cast requires that the runtime event args derive from MouseEventArgs;
                // otherwise it throws InvalidCastException.
                MouseButtons buttonState = ((MouseEventArgs)eventArgs).Button;
                eventArgs.Cancel = Tool.OnMouseDown(point, line, buttonState);
            }
        }

        public void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            if (MethodIsOverridden("OnMouseMove"))
            {
                System.Drawing.Point point = cursorRay.CursorPoint;
                Geometry.Line line = Geometry.Line.Wrap(ToContext(cursorRay.Ray));
                MouseButtons buttonState = ((MouseEventArgs)eventArgs).Button;
                eventArgs.Cancel = Tool.OnMouseMove(point, line, buttonState);
            }
        }

        public void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            if (MethodIsOverridden("OnMouseUp"))
            {
                System.Drawing.Point point = cursorRay.CursorPoint;
                Geometry.Line line = Geometry.Line.Wrap(ToContext(cursorRay.Ray));
                MouseButtons buttonState = ((MouseEventArgs)eventArgs).Button;
                eventArgs.Cancel = Tool.OnMouseUp(point, line, buttonState);
            }
        }

        /// <summary>
        /// Constant false for every tool, whatever the tool overrides.
        /// </summary>
        public bool UpdateSelectionFirst { get { return false; } }


        #endregion
    }
}
