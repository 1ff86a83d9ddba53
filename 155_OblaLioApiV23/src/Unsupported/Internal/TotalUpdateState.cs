namespace OblaLio.Api.V23.Unsupported.Internal
{
    using OblaLio.Api.V23;
    using OblaLio.Api.V23.Extensibility;
    using OblaLio.Api.V20.Scripting;
    using OblaLio.Collections;
    using OblaLio.Modeler;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Equality and hashing delegate to the wrapped IUpdateState, so two wrappers of the same state
    /// compare equal.
    /// </summary>
    public class TotalUpdateState : Base, IEquatable<TotalUpdateState>
    {
        internal TotalUpdateState(IUpdateState subject)
            : base(subject)
        {
        }

        internal IUpdateState RawSubject
        {
            get { return (IUpdateState)base.RawSubject; }
        }

        private IUpdateState Subject
        {
            get { return Unwrap("this", this); }
        }

        internal static TotalUpdateState Wrap(IUpdateState subject)
        {
            return (TotalUpdateState)CreateWrapper(subject);
        }

        internal static ICollection<TotalUpdateState> Wrap(ICollection<IUpdateState> subjects)
        {
            return subjects.ToArray(Wrap);
        }

        internal static IList<TotalUpdateState> Wrap(IList<IUpdateState> subjects)
        {
            return subjects.ToArray(Wrap);
        }

        internal static IUpdateState Unwrap(string argName, TotalUpdateState wrapper)
        {
            // Casting null to the wrapper type makes this call the overloaded ==, which checks
            // references first; a null wrapper gives null.
            return (wrapper == (TotalUpdateState)null) ? null : wrapper.RawSubject;
        }

        internal static ICollection<IUpdateState> Unwrap(string argName, ICollection<TotalUpdateState> wrappers)
        {
            return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<IUpdateState> Unwrap(string argName, IList<TotalUpdateState> wrappers)
        {
            return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
        }

        public static bool operator ==(TotalUpdateState a, TotalUpdateState b)
        {
            // The object casts compare references and keep this operator from recursing into
            // itself.
            if ((object)a == (object)b) return true;
            if ((object)a == null || (object)b == null) return false;
            return a.Equals(b);
        }

        public static bool operator !=(TotalUpdateState a, TotalUpdateState b)
        {
            return !(a == b);
        }

        public bool Equals(TotalUpdateState other)
        {
            // The overloaded != handles a null other and returns false before Subject is touched.
            return other != (TotalUpdateState)null && this.Subject.Equals(other.Subject);
        }

        public override bool Equals(object other)
        {
            return this.Equals(other as TotalUpdateState);
        }

        public override int GetHashCode()
        {
            return this.Subject.GetHashCode();
        }

        public override string ToString()
        {
            return this.Subject.ToString();
        }

        [Extension(typeof(IUpdateState))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new TotalUpdateState((IUpdateState)subject);
            }
        }
    }
}
