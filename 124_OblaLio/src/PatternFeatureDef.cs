/*
 * A feature definition with no nominal faces that refers to a pattern only through a stored
 * moniker. It can be built from the pattern itself or from its moniker, and it passes that moniker
 * to the evaluated PatternFeature, to clones and to serialized data. GetEvaluation narrows the
 * base evaluation to IPatternFeature. Saving adds the moniker under the key "pattern" and tags the
 * data as PatternFeatureDef_v1; SetObjectData reads it back from that type.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class PatternFeatureDef : FeatureDef, IPatternFeatureDef, IFeatureDef, IVersionedDefinition, IDefinition, ICloneable, IHasLayerDef, IHasVisibilityDef, ISerializable
    {
        /// <summary>
        /// Only the moniker is kept, not the pattern object.
        /// </summary>
        private IMoniker<IPattern> pattern;

        /// <summary>
        /// Reads pattern.Moniker at once, so a null pattern throws NullReferenceException here.
        /// </summary>
        internal PatternFeatureDef(IPartDef parent, IPattern pattern) : base(parent, Array.Empty<INominalFace>())
        {
            this.pattern = pattern.Moniker;
        }
        /// <summary>
        /// The moniker is stored as given; null is not rejected.
        /// </summary>
        internal PatternFeatureDef(IPartDef parent, IMoniker<IPattern> pattern) : base(parent, Array.Empty<INominalFace>())
        {
            this.pattern = pattern;
        }
        protected PatternFeatureDef(PatternFeatureDef other) : base(other)
        {
            // The clone refers to the same moniker instance as the source.
            this.pattern = other.pattern;
        }
		public IPatternFeature GetEvaluation(IEvalContext context) {
			return (IPatternFeature) base.GetEvaluation(context);
		}

        public IMoniker<IPattern> Pattern
        {
            get
            {
                return this.pattern;
            }
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new PatternFeature(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new PatternFeatureDef(this);
        }

		protected internal PatternFeatureDef(IDeserializationProxy proxy) : base(proxy) {}
		public void GetObjectData(SerializationInfo info, StreamingContext context) {
			base.GetObjectData(info, context);
			// Written after the base fields under the key "pattern".
			info.AddValue("pattern", this.pattern);
			DeserializationProxy.SetType(info, typeof(PatternFeatureDef_v1));
		}
		
		internal void SetObjectData(PatternFeatureDef_v1 data) {
			// Restores the moniker before the definition is logged as read.
			this.pattern = data.pattern;
			DefinitionLogger<PatternFeatureDef>.OnDefinitionEncountered();
		}
    }
}
