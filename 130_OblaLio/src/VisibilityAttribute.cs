using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// An attribute which holds an object's visibility in a presentation's attribute table (a
    /// visibility override, for a named view or a drawing view). Like SmoothedAttribute, Create
    /// hands out three shared immutable instances.
    /// </summary>
    [Serializable]
    public sealed class VisibilityAttribute : IAttribute, ICloneable<IAttribute>, ISerializable, IEquatable<VisibilityAttribute>
    {
        private readonly bool? visible;
        static readonly VisibilityAttribute Visible = new VisibilityAttribute(true);
        static readonly VisibilityAttribute Hidden = new VisibilityAttribute(false);
        static readonly VisibilityAttribute NullVisible = new VisibilityAttribute((bool?)null);

        private VisibilityAttribute(bool? visible)
        {
            this.visible = visible;
        }

        /// <summary>
        /// The shared instance for the visibility: null for no visibility given, false for hidden,
        /// true for visible.
        /// </summary>
        public static VisibilityAttribute Create(bool? visible)
        {
            if (!visible.HasValue)
                return NullVisible;
            return (visible == true) ? Visible : Hidden;
        }

        /// <summary>
        /// True if the object is visible, false if hidden, null if not set.
        /// </summary>
        public bool? IsVisible
        {
            get { return visible; }
        }

        public IAttribute Clone()
        {
            return Create(visible);
        }

        object ICloneable.Clone()
        {
            return Create(visible);
        }

        /// <summary>
        /// This constructor yields an instance separate from the shared three, so callers compare
        /// with == or Equals.
        /// </summary>
        internal VisibilityAttribute(IDeserializationProxy proxy)
        {
            proxy.SetObjectData(this);
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("visible", this.visible);
            DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.VisibilityAttribute_v1));
        }

        internal void SetObjectData(OblaLio.Serialization.VisibilityAttribute_v1 data)
        {
        }

        public override string ToString()
        {
            return string.Format("visible={0}", this.visible);
        }

        public bool Equals(VisibilityAttribute other)
        {
            if (other == (VisibilityAttribute)null)
                return false;
            return this.visible == other.visible;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as VisibilityAttribute);
        }

        public override int GetHashCode()
        {
            return this.visible.GetHashCode();
        }

        public static bool operator ==(VisibilityAttribute first, VisibilityAttribute second)
        {
            if ((object)first == (object)second)
                return true;
            if (ReferenceEquals(first, null) || ReferenceEquals(second, null))
                return false;
            return first.visible == second.visible;
        }

        public static bool operator !=(VisibilityAttribute first, VisibilityAttribute second)
        {
            return (!(first == second));
        }
    }
}
