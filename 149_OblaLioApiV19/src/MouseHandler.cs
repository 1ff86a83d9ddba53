using System.Windows.Forms;
using OblaLio.UserInterface;
using SC = OblaLio;
using Geo = OblaLio.Api.V19.Geometry;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Passes the add-in tool's mouse events to the Tool's OnMouseDown, OnMouseMove and OnMouseUp
    /// (as V20's MouseHandler).
    /// </summary>
    internal class MouseHandler : ToolSupport, IMouseHandler
    {
        public MouseHandler(Tool tool, InnerTool innerTool)
            : base(tool, innerTool)
        {
        }

        #region IMouseHandler Members

        public void OnMouseDown(SC.UserInterface.MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // Only calls the add-in when its tool overrides OnMouseDown; otherwise Cancel keeps
            // its incoming value. The tool's return value replaces Cancel, so returning true stops
            // the default handling and false lets it run.
            if (MethodIsOverridden("OnMouseDown"))
                eventArgs.Cancel = Tool.OnMouseDown(
                    cursorRay.CursorPoint,
                    Geo.Line.Wrap(ToContext<SC.Geometry.ILine>(cursorRay.Ray)),
                    ((MouseEventArgs)eventArgs).Button);
        }

        public void OnMouseMove(SC.UserInterface.MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // Same rule as OnMouseDown: Cancel changes only if the tool overrides OnMouseMove.
            if (MethodIsOverridden("OnMouseMove"))
                eventArgs.Cancel = Tool.OnMouseMove(
                    cursorRay.CursorPoint,
                    Geo.Line.Wrap(ToContext<SC.Geometry.ILine>(cursorRay.Ray)),
                    ((MouseEventArgs)eventArgs).Button);
        }

        public void OnMouseUp(SC.UserInterface.MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // Same rule as OnMouseDown, for OnMouseUp.
            if (MethodIsOverridden("OnMouseUp"))
                eventArgs.Cancel = Tool.OnMouseUp(
                    cursorRay.CursorPoint,
                    Geo.Line.Wrap(ToContext<SC.Geometry.ILine>(cursorRay.Ray)),
                    ((MouseEventArgs)eventArgs).Button);
        }

        public bool UpdateSelectionFirst
        {
            get { return false; }
        }

        #endregion
    }
}
