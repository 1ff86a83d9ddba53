/*
 * Lists seven states, Initial through Disabled, valued 0 to 6. The default is Initial.
 */
using OblaLio.Annotations;
using OblaLio.Drawing;
using static OblaLio.UserInterface.AddProjectedViewTool;

namespace OblaLio.UserInterface
{
    public enum AddProjectedViewToolState
    {
        Initial,
        SelectingParent,
        StartDraggingView,
        ClickDraggingView,
        DraggingView,
        Aborting,
        Disabled
    }
}
