namespace OblaLio
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Definition of the selectable pattern features.
    /// </summary>
    [Serializable]
    public class PatternDatumFeatureDef : DatumFeatureDef, IPatternDatumFeatureDef, IDeserializationCallback
    {
        /// <summary>
        /// Pattern moniker read from older data, converted to a feature moniker after deserialization.
        /// </summary>
        [NonSerialized]
        private IMoniker<IPattern> pattern;

        /// <summary>
        /// Initializes a new instance of the <see cref="PatternDatumFeatureDef"/> class.
        /// Used internally to create new pattern datum feature definitions.
        /// </summary>
        /// <param name="parent">The parent part or component.</param>
        /// <param name="label">Temporary label for the evaluation created from the definition.</param>
        /// <param name="feature">Feature to reference.</param>
        internal PatternDatumFeatureDef(IPartDef parent, string label, IPatternFeature feature)
            : base(parent, label, feature)
        { }

        /// <summary>
        /// Copy constructor for pattern datum feature definition.
        /// </summary>
        /// <param name="other">Another definition.</param>
        protected PatternDatumFeatureDef(PatternDatumFeatureDef other)
            : base(other)
        { }

        /// <summary>
        /// Gets the evaluation of this definition in the given context.
        /// </summary>
        /// <param name="context">Context in which to get the evaluation.</param>
        /// <returns>The pattern datum feature.</returns>
        public new IPatternDatumFeature GetEvaluation(IEvalContext context)
        {
            // The cast relies on CreateEvaluation returning a PatternDatumFeature; an evaluation
            // of any other type would throw InvalidCastException.
            return (IPatternDatumFeature)base.GetEvaluation(context);
        }

        /// <summary>
        /// Creates a pattern datum feature.
        /// </summary>
        /// <param name="context">Context in which to create the evaluation.</param>
        /// <returns>The pattern datum feature.</returns>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            // Sealed so the evaluation type stays fixed and the cast in GetEvaluation keeps
            // holding.
            return new PatternDatumFeature(context, this);
        }

        /// <summary>
        /// Copies this instance.
        /// </summary>
        /// <returns>The cloned definition.</returns>
        public sealed override IDefinition Clone()
        {
            // The copy constructor leaves the pattern field unset, which is fine only because that
            // field is cleared once conversion has run.
            return new PatternDatumFeatureDef(this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PatternDatumFeatureDef"/> class.
        /// This is the constructor required by deserialization and proxy creation methods
        /// Proxy creation methods instantiate a proxy object and call this constructor to
        /// initialize the proxy. The proxy method is then invoked to return the desired object.
        /// </summary>
        /// <param name="proxy">The proxy object.</param>
        protected internal PatternDatumFeatureDef(OblaLio.Serialization.IDeserializationProxy proxy)
            : base(proxy)
        { }

        /// <summary>
        /// Serialization support.
        /// Registers the serialization proxy to be used by the serialization framework.
        /// </summary>
        /// <param name="info">The serialization info.</param>
        /// <param name="context">The serialization context.</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data, including the feature moniker, is written first, and the pattern
            // field is not written because it is marked NonSerialized.
            base.GetObjectData(info, context);
            // New saves always record the proxy type, so the old pattern moniker only comes from
            // data saved earlier.
            OblaLio.Serialization.DeserializationProxy.SetType(
                info,
                typeof(OblaLio.Serialization.PatternDatumFeatureDef_v1));
        }

        /// <summary>
        /// SetObjectData
        /// Sets the object data.
        /// </summary>
        /// <param name="data">The data.</param>
        internal void SetObjectData(OblaLio.Serialization.PatternDatumFeatureDef_v1 data)
        {
            // The moniker is held until OnDeserialization because the parent and its features may
            // not be connected yet while the proxy is being applied.
            this.pattern = data.pattern;
            DefinitionLogger<PatternDatumFeatureDef>.OnDefinitionEncountered();
        }

        /// <summary>
        /// OnDeserialization
        /// This method is called after deserialization has used the serialization proxy to return an object.
        /// It is required only if we are converting a moniker to a feature moniker.
        /// </summary>
        /// <param name="sender">The sender.</param>
        public void OnDeserialization(object sender)
        {
            // Data saved already with a feature moniker has no pattern, so there is nothing to
            // convert.
            if (this.pattern == null)
            {
                return;
            }

            // The feature is looked up and created under the parent part, so this needs the parent
            // to be reachable once deserialization has finished.
            IPartDef parentPartDef = this.GetParent<IPartDef>();
            IFeatureDef foundFeatureDef = null;
            // An existing feature definition for the same pattern is reused so that reloading does
            // not create duplicate pattern features.
            if (!FeatureDef.TryGetFeatureDefinition(parentPartDef, this.pattern, out foundFeatureDef))
            {
                // Create one
                foundFeatureDef = new PatternFeatureDef(parentPartDef, this.pattern);
            }

            // From here on the reference is the persistent id of the feature definition, the same
            // form that newer data stores.
            this.FeatureMoniker = new BasicMoniker<IFeature>(foundFeatureDef.PersistentId);
            // Clearing the pattern makes any repeated callback return early, so the conversion and
            // feature creation happen only once.
            this.pattern = null;
        }
    }
}
