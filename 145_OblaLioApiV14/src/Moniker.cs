using System;

namespace OblaLio.Api.V14
{
    /// <summary>
    /// A persistent reference to a document object (as V17's Moniker): it wraps the program's
    /// moniker of the subject, and two monikers of the same subject are equal.
    /// </summary>
    public class Moniker<TDocObject> : RemoteObject, IEquatable<Moniker<TDocObject>>
        where TDocObject : class, IDocObject
    {
        /// <summary>
        /// The moniker of no object.
        /// </summary>
        public static readonly Moniker<TDocObject> Null = new Moniker<TDocObject>(null);

        private readonly IMoniker subject;

        private Moniker(IMoniker subject)
        {
            this.subject = subject;
        }

        /// <summary>
        /// Null gives Null; any other subject must expose a moniker.
        /// </summary>
        internal static Moniker<TDocObject> GetMoniker(IEvaluation subject)
        {
            if (subject == null)
                return Null;
            return new Moniker<TDocObject>(((IHasMoniker<IEvaluation>)subject).Moniker);
        }

        public static bool operator ==(Moniker<TDocObject> a, Moniker<TDocObject> b)
        {
            if ((object)a == (object)b)
                return true;
            if ((object)a == null || (object)b == null)
                return false;
            return a.Equals(b);
        }

        public static bool operator !=(Moniker<TDocObject> a, Moniker<TDocObject> b)
        {
            return !(a == b);
        }

        public bool Equals(Moniker<TDocObject> other)
        {
            return (object)other != null && object.Equals(this.subject, other.subject);
        }

        public override bool Equals(object other)
        {
            return this.Equals(other as Moniker<TDocObject>);
        }

        public override int GetHashCode()
        {
            return this.subject != null ? this.subject.GetHashCode() : 0;
        }
    }
}
