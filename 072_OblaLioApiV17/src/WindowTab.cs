using System.Windows.Forms;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// A tab created with a window: a control hosted as a window of the application (as V19's WindowTab, with
    /// the members the V17 add-ins call).
    /// </summary>
    public class WindowTab : Tab
    {
        internal WindowTab(OblaLio.ICustomWindow subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Null gives null.
        /// </summary>
        internal static WindowTab Wrap(OblaLio.ICustomWindow subject)
        {
            return subject == null ? null : new WindowTab(subject);
        }

        /// <summary>
        /// Returns a window tab for the command hosting the control; a null handler gets the default
        /// WindowTabHandler.
        /// </summary>
        public static WindowTab Create(Command command, Control control, WindowTabHandler handler)
        {
            Argument.ObjectIsNotNull("command", command);
            Argument.ObjectIsNotNull("control", control);
            handler = handler ?? new WindowTabHandler();
            return RemoteObject.Result<WindowTab>(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, () =>
                Wrap(ApplicationManager.Application.CreateCustomWindow(Command.Unwrap("command", command), control, new CustomWindowHandler(handler))));
        }
    }
}
