using System.Collections.Immutable;
using OblaLio.Addins;
using OblaLio.Annotations;
using OblaLio.Api.V222;
using OblaLio.Api.V222.Geometry;
using OblaLio.Api.V222.Annotations;
using OblaLio.Api.V222.Drawing;
using OblaLio.Drawing;
using static OblaLio.UserInterface.AddProjectedViewTool;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Stages of the projected-view tool. Aborting and Disabled come after the normal flow, so new
    /// stages should go before them.
    /// </summary>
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
