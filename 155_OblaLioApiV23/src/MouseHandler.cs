/*
 * Forwards mouse down, move and up events from the user interface to a Tool. Each call passes the
 * cursor point, the cursor ray converted by ToContext and wrapped as a Line, and the pressed
 * button. The tool's result becomes the event's Cancel flag. An event reaches the tool only when
 * MethodIsOverridden reports the matching method name; otherwise Cancel is left as the caller set
 * it.
 */
using OblaLio.UserInterface;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23
{
    class MouseHandler : OblaLio.Api.V23.ToolSupport, OblaLio.UserInterface.IMouseHandler
    {

        /// <summary>
        /// Both arguments go straight to the ToolSupport base constructor; this class declares no
        /// fields of its own.
        /// </summary>
        public MouseHandler(OblaLio.Api.V23.Tool tool, OblaLio.Api.V23.InnerTool innerTool)
            : base(tool, innerTool)
        {

        }

        public void OnMouseDown(OblaLio.UserInterface.MouseHandlerEventArgs eventArgs, OblaLio.UserInterface.ICursorRay cursorRay)
        {


            if (MethodIsOverridden("OnMouseDown"))
                eventArgs.Cancel = Tool.OnMouseDown(cursorRay.CursorPoint, Line.Wrap(ToContext(cursorRay.Ray)), eventArgs.Button);

        }

        public void OnMouseMove(OblaLio.UserInterface.MouseHandlerEventArgs eventArgs, OblaLio.UserInterface.ICursorRay cursorRay)
        {
            if (MethodIsOverridden("OnMouseMove"))
                eventArgs.Cancel = Tool.OnMouseMove(cursorRay.CursorPoint, Line.Wrap(ToContext(cursorRay.Ray)), eventArgs.Button);
        }

        public void OnMouseUp(OblaLio.UserInterface.MouseHandlerEventArgs eventArgs, OblaLio.UserInterface.ICursorRay cursorRay)
        {
            if (MethodIsOverridden("OnMouseUp"))
                eventArgs.Cancel = Tool.OnMouseUp(cursorRay.CursorPoint, Line.Wrap(ToContext(cursorRay.Ray)), eventArgs.Button);
        }

        public bool UpdateSelectionFirst
        {
            // Fixed at false for every instance, whatever the tool is.
            get { return false; }
        }
    }
}
