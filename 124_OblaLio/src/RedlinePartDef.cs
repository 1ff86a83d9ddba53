/*
 * Defines a part of redline type that is serialized and cloned. It creates RedlinePart evaluations
 * and tracks how many users refer to it. The usage count starts at one when the definition is
 * created from a design parent. IncrementUsages and DecrementUsages then adjust it by one each.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class RedlinePartDef : PartDef, IRedlinePartDef, IPartDef, IDefinition, ICloneable, IUsageCounted, IUsageCountUser, IEvalSpaceDef, IHasMaterialDef, IAssemblyConfigurations
    {
        /// <summary>
        /// The part type is fixed to Redline, and the creator's use is counted immediately.
        /// </summary>
        public RedlinePartDef(IDesignDef parent) : base(parent, PartType.Redline)
        {
            this.UsageCount.Increment();
        }
        /// <summary>
        /// Used by Clone; after the base copy it also copies the default edge treatment.
        /// </summary>
        protected RedlinePartDef(RedlinePartDef other) : base(other)
        {
            defaultEdgeTreatment = other.defaultEdgeTreatment;
        }
        protected internal RedlinePartDef(IDeserializationProxy proxy) : base(proxy)
        {
        }
        public IRedlinePart GetEvaluation(IEvalContext context)
        {
            return (IRedlinePart)(object)base.GetEvaluation(context);
        }
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new RedlinePart(context, this);
        }
        public sealed override IDefinition Clone()
        {
            return new RedlinePartDef(this);
        }
        /// <summary>
        /// Writes the base part data, then records RedlinePartDef_v1 as the type to rebuild from
        /// when deserializing.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            global::OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(global::OblaLio.Serialization.RedlinePartDef_v1));
        }
        internal void SetObjectData(global::OblaLio.Serialization.RedlinePartDef_v1 data)
        {
        }
        /// <summary>
        /// Each call changes only this definition's own usage count, by exactly one.
        /// </summary>
        public void IncrementUsages()
        {
            IncrementSelfUsage();
        }
        private void IncrementSelfUsage()
        {
            base.UsageCount.Increment();
        }
        public void DecrementUsages()
        {
            DecrementSelfUsage();
        }
        private void DecrementSelfUsage()
        {
            base.UsageCount.Decrement();
        }
    }
}
