using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Definition of a user attribute holding a double value.
    /// </summary>
    [Serializable]
    public class CustomUserNumberAttributeDef : CustomUserAttributeDef<double>, ISerializable, ICustomUserNumberAttributeDef
    {
        public CustomUserNumberAttributeDef(IDefinition parent, string name, double value)
            : base(parent, name, value)
        {
        }

        protected CustomUserNumberAttributeDef(CustomUserNumberAttributeDef other)
            : base(other)
        {
        }

        public new ICustomUserNumberAttribute GetEvaluation(IEvalContext context)
        {
            return (ICustomUserNumberAttribute)base.GetEvaluation(context);
        }

        public override sealed IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new CustomUserNumberAttribute(context, this);
        }

        /// <summary>
        /// Clone keeps the same parent, name and value.
        /// </summary>
        public override sealed IDefinition Clone()
        {
            return new CustomUserNumberAttributeDef(this);
        }

        internal protected CustomUserNumberAttributeDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        /// <summary>
        /// Name and value are written by the base; the type written is this class's load proxy, so
        /// loading creates this class again.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.CustomUserNumberAttributeDef_v1));
        }

        /// <summary>
        /// The proxy holds no data of its own; name and value come through the base's proxy.
        /// </summary>
        internal void SetObjectData(OblaLio.Serialization.CustomUserNumberAttributeDef_v1 data)
        {
        }
    }
}
