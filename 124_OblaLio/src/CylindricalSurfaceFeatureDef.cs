/*
 * Defines a cylindrical-surface feature over nominal faces or face monikers, with construction
 * delegated to FeatureDef. CreateEvaluation builds a CylindricalSurfaceFeature, and GetEvaluation
 * casts the base result to ICylindricalSurfaceFeature. Clone copies through the protected copy
 * constructor. On serialization, the base fields are written first, and then
 * CylindricalSurfaceFeatureDef_v1 is given to DeserializationProxy.SetType.
 */
using System.Runtime.Serialization;
using OblaLio;
using OblaLio.Serialization;
using System;
using System.Collections.Generic;


namespace OblaLio
{
    [Serializable]
    public class CylindricalSurfaceFeatureDef : FeatureDef, ICylindricalSurfaceFeatureDef,
       ISerializable
    {
        internal CylindricalSurfaceFeatureDef(IPartDef parent, params INominalFace[] nominalFaces)
            : base(parent, nominalFaces)
        {
        }

        internal CylindricalSurfaceFeatureDef(IPartDef parent,
            ICollection<IMoniker<INominalFace>> nominalFacesMonikers)
            : base(parent, nominalFacesMonikers)
        {
        }

        protected CylindricalSurfaceFeatureDef(CylindricalSurfaceFeatureDef other)
            : base(other)
        {
        }

        /// <summary>
        /// The `new` modifier hides rather than overrides the base method, so callers typed as
        /// FeatureDef get the base signature; a base result of another type throws
        /// InvalidCastException.
        /// </summary>
        public new ICylindricalSurfaceFeature GetEvaluation(IEvalContext context)
        {
            return (ICylindricalSurfaceFeature)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new CylindricalSurfaceFeature(context, this);
        }

        /// <summary>
        /// Sealed, so a subclass cannot supply its own Clone and always gets a
        /// CylindricalSurfaceFeatureDef copy.
        /// </summary>
        public sealed override IDefinition Clone()
        {
            return new CylindricalSurfaceFeatureDef(this);
        }

        #region SERIALIZATION

        protected internal CylindricalSurfaceFeatureDef(IDeserializationProxy proxy) : base(proxy)
        {
        }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            DeserializationProxy.SetType(info, typeof(CylindricalSurfaceFeatureDef_v1));
        }

        internal void SetObjectData(CylindricalSurfaceFeatureDef_v1 data)
        {
            // Ignores its data argument and only reports the definition.
            DefinitionLogger<CylindricalSurfaceFeatureDef>.OnDefinitionEncountered();
        }

        #endregion
    }
}
