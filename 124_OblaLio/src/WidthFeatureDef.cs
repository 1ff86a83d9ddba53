/*
 * A width feature definition built from any number of nominal faces or a collection of face
 * monikers. It keeps no state of its own, leaving faces, copying and serialization to FeatureDef.
 * GetEvaluation narrows the base evaluation to IWidthFeature, and CreateEvaluation builds a
 * WidthFeature. Saving tags the data as WidthFeatureDef_v1.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class WidthFeatureDef : FeatureDef, IWidthFeatureDef, IFeatureDef, IVersionedDefinition, IDefinition, ICloneable, IHasLayerDef, IHasVisibilityDef, ISerializable
    {
        /// <summary>
        /// With params, calling this with no faces passes an empty array rather than null.
        /// </summary>
        internal WidthFeatureDef(IPartDef parent, params INominalFace[] nominalFaces) : base(parent, nominalFaces)
        {
        }

        internal WidthFeatureDef(IPartDef parent, System.Collections.Generic.ICollection<IMoniker<INominalFace>> nominalFacesMonikers) : base(parent, nominalFacesMonikers)
        {
        }

        protected WidthFeatureDef(WidthFeatureDef other) : base(other)
        {
        }
		/// <summary>
		/// The cast throws InvalidCastException if the base evaluation is not an IWidthFeature.
		/// </summary>
		public IWidthFeature GetEvaluation(IEvalContext context) {
			return (IWidthFeature) base.GetEvaluation(context);
		}

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new WidthFeature(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new WidthFeatureDef(this);
        }

		protected internal WidthFeatureDef(IDeserializationProxy proxy) : base(proxy) {}
		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
			// Called after the base fields are written, so only the type tag is added here.
			DeserializationProxy.SetType(info, typeof(WidthFeatureDef_v1));
		}
		
		internal void SetObjectData(WidthFeatureDef_v1 data) {
			// Nothing of its own is restored; the call only records that the definition was read.
			DefinitionLogger<WidthFeatureDef>.OnDefinitionEncountered();
		}
    }
}
