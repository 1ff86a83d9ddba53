using System;
using System.Collections.Generic;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class SphericalSurfaceFeatureDef : FeatureDef, ISphericalSurfaceFeatureDef
    {
        /// <summary>
        /// Takes exactly one nominal face, unlike the planar feature, which accepts several.
        /// </summary>
        internal SphericalSurfaceFeatureDef(IPartDef parent, INominalFace nominalFace)
        : base(parent, nominalFace)
        {
        }

        internal SphericalSurfaceFeatureDef(IPartDef parent, ICollection<IMoniker<INominalFace>> nominalFacesMonikers)
            : base(parent, nominalFacesMonikers)
        {
        }

        protected SphericalSurfaceFeatureDef(SphericalSurfaceFeatureDef other)
            : base(other)
        {
        }

        /// <summary>
        /// Gets the SphericalSurfaceFeature evaluation associated with the context.
        /// </summary>
        /// <param name="context">An evaluation context.</param>
        /// <returns>The SphericalSurfaceFeature evaluation associated with the context:  will not be null.</returns>
        public new ISphericalSurfaceFeature GetEvaluation(IEvalContext context)
        {
            // The cast is valid only because the sealed CreateEvaluation always builds a
            // SphericalSurfaceFeature for this definition.
            return (ISphericalSurfaceFeature) base.GetEvaluation(context);
        }

        /// <summary>
        /// Creates a new SphericalSurfaceFeature evaluation of this definition for the given context.
        /// To retrieve the evaluation associated with a definition, use the GetEvaluation function
        /// that takes an <see cref="IEvalContext"/>.
        /// </summary>
        /// <param name="context">The evaluation context to be used when constructing the evaluation.</param>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new SphericalSurfaceFeature(context, this);
        }

        public sealed override IDefinition Clone()
        {
            // Returns a new definition built by the copy constructor, which passes this one to the
            // base.
            return new SphericalSurfaceFeatureDef(this);
        }

        #region Serialization

        protected internal SphericalSurfaceFeatureDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Marks the stored record as SphericalSurfaceFeatureDef_v1, so loading goes through
            // that data class and then SetObjectData; the base data must be written first.
            DeserializationProxy.SetType(info, typeof(SphericalSurfaceFeatureDef_v1));
        }

        internal void SetObjectData(SphericalSurfaceFeatureDef_v1 data)
        {
            // The _v1 data carries nothing beyond the base fields, so this only records that the
            // definition type was loaded.
            DefinitionLogger<SphericalSurfaceFeatureDef>.OnDefinitionEncountered();
        }

        #endregion
    }
}
