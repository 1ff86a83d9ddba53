/*
 * Defines the stored definition of a weld body aspect under a nominal body definition, and creates
 * WeldBodyAspect evaluations from it. It declares no fields of its own: cloning, evaluation lookup
 * and remapping defer to Definition, and serialization adds only the WeldBodyAspectDef_v1 type
 * tag.
 */
using System;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class WeldBodyAspectDef : Definition, IWeldBodyAspectDef
    {
        internal WeldBodyAspectDef(INominalBodyDef parent)
            : base(parent) { }
        protected WeldBodyAspectDef(WeldBodyAspectDef other)
            : base(other) { }

        public IWeldBodyAspect GetEvaluation(IEvalContext context)
        {
            // The cast throws InvalidCastException if the base returns an evaluation that is not
            // an IWeldBodyAspect.
            return (IWeldBodyAspect)base.GetEvaluation(context);
        }
        public INominalBodyDef Parent
        {
            // Casts the generic parent, so a parent that is not an INominalBodyDef throws on read.
            get { return (INominalBodyDef)IDefinition.Parent; }
            set { IDefinition.Parent = value; }
        }
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new WeldBodyAspect(context, this);
        }
        public sealed override IDefinition Clone()
        {
            // Copies through the protected copy constructor, so only base Definition state is
            // carried over.
            return new WeldBodyAspectDef(this);
        }
        #region Deserialization
        protected internal WeldBodyAspectDef(IDeserializationProxy proxy)
            : base(proxy) { }

        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Called after the base writes its data, so the stored type tag directs
            // deserialization to WeldBodyAspectDef_v1.
            DeserializationProxy.SetType(info, typeof(Serialization.WeldBodyAspectDef_v1));
        }
        internal void SetObjectData(Serialization.WeldBodyAspectDef_v1 data)
        {
        }

        public Action RemapContents(DefinitionIdMapping mapping)
        {
            return base.RemapContents(mapping);
        }
        #endregion
    }
}
