using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// An attribute which marks an object as suppressed (left out of analysis) in a
    /// presentation's attribute table. Like SmoothedAttribute, Create hands out three shared
    /// immutable instances.
    /// </summary>
    [Serializable]
    public sealed class SuppressedAttribute : IAttribute, ICloneable<IAttribute>, ISerializable, IEquatable<SuppressedAttribute>
    {
        private readonly bool? suppressed;
        static readonly SuppressedAttribute Suppressed = new SuppressedAttribute(true);
        static readonly SuppressedAttribute NotSuppressed = new SuppressedAttribute(false);
        static readonly SuppressedAttribute NullSuppressed = new SuppressedAttribute((bool?)null);

        private SuppressedAttribute(bool? suppressed)
        {
            this.suppressed = suppressed;
        }

        /// <summary>
        /// The shared instance for the state: null for unknown, false for not suppressed, true
        /// for suppressed.
        /// </summary>
        public static SuppressedAttribute Create(bool? suppressed)
        {
            if (!suppressed.HasValue)
                return NullSuppressed;
            return (suppressed == true) ? Suppressed : NotSuppressed;
        }

        /// <summary>
        /// True if the object is suppressed, false if not, null if not set.
        /// </summary>
        public bool? IsSuppressed
        {
            get { return suppressed; }
        }

        public IAttribute Clone()
        {
            return Create(suppressed);
        }

        object ICloneable.Clone()
        {
            return Create(suppressed);
        }

        /// <summary>
        /// This constructor yields an instance separate from the shared three, so callers compare
        /// with == or Equals.
        /// </summary>
        internal SuppressedAttribute(IDeserializationProxy proxy)
        {
            proxy.SetObjectData(this);
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("suppressed", this.suppressed);
            DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.SuppressedAttribute_v1));
        }

        internal void SetObjectData(OblaLio.Serialization.SuppressedAttribute_v1 data)
        {
        }

        public override string ToString()
        {
            return string.Format("suppressed={0}", this.suppressed);
        }

        public bool Equals(SuppressedAttribute other)
        {
            if (other == (SuppressedAttribute)null)
                return false;
            return this.suppressed == other.suppressed;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as SuppressedAttribute);
        }

        public override int GetHashCode()
        {
            return this.suppressed.GetHashCode();
        }

        public static bool operator ==(SuppressedAttribute first, SuppressedAttribute second)
        {
            if ((object)first == (object)second)
                return true;
            if (ReferenceEquals(first, null) || ReferenceEquals(second, null))
                return false;
            return first.suppressed == second.suppressed;
        }

        public static bool operator !=(SuppressedAttribute first, SuppressedAttribute second)
        {
            return (!(first == second));
        }
    }
}
