using OblaLio.Api.V18.Scripting.Commands.CommandResults;
using OblaLio.Commands;
using OblaLio.UserInterface;
using InteractionMode = OblaLio.Api.V23.InteractionMode;
using InteractionModeHelper = OblaLio.Api.V23.InteractionModeHelper;
using Plane = OblaLio.Api.V18.Geometry.Plane;

namespace OblaLio.Api.V18.Scripting.Helpers
{
    // Inside the namespace, so that it wins over the V18 Window of the enclosing namespace.
    using Window = OblaLio.Api.V23.Window;

    /// <summary>
    /// The view members the V18 sketch and mirror commands call, as V16's ViewHelper writes them:
    /// the active window's sketch plane and its view mode. V18's API holds no window or
    /// interaction mode of its own, so the V23 API's are used.
    /// </summary>
    public static class ViewHelper
    {
        /// <summary>
        /// Sets the active window's view mode, with the sketch plane given (null for none), bound to
        /// the root part of the active design context.
        /// </summary>
        /// <param name="mode">The view mode to set</param>
        /// <param name="sketchPlane">The plane of the section or sketch, or null</param>
        /// <param name="commandInfo">The command info for scripting to record the command</param>
        public static CommandResult SetViewMode(InteractionMode mode, Plane sketchPlane, OblaLio.Commands.Script.ICommandInfo commandInfo = null)
        {
            var command = new ShowSectionCommandInitializer(
                InteractionWindow.ActiveWindow,
                InteractionModeHelper.GetInternalMode(mode),
                sketchPlane == null ? null : SectionPlane.Create(InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().RootPart, Plane.Unwrap("plane", sketchPlane)), true,
                info: commandInfo);

            return new CommandResult(command.Execute(), commandInfo);
        }

        /// <summary>
        /// The active window's view mode.
        /// </summary>
        public static InteractionMode GetViewMode() { return Window.ActiveWindow.InteractionMode; }

        /// <summary>
        /// The active window's section plane, or null when it has none.
        /// </summary>
        public static Plane GetSketchPlane()
        {
            if (InteractionWindow.ActiveWindow.SectionPlane == null) return null;
            return Plane.Wrap(InteractionWindow.ActiveWindow.SectionPlane.Plane);
        }
    }
}
