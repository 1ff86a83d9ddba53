using System;
using System.Runtime.Remoting;

namespace OblaLio.Api.V21
{
    /// <summary>
    /// Base of the wrappers that hold a raw subject, as V19's and V18's are written: two wrappers are equal
    /// when their subjects are.
    /// </summary>
    public abstract class Base : RemoteObject, IEquatable<Base>
    {
        readonly object subject;

        public Base(object subject)
        {
            this.subject = subject;
        }

        public object RawSubject
        {
            get { return this.subject; }
        }

        public static bool operator ==(Base a, Base b)
        {
            // Covers two nulls and the same instance without calling Equals.
            if (object.ReferenceEquals(a, b))
            {
                return true;
            }

            if (object.ReferenceEquals(a, null) || object.ReferenceEquals(b, null))
            {
                return false;
            }

            return a.Equals(b);
        }

        public static bool operator !=(Base a, Base b)
        {
            return !(a == b);
        }

        public bool Equals(Base other)
        {
            if (other == null)
            {
                return false;
            }

            // if other refers to a transparent proxy (rare case where user implements Base)
            // then we cannot safely do any comparisons
            if (RemotingServices.IsTransparentProxy(other))
            {
                return false;
            }

            return subject.Equals(other.subject);
        }

        public override bool Equals(object other)
        {
            return this.Equals(other as Base);
        }

        public override int GetHashCode()
        {
            return this.subject.GetHashCode();
        }
    }
}
