namespace OblaLio
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Definition of the selectable width features.
    /// </summary>
    [Serializable]
    public class WidthDatumFeatureDef : DatumFeatureDef, IWidthDatumFeatureDef
    {
        /// <summary>  
        /// Initializes a new instance of the <see cref="WidthDatumFeatureDef"/> class.
        /// Used internally to create new width datum feature definitions.
        /// </summary>
        /// <param name="parent">The parent part or component.</param>
        /// <param name="label">Temporary label for the evaluation created from the definition.</param>
        /// <param name="feature">Feature to reference.</param>
        internal WidthDatumFeatureDef(IPartDef parent, string label, IWidthFeature feature)
            : base(parent, label, feature)
        { }

        /// <summary>
        /// Copy constructor for width datum feature definition.
        /// </summary>
        /// <param name="other">Another definition.</param>
        protected WidthDatumFeatureDef(WidthDatumFeatureDef other)
            : base(other)
        { }

        /// <summary>
        /// Gets the evaluation of this definition in the given context.
        /// </summary>
        /// <param name="context">Context in which to get the evaluation.</param>
        /// <returns>The width datum feature.</returns>
        public new IWidthDatumFeature GetEvaluation(IEvalContext context)
        {
            // The cast relies on CreateEvaluation returning a WidthDatumFeature; an evaluation of
            // any other type would throw InvalidCastException here.
            return (IWidthDatumFeature)base.GetEvaluation(context);
        }

        /// <summary>
        /// Creates a width datum feature.
        /// </summary>
        /// <param name="context">Context in which to create the evaluation.</param>
        /// <returns>The width datum feature.</returns>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            // Sealed so a subclass cannot change the evaluation type, which keeps the cast in
            // GetEvaluation valid.
            return new WidthDatumFeature(context, this);
        }

        /// <summary>
        /// Copies this instance.
        /// </summary>
        /// <returns>The cloned definition.</returns>
        public sealed override IDefinition Clone()
        {
            // Sealed so every clone is exactly this type, with only the base state copied.
            return new WidthDatumFeatureDef(this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WidthDatumFeatureDef"/> class.
        /// This is the constructor required by deserialization and proxy creation methods
        /// Proxy creation methods instantiate a proxy object and call this constructor to
        /// initialize the proxy. The proxy method is then invoked to return the desired object.
        /// </summary>
        /// <param name="proxy">The proxy object.</param>
        protected internal WidthDatumFeatureDef(OblaLio.Serialization.IDeserializationProxy proxy)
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
            // The base data is written before the proxy type is set, so both travel in the same
            // SerializationInfo.
            base.GetObjectData(info, context);
            // Reloading goes through the versioned width proxy type, not this class, which keeps
            // saved files independent of this class's layout.
            OblaLio.Serialization.DeserializationProxy.SetType(
                info,
                typeof(OblaLio.Serialization.WidthDatumFeatureDef_v1));
        }

        /// <summary>
        /// SetObjectData
        /// Sets the object data.
        /// </summary>
        /// <param name="data">The data.</param>
        internal void SetObjectData(OblaLio.Serialization.WidthDatumFeatureDef_v1 data)
        {
            // The width proxy contributes no fields here, so the only work is recording that the
            // definition was encountered.
            DefinitionLogger<WidthDatumFeatureDef>.OnDefinitionEncountered();
        }
    }
}
