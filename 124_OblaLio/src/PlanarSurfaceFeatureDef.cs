using System;
using System.Collections.Generic;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class PlanarSurfaceFeatureDef : FeatureDef, IPlanarSurfaceFeatureDef
    {
        /// <summary>
        /// The params array lets one or more nominal faces be passed; the base constructor holds
        /// them.
        /// </summary>
        internal PlanarSurfaceFeatureDef(IPartDef parent, params INominalFace[] nominalFaces)
        : base(parent, nominalFaces)
        {
        }

        internal PlanarSurfaceFeatureDef(IPartDef parent, ICollection<IMoniker<INominalFace>> nominalFacesMonikers)
            : base(parent, nominalFacesMonikers)
        {
        }

        /// <summary>
        /// Copy constructor used by Clone; the base copies the shared definition state.
        /// </summary>
        protected PlanarSurfaceFeatureDef(PlanarSurfaceFeatureDef other)
            : base(other)
        {
        }

        /// <summary>
        /// Gets the PlanarSurfaceFeature evaluation associated with the context.
        /// </summary>
        /// <param name="context">An evaluation context.</param>
        /// <returns>The PlanarSurfaceFeature evaluation associated with the context:  will not be null.</returns>
        public new IPlanarSurfaceFeature GetEvaluation(IEvalContext context)
        {
            // The cast holds only while CreateEvaluation is the one source of evaluations for this
            // definition; an evaluation of another type would throw InvalidCastException here.
            return (IPlanarSurfaceFeature)base.GetEvaluation(context);
        }

        /// <summary>
        /// Creates a new PlanarSurfaceFeature evaluation of this definition for the given context.
        /// To retrieve the evaluation associated with a definition, use the GetEvaluation function
        /// that takes an <see cref="IEvalContext"/>.
        /// </summary>
        /// <param name="context">The evaluation context to be used when constructing the evaluation.</param>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            // Sealed, so a derived class cannot swap in another evaluation type and break the cast
            // in GetEvaluation.
            return new PlanarSurfaceFeature(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new PlanarSurfaceFeatureDef(this);
        }

        #region Serialization

        protected internal PlanarSurfaceFeatureDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Writes the base data, then sets the stored type to the _v1 data class, so a load
            // reads this record through that class and not through this class.
            DeserializationProxy.SetType(info, typeof(PlanarSurfaceFeatureDef_v1));
        }

        internal void SetObjectData(PlanarSurfaceFeatureDef_v1 data)
        {
            // The _v1 data adds no fields beyond the base, so loading only records that this
            // definition type was met.
            DefinitionLogger<PlanarSurfaceFeatureDef>.OnDefinitionEncountered();
        }

        #endregion
    }
}
