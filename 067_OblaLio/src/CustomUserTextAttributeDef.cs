using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Definition of a user attribute holding a string value.
    /// </summary>
    [Serializable]
    public class CustomUserTextAttributeDef : CustomUserAttributeDef<string>, ISerializable, ICustomUserTextAttributeDef
    {
        public CustomUserTextAttributeDef(IDefinition parent, string name, string value)
            : base(parent, name, value)
        {
        }

        protected CustomUserTextAttributeDef(CustomUserTextAttributeDef other)
            : base(other)
        {
        }

        public new ICustomUserTextAttribute GetEvaluation(IEvalContext context)
        {
            return (ICustomUserTextAttribute)base.GetEvaluation(context);
        }

        public override sealed IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new CustomUserTextAttribute(context, this);
        }

        /// <summary>
        /// Clone keeps the same parent, name and value.
        /// </summary>
        public override sealed IDefinition Clone()
        {
            return new CustomUserTextAttributeDef(this);
        }

        internal protected CustomUserTextAttributeDef(IDeserializationProxy proxy)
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
            DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.CustomUserTextAttributeDef_v1));
        }

        /// <summary>
        /// The proxy holds no data of its own; name and value come through the base's proxy.
        /// </summary>
        internal void SetObjectData(OblaLio.Serialization.CustomUserTextAttributeDef_v1 data)
        {
        }
    }
}
