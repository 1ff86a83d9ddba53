using System;
using System.Drawing;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// An attribute which holds the edge colour of a body in an attribute table; the body's edges
    /// are drawn in it. An empty colour stands for no edge colour override.
    /// </summary>
    /// <remarks>
    /// This attribute is immutable. To set a different colour, create a new attribute.
    /// </remarks>
    [Serializable]
    public class EdgeColorAttribute : IAttribute, ICloneable<IAttribute>, ICloneable, ISerializable
    {
        Color color;

        public EdgeColorAttribute(Color color)
        {
            this.color = color;
        }

        /// <summary>
        /// The colour held by this attribute.
        /// </summary>
        public Color Color
        {
            get { return color; }
        }

        public IAttribute Clone()
        {
            return new EdgeColorAttribute(this.color);
        }

        object ICloneable.Clone()
        {
            return new EdgeColorAttribute(this.color);
        }

        public bool Equals(EdgeColorAttribute other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            return other.color == color;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || obj.GetType() != typeof(EdgeColorAttribute))
                return false;
            return Equals((EdgeColorAttribute)obj);
        }

        public override int GetHashCode()
        {
            return color.GetHashCode();
        }

        #region Serialization

        protected internal EdgeColorAttribute(IDeserializationProxy proxy)
        {
            proxy.SetObjectData(this);
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("color", color);
            DeserializationProxy.SetType(info, typeof(EdgeColorAttribute_v1));
        }

        internal void SetObjectData(EdgeColorAttribute_v1 data)
        {
            this.color = data.color;
        }

        #endregion
    }
}
