using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Definition of a user attribute holding a DateTime value.
    /// </summary>
    [Serializable]
    public class CustomUserDateAttributeDef : CustomUserAttributeDef<DateTime>, ISerializable, ICustomUserDateAttributeDef
    {
        public CustomUserDateAttributeDef(IDefinition parent, string name, DateTime value)
            : base(parent, name, value)
        {
        }

        protected CustomUserDateAttributeDef(CustomUserDateAttributeDef other)
            : base(other)
        {
        }

        public new ICustomUserDateAttribute GetEvaluation(IEvalContext context)
        {
            return (ICustomUserDateAttribute)base.GetEvaluation(context);
        }

        public override sealed IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new CustomUserDateAttribute(context, this);
        }

        /// <summary>
        /// Clone keeps the same parent, name and value.
        /// </summary>
        public override sealed IDefinition Clone()
        {
            return new CustomUserDateAttributeDef(this);
        }

        internal protected CustomUserDateAttributeDef(IDeserializationProxy proxy)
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
            DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.CustomUserDateAttributeDef_v1));
        }

        /// <summary>
        /// The proxy holds no data of its own; name and value come through the base's proxy.
        /// </summary>
        internal void SetObjectData(OblaLio.Serialization.CustomUserDateAttributeDef_v1 data)
        {
        }
    }
}
