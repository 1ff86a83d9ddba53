using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Definition of a user attribute holding a bool value.
    /// </summary>
    [Serializable]
    public class CustomUserBoolAttributeDef : CustomUserAttributeDef<bool>, ISerializable, ICustomUserBoolAttributeDef
    {
        public CustomUserBoolAttributeDef(IDefinition parent, string name, bool value)
            : base(parent, name, value)
        {
        }

        protected CustomUserBoolAttributeDef(CustomUserBoolAttributeDef other)
            : base(other)
        {
        }

        public new ICustomUserBoolAttribute GetEvaluation(IEvalContext context)
        {
            return (ICustomUserBoolAttribute)base.GetEvaluation(context);
        }

        public override sealed IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new CustomUserBoolAttribute(context, this);
        }

        /// <summary>
        /// Clone keeps the same parent, name and value.
        /// </summary>
        public override sealed IDefinition Clone()
        {
            return new CustomUserBoolAttributeDef(this);
        }

        internal protected CustomUserBoolAttributeDef(IDeserializationProxy proxy)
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
            DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.CustomUserBoolAttributeDef_v1));
        }

        /// <summary>
        /// The proxy holds no data of its own; name and value come through the base's proxy.
        /// </summary>
        internal void SetObjectData(OblaLio.Serialization.CustomUserBoolAttributeDef_v1 data)
        {
        }
    }
}
