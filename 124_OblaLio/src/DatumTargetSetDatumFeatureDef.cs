/*
 * Defines the datum feature definition for a datum target set feature, layered on DatumFeatureDef.
 * Evaluations come from CreateEvaluation, copies from Clone via the protected constructor, and
 * serialized data is stored with a _v1 type tag.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class DatumTargetSetDatumFeatureDef : DatumFeatureDef, IDatumTargetSetDatumFeatureDef
    {
        internal DatumTargetSetDatumFeatureDef(IPartDef parent, string label, IDatumTargetSetFeature feature)
          : base(parent, label, (IFeature)feature)
        {
        }

        protected DatumTargetSetDatumFeatureDef(DatumTargetSetDatumFeatureDef other)
          : base((DatumFeatureDef)other)
        {
        }

        public IDatumTargetSetDatumFeature GetEvaluation(IEvalContext context)
        {
            // This cast throws InvalidCastException when the base result is not an
            // IDatumTargetSetDatumFeature.
            return (IDatumTargetSetDatumFeature)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return (IEvaluation)new DatumTargetSetDatumFeature(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return (IDefinition)new DatumTargetSetDatumFeatureDef(this);
        }

        protected internal DatumTargetSetDatumFeatureDef(IDeserializationProxy proxy)
          : base(proxy)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The _v1 type is set only after the base has written its own fields.
            DeserializationProxy.SetType(info, typeof(DatumTargetSetDatumFeatureDef_v1));
        }

        internal void SetObjectData(DatumTargetSetDatumFeatureDef_v1 data)
        {
            // Nothing from data is copied into this instance; only the logger is notified.
            DefinitionLogger<DatumTargetSetDatumFeatureDef>.OnDefinitionEncountered();
        }
    }
}
