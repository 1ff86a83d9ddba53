/*
 * Defines a component pattern member definition, which creates a ComponentPatternMember evaluation
 * for a context through CreateEvaluation, while GetEvaluation casts the base result to the member
 * interface. Clone goes through the protected copy constructor. Serialization writes only the base
 * data plus the v1 type, so SetObjectData has no fields of its own to restore.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    [Lightweight]
    public class ComponentPatternMemberDef : ComponentDef, IComponentPatternMemberDef, ISerializable
    {
        public ComponentPatternMemberDef(IDefinition parent, IMoniker<IEvaluation> source)
            : base(parent, source)
        {
        }

        protected ComponentPatternMemberDef(ComponentPatternMemberDef other)
            : base(other)
        {
        }

        public new IComponentPatternMember GetEvaluation(IEvalContext context)
        {
            return (IComponentPatternMember)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new ComponentPatternMember(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new ComponentPatternMemberDef(this);
        }

#pragma warning disable 628 // Visibility disallows subclassing
        protected internal ComponentPatternMemberDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Records ComponentPatternMemberDef_v1 with the data. SetObjectData takes that v1 type
            // and has nothing to copy back from it.
            DeserializationProxy.SetType(info, typeof(ComponentPatternMemberDef_v1));
        }

        internal void SetObjectData(ComponentPatternMemberDef_v1 data)
        {
        }
#pragma warning restore 628
    }
}
