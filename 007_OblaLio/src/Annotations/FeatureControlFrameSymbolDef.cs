/*
 * Holds the definition-side data of a feature control frame symbol: text run properties, a
 * required moniker to the feature control frame and an optional moniker to a dimension
 * presentation. CreateEvaluation builds the FeatureControlFrameSymbol evaluation. GetEvaluation
 * casts the base result to that type, while the explicit Evaluation properties only look up an
 * existing evaluation through the document's context by Id. Update reports whether the base and
 * both monikers still resolve. Serialization writes the three fields and tags the data with
 * FeatureControlFrameSymbolDef_v1, whose values SetObjectData copies back.
 */
#pragma warning disable 1591  // Ignore "Missing XML comment for publicly visible type or member"

using System;
using System.Runtime.Serialization;

using OblaLio;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio.Annotations
{
    [Serializable]
    public class FeatureControlFrameSymbolDef
      : AnnotationDef, IFeatureControlFrameSymbolDef, ISerializable
    {
        #region Properties
        /// <summary>
        /// Kept as the concrete TextRunProperties; the TextProperties setter stores null for any
        /// other ITextRunProperties implementation.
        /// </summary>
        private TextRunProperties textProperties;
        private IMoniker<IFeatureControlFrame> featureControlFrameMoniker;
        /// <summary>
        /// May be null; Update accepts a null moniker and only checks resolvability when one is
        /// set.
        /// </summary>
        private IMoniker<IDimensionPresentation> dimensionPresentationMoniker;
        #endregion

        #region Constructors
        public FeatureControlFrameSymbolDef(IDefinition parent,
          IMoniker<IFeatureControlFrame> featureControlFrameMoniker,
          IMoniker<IDimensionPresentation> dimensionPresentationMoniker,
          IEvaluatedAnnotationFrame frame)
          : base(parent, frame, null, AnchorPosition.LeftBottom)
        {
            // Starts from the default paragraph's text properties, wrapped in a new
            // TextRunProperties instance rather than stored directly.
            this.textProperties = new TextRunProperties(TextParagraphProperties.DefaultParagraphProperties.TextProperties, null);
            this.featureControlFrameMoniker = featureControlFrameMoniker;
            this.dimensionPresentationMoniker = dimensionPresentationMoniker;
        }

        // cloning constructor
        protected FeatureControlFrameSymbolDef(FeatureControlFrameSymbolDef other)
          : base(other)
        {
            // Text properties get a new TextRunProperties built from the source, while the two
            // moniker references are assigned as is, so both definitions refer to the same moniker
            // objects.
            this.textProperties = new TextRunProperties(other.textProperties, null);
            this.featureControlFrameMoniker = other.featureControlFrameMoniker;
            this.dimensionPresentationMoniker = other.dimensionPresentationMoniker;
        }
        #endregion

        #region Evaluation
        public IFeatureControlFrameSymbol GetEvaluation(IEvalContext context)
        {
            // The cast holds because CreateEvaluation is sealed and always returns a
            // FeatureControlFrameSymbol.
            return (IFeatureControlFrameSymbol)base.GetEvaluation(context);
        }

        #region IAnnotation aggregate members
        /// <summary>
        /// Always reports 0 and the setter discards any assigned value; Height behaves the same
        /// way.
        /// </summary>
        public override double Width
        {
            get
            {
                return 0.0;
            }
            set
            {
            }
        }

        public override double Height
        {
            get
            {
                return 0.0;
            }
            set
            {
            }
        }
        #endregion

        #region IAnnotation contextual members
        public override void UpdateAnnotationLayout()
        {
            base.UpdateAnnotationLayout();
        }
        /// <summary>
        /// Sealed so subclasses cannot change the evaluation type that GetEvaluation and the
        /// Evaluation properties rely on.
        /// </summary>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new FeatureControlFrameSymbol(context, this);
        }
        #endregion
        #endregion

        #region IDefinition members
        public sealed override IDefinition Clone()
        {
            // Always produces a FeatureControlFrameSymbolDef through the cloning constructor, even
            // when called on a subclass.
            return new FeatureControlFrameSymbolDef(this);
        }

        /// <summary>
        /// Stops at the first failing check: the base update, then the required frame moniker, then
        /// the optional presentation moniker.
        /// </summary>
        public override bool Update()
        {
            if (!base.Update())
            {
                return false;
            }

            // Dereferenced without a null check, so the feature control frame moniker must always
            // be set.
            if (!featureControlFrameMoniker.IsResolvable(Document, this))
            {
                return false;
            }

            if (dimensionPresentationMoniker != null && !dimensionPresentationMoniker.IsResolvable(Document, this))
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Serialization
        // serialization constructor
        internal protected FeatureControlFrameSymbolDef(IDeserializationProxy proxy)
          : base(proxy)
        {
        }


        /// <summary>
        /// This member will not normally be called in user code.
        /// It is public for implementation reasons only.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // These key names are what the saved data is stored under, so renaming one breaks
            // reading data saved earlier.
            info.AddValue("textProperties", this.textProperties);
            info.AddValue("featureControlFrameMoniker", this.featureControlFrameMoniker);
            info.AddValue("dimensionPresentationMoniker", this.dimensionPresentationMoniker);
            // Tags the serialized data with the v1 type, and SetObjectData takes an instance of
            // that type to restore the three fields.
            DeserializationProxy.SetType(info, typeof(FeatureControlFrameSymbolDef_v1));
        }
        internal void SetObjectData(FeatureControlFrameSymbolDef_v1 data)
        {
            this.textProperties = data.textProperties;
            this.featureControlFrameMoniker = data.featureControlFrameMoniker;
            this.dimensionPresentationMoniker = data.dimensionPresentationMoniker;
        }

        public override void OnDeserialization(object sender)
        {
            base.OnDeserialization(sender);
            int savedVersion;
            OblaLio.Document.TryGetSavedVersion(Document, out savedVersion);
        }
        #endregion

        #region Public properties
        public ITextRunProperties TextProperties
        {
            set
            {
                // Backup runs before the field changes, so it is called while the old text
                // properties are still in place.
                this.Backup();
                // Any ITextRunProperties that is not a TextRunProperties is stored as null.
                this.textProperties = value as TextRunProperties;
            }
            get
            {
                return this.textProperties;
            }
        }

        public IMoniker<IFeatureControlFrame> FeatureControlFrameMoniker
        {
            get
            {
                return this.featureControlFrameMoniker;
            }
        }

        public IMoniker<IDimensionPresentation> DimensionPresentationMoniker
        {
            get
            {
                return this.dimensionPresentationMoniker;
            }
        }

        /// <summary>
        /// Unlike GetEvaluation, this only looks up an existing evaluation. It returns null when
        /// there is no document, no context, or the stored evaluation is not a
        /// FeatureControlFrameSymbol.
        /// </summary>
        private FeatureControlFrameSymbol FeatureControlFrameSymbolEvaluation
        {
            get
            {
                IDocument doc = this.Document;
                if (doc == null)
                {
                    return null;
                }
                IEvalContext context = DocManager.Instance.GetContext(doc);
                if (context == null)
                {
                    return null;
                }
                return context.GetEvaluation(this.Id) as FeatureControlFrameSymbol;
            }
        }

        IFeatureControlFrameSymbol IEvaluationProvider<IFeatureControlFrameSymbol>.Evaluation
        {
            get
            {
                return this.FeatureControlFrameSymbolEvaluation;
            }
        }

        /// <summary>
        /// The typed and untyped Evaluation properties both share the same context lookup.
        /// </summary>
        IEvaluation IEvaluationProvider.Evaluation
        {
            get
            {
                return this.FeatureControlFrameSymbolEvaluation;
            }
        }

        /// <summary>
        /// Forwards to the inherited LayerId so the explicit interface member and the class member
        /// stay the same value.
        /// </summary>
        ObjectId IHasLayerDef.LayerId
        {
            get { return LayerId; }
            set { LayerId = value; }
        }
        #endregion
    }
}
