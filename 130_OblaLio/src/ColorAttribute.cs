using System;
using System.Drawing;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// An attribute which holds a colour for an object in an attribute table (a face colour or an
    /// object's colour override). An empty colour stands for no colour override.
    /// </summary>
    /// <remarks>
    /// This attribute is immutable. To set a different colour, create a new attribute.
    /// </remarks>
    [Serializable]
    public class ColorAttribute : IAttribute, ICloneable<IAttribute>, ICloneable, ISerializable
    {
        Color color;

        public ColorAttribute(Color color)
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
            return new ColorAttribute(this.color);
        }

        object ICloneable.Clone()
        {
            return new ColorAttribute(this.color);
        }

        public bool Equals(ColorAttribute other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            return other.color == color;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || obj.GetType() != typeof(ColorAttribute))
                return false;
            return Equals((ColorAttribute)obj);
        }

        public override int GetHashCode()
        {
            return color.GetHashCode();
        }

        #region Serialization

        protected internal ColorAttribute(IDeserializationProxy proxy)
        {
            proxy.SetObjectData(this);
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("color", color);
            DeserializationProxy.SetType(info, typeof(ColorAttribute_v1));
        }

        internal void SetObjectData(ColorAttribute_v1 data)
        {
            this.color = data.color;
        }

        #endregion
    }
}
