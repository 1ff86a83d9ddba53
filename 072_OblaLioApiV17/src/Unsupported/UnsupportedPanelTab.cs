using System.Windows.Forms;

namespace OblaLio.Api.V17.Unsupported
{
    /// <summary>
    /// Makes panel tabs, unsupported in this version (as V19's PanelTab.Create is written).
    /// </summary>
    public static class UnsupportedPanelTab
    {
        /// <summary>
        /// Creates a dockable panel at the dock location hosting the control, in its default size and neither
        /// locked nor without title bar.
        /// </summary>
        public static PanelTab Create(Command command, Control content, DockLocation dockLocation)
        {
            Argument.ObjectIsNotNull("command", command);
            Argument.ObjectIsNotNull("content", content);
            if (dockLocation == DockLocation.Document)
                throw new System.ArgumentException("Only DockLocation.Right, DockLocation.Bottom, and DockLocation.Top are supported");
            return RemoteObject.Result<PanelTab>(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, () =>
                PanelTab.Wrap(ApplicationManager.Application.CreateCustomPanel(Command.Unwrap("command", command), content, dockLocation.ToInternal(), null, true)));
        }
    }
}
