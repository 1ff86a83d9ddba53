/*
 * A conical-surface feature definition built from one nominal face or a collection of face
 * monikers. It holds no state of its own, so faces, copying and serialized data all go through
 * FeatureDef. GetEvaluation narrows the base result to IConicalSurfaceFeature, and
 * CreateEvaluation is what builds a ConicalSurfaceFeature. Saving tags the data with the versioned
 * ConicalSurfaceFeatureDef_v1 type.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Serialization;
using System.Collections.Generic;

namespace OblaLio
{
    [Serializable]
    public class ConicalSurfaceFeatureDef : FeatureDef, IConicalSurfaceFeatureDef, IFeatureDef, IVersionedDefinition, IDefinition, ICloneable, IHasLayerDef, IHasVisibilityDef, ISerializable
    {
        /// <summary>
        /// The single face is wrapped in a one-element array so the same base constructor serves
        /// the one-face case.
        /// </summary>
        internal ConicalSurfaceFeatureDef(IPartDef parent, INominalFace nominalFace) : base(parent, new INominalFace[1]
        {
            nominalFace
        })
        {
        }

        internal ConicalSurfaceFeatureDef(IPartDef parent, ICollection<IMoniker<INominalFace>> nominalFacesMonikers) : base(parent, nominalFacesMonikers)
        {
        }

        protected ConicalSurfaceFeatureDef(ConicalSurfaceFeatureDef other) : base((FeatureDef) other)
        {
        }
		/// <summary>
		/// The cast throws InvalidCastException if the base returns an evaluation that is not an
		/// IConicalSurfaceFeature.
		/// </summary>
		public IConicalSurfaceFeature GetEvaluation(IEvalContext context) {
			return (IConicalSurfaceFeature) base.GetEvaluation(context);
		}

        /// <summary>
        /// Sealed so subclasses cannot swap in another evaluation type and break the cast in
        /// GetEvaluation.
        /// </summary>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new ConicalSurfaceFeature(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new ConicalSurfaceFeatureDef(this);
        }

		protected internal ConicalSurfaceFeatureDef(IDeserializationProxy proxy) : base(proxy) {}
		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
			// Runs after the base has written its fields, naming the versioned type the data is
			// read back through.
			DeserializationProxy.SetType(info, typeof(ConicalSurfaceFeatureDef_v1));
		}
		
		internal void SetObjectData(ConicalSurfaceFeatureDef_v1 data) {
			// There is no own data to restore, so this only records that the definition was read.
			DefinitionLogger<ConicalSurfaceFeatureDef>.OnDefinitionEncountered();
		}
    }
}
