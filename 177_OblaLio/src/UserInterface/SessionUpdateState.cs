using System;
using System.Threading;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Token for one session update. Two non-empty states are equal only if they came from the same
    /// CreateSessionUpdateState call.
    /// </summary>
    public struct SessionUpdateState : IEquatable<SessionUpdateState>
	{
        /// <summary>
        /// Counter starts at 1, so the first Increment yields 2 and 0 stays reserved for Empty.
        /// default(SessionUpdateState) also has count 0 and so IsEmpty. Interlocked gives
        /// concurrent callers distinct values, wrapping to int.MinValue after int.MaxValue.
        /// </summary>
        static int counter = 1;
		readonly int count;

        private SessionUpdateState(int count)
        {
            this.count = count;
        }

		internal static SessionUpdateState CreateSessionUpdateState()
		{
			return new SessionUpdateState(Interlocked.Increment(ref counter));
		}

		public static SessionUpdateState Empty
		{
			get { return new SessionUpdateState(0); }
		}

		public bool IsEmpty
		{
			get { return count == 0; }
		}

	    #region IEquatable<SessionUpdateState> Members

		public bool Equals(SessionUpdateState other)
		{
			return this.count == other.count;
		}

		#endregion

		#region ToString

		public override string ToString()
		{
			return count.ToString();
		}

		#endregion

        #region Equals operators

        /// <summary>
        /// Compares the two instances of <see cref="SessionUpdateState"/> we are dealing with.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>
        public static bool operator ==(SessionUpdateState first, SessionUpdateState second)
        {
            return (first.count == second.count);
        }
        /// <summary>
        /// Compares two instances of <see cref="SessionUpdateState"/> for inequality.
        /// </summary>
        /// <param name="first"></param>
        /// <param name="second"></param>
        /// <returns></returns>

        public static bool operator !=(SessionUpdateState first, SessionUpdateState second)
        {
            return !(first == second);
        }

        /// <summary>
        /// Compare two Equatable objects
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj is SessionUpdateState)
                return this.Equals((SessionUpdateState)obj);
            return false;
        }

        /// <summary>
        /// Returns the hashcode of the count.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Uses count only, which keeps it consistent with == and Equals.
            return this.count.GetHashCode();
        }

        #endregion
    }
}
