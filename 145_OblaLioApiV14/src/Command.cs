using System;
using OblaLio.UICommands;

namespace OblaLio.Api.V14
{
    /// <summary>
    /// A command of the program as the V14 API shows it (as V13's Command wraps a UICommand): only
    /// the members its callers use.
    /// </summary>
    public class Command : IEquatable<Command>
    {
        private readonly UICommand subject;

        private Command(UICommand subject)
        {
            this.subject = subject;
        }

        internal static Command Wrap(UICommand subject)
        {
            return subject == null ? null : new Command(subject);
        }

        internal static UICommand Unwrap(string argName, Command wrapper)
        {
            Argument.ObjectIsNotNull(argName, wrapper);
            return wrapper.subject;
        }

        public static bool operator ==(Command a, Command b)
        {
            if (object.ReferenceEquals(a, b))
                return true;
            if ((object)a == null || (object)b == null)
                return false;
            return a.subject == b.subject;
        }

        public static bool operator !=(Command a, Command b)
        {
            return !(a == b);
        }

        public bool Equals(Command other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            return this == other as Command;
        }

        public override int GetHashCode()
        {
            return subject.GetHashCode();
        }

        /// <summary>
        /// The command's name, read under read access.
        /// </summary>
        public string Name
        {
            get { return RemoteObject.Result<string>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => subject.CommandName); }
        }
    }
}
