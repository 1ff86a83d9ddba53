/*
 * Hands out distinct integer stamps for session updates from one shared counter, with the default
 * value (count zero) as the empty stamp; equality and hashing compare only the count.
 */
using System.Threading;

namespace OblaLio.SessionCore
{
    public struct SessionUpdateState : System.IEquatable<SessionUpdateState>
    {
        private SessionUpdateState(int count)
        {
            this.count = count;
        }

        internal static SessionUpdateState CreateSessionUpdateState()
        {
            // Interlocked.Increment returns the new value and the counter starts at 1, so the
            // first stamp is 2 and concurrent callers get different stamps.
            return new SessionUpdateState(Interlocked.Increment(ref counter));
        }

        public static SessionUpdateState Empty => default(SessionUpdateState);
        public bool IsEmpty => this.count == 0;
        public bool Equals(SessionUpdateState other) => this.count == other.count;
        public override string ToString() => count.ToString();

        public static bool operator ==(SessionUpdateState first, SessionUpdateState second) => first.count == second.count;
        public static bool operator !=(SessionUpdateState first, SessionUpdateState second) => !(first == second);
        public override bool Equals(object obj) => obj is SessionUpdateState && Equals((SessionUpdateState)obj);

        public override int GetHashCode() => count.GetHashCode();

        readonly int count;
        static int counter = 1;
    }
}
