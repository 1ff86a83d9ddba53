/*
 * Defines the datum feature definition for a conical surface feature, layered on DatumFeatureDef.
 * CreateEvaluation builds the typed evaluation, Clone copies through the protected constructor,
 * and serialization writes the base data tagged with a _v1 type.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class ConicalSurfaceDatumFeatureDef : DatumFeatureDef, IConicalSurfaceDatumFeatureDef
    {
        internal ConicalSurfaceDatumFeatureDef(IPartDef parent, string label, IConicalSurfaceFeature feature)
          : base(parent, label, (IFeature)feature)
        {
        }

        protected ConicalSurfaceDatumFeatureDef(ConicalSurfaceDatumFeatureDef other)
          : base((DatumFeatureDef)other)
        {
        }

        public IConicalSurfaceDatumFeature GetEvaluation(IEvalContext context)
        {
            // The explicit cast throws InvalidCastException if the base returns an evaluation of
            // another type.
            return (IConicalSurfaceDatumFeature)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return (IEvaluation)new ConicalSurfaceDatumFeature(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return (IDefinition)new ConicalSurfaceDatumFeatureDef(this);
        }

        protected internal ConicalSurfaceDatumFeatureDef(IDeserializationProxy proxy)
          : base(proxy)
        {
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The base fields are written first, then the _v1 type is recorded for reading the
            // data back.
            DeserializationProxy.SetType(info, typeof(ConicalSurfaceDatumFeatureDef_v1));
        }

        internal void SetObjectData(ConicalSurfaceDatumFeatureDef_v1 data)
        {
            // The data argument is not read; the only effect is the logger notification.
            DefinitionLogger<ConicalSurfaceDatumFeatureDef>.OnDefinitionEncountered();
        }
    }
}
