using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Api.V21
{
    /// <summary>
    /// The API counterpart of a graphics window, as V16's and V23's are written, with the members
    /// the V21 callers use: its units, document and closing, the open and the active windows. An
    /// add-in may hold it across domains (Api.KeepAlive).
    /// </summary>
    public class Window : KeepAliveObject, IEquatable<Window>
    {
        private readonly IInteractionWindow subject;

        private Window(IInteractionWindow subject)
        {
            this.subject = subject;
        }

        /// <summary>
        /// Null in gives null out, for example when no window is active.
        /// </summary>
        internal static Window Wrap(IInteractionWindow subject)
        {
            return subject == null ? null : new Window(subject);
        }

        internal static IInteractionWindow Unwrap(string argName, Window wrapper)
        {
            return wrapper == null ? null : wrapper.subject;
        }

        /// <summary>
        /// The open graphics windows.
        /// </summary>
        public static ICollection<Window> AllWindows
        {
            get
            {
                return RemoteObject.Result<ICollection<Window>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    GraphicsWindow.AllWindows.Select(window => Wrap(window)).ToList());
            }
        }

        /// <summary>
        /// The active window, or null when none is open; setting it activates the window.
        /// </summary>
        public static Window ActiveWindow
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Wrap(InteractionWindow.ActiveWindow)); }
            set
            {
                IInteractionWindow window = Unwrap("value", value);
                RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, () => InteractionWindow.ActiveWindow = window);
            }
        }

        /// <summary>
        /// Whether the window is closed: it is no longer among the open windows.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    !GraphicsWindow.AllWindows.Any(window => ReferenceEquals(window, subject)));
            }
        }

        /// <summary>
        /// The document the window shows.
        /// </summary>
        public Document Document
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Document.Wrap(subject.Document)); }
        }

        /// <summary>
        /// Closes the window.
        /// </summary>
        public void Close()
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () => ApplicationManager.Application.CloseWindow(subject));
        }

        public static bool operator ==(Window a, Window b)
        {
            if (((object)a) == ((object)b))
                return true;
            if (((object)a) == null || ((object)b) == null)
                return false;
            return a.subject == b.subject;
        }

        public static bool operator !=(Window a, Window b) { return !(a == b); }

        public bool Equals(Window other) { return this == other; }

        public override bool Equals(object other) { return this == other as Window; }

        public override int GetHashCode() { return subject.GetHashCode(); }

        /// <summary>
        /// The units of the window's document, read under read access.
        /// </summary>
        public Units Units
        {
            get
            {
                return RemoteObject.Result<Units>(RemoteObject.Access.Read, RemoteObject.UseThread.Any,
                    () => Units.Wrap(DocumentUnitHelper.GetDocumentUnits(DocManager.Instance.GetContext(subject.Document))));
            }
        }
    }
}
