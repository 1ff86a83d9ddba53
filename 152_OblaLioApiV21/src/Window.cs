using System;
using OblaLio.UserInterface;

namespace OblaLio.Api.V21
{
    /// <summary>
    /// The API counterpart of a graphics window, as V16's and V23's are written, with the members
    /// the V21 callers use: its units. An add-in may hold it across domains (Api.KeepAlive).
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
