using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// An Attribute which encodes a <b>LineWeight</b>.  Specifying a LineWeight for a document
    /// object causes any command which displays or publishes the object to first change the
    /// line weight using this attribute.  Note that this attribute changes the total line
    /// weight for the command, not just the weight for the object affected by this attribute.
    /// </summary>
    /// <remarks>
    /// This attribute is immutable.  To set a different line style, create a new attribute.
    /// </remarks>
	[Serializable]
    public class LineWeightAttribute : IAttribute, ICloneable<IAttribute>, ICloneable, ISerializable
    {
        /// <summary>
        /// A new attribute starts with LineWeight.None until the constructor or deserialization
        /// sets a value.
        /// </summary>
        LineWeight lineWeight = LineWeight.None;

        /// <summary>
        /// Construct a new LineWeightAttribute.
        /// </summary>
        /// <param name="linestyle"></param>
        public LineWeightAttribute(LineWeight linestyle)
        {
            lineWeight = linestyle;
        }

        /// <summary>
        /// The line weight specified by this attribute.
        /// </summary>
        public LineWeight LineWeight
        {
            get { return lineWeight; }
        }

        public IAttribute Clone()
        {
            return new LineWeightAttribute(this.lineWeight);
        }

        object ICloneable.Clone()
        {
            return new LineWeightAttribute(this.lineWeight);
        }

        /// <summary>
        /// Indicates whether this object is equal to another.
        /// </summary>
        public bool Equals(LineWeightAttribute other)
        {
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;
            return other.lineWeight.Equals(lineWeight);
        }

        /// <summary>
        /// Tests whether this LineWeightAttribute is equal to another object.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // An exact type match is required, so a derived instance never compares equal.
            if (obj.GetType() != typeof(LineWeightAttribute))
                return false;
            return Equals((LineWeightAttribute)obj);
        }

        /// <summary>
        /// Gets the hash code for this LineWeightAttribute.
        /// </summary>
        public override int GetHashCode()
        {
            return lineWeight.GetHashCode();
        }

        #region Serialization

        protected internal LineWeightAttribute(IDeserializationProxy proxy)
        {
            // The proxy fills the fields through SetObjectData.
            proxy.SetObjectData(this);
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("lineWeight", lineWeight);
            // The serialized type is recorded as LineWeightAttribute_v1, which restores the value
            // through SetObjectData.
            DeserializationProxy.SetType(info, typeof(LineWeightAttribute_v1));
        }

        internal void SetObjectData(LineWeightAttribute_v1 data)
        {
            this.lineWeight = data.lineWeight;
        }

        #endregion

    }
}
