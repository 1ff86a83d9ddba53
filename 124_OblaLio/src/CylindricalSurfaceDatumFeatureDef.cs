namespace OblaLio
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Definition of the cylindrical surface datum features.
    /// </summary>
    [Serializable]
    public class CylindricalSurfaceDatumFeatureDef : DatumFeatureDef, ICylindricalSurfaceDatumFeatureDef
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CylindricalSurfaceDatumFeatureDef"/> class.
        /// Used internally to create new cylindrical surface datum feature definitions.
        /// </summary>
        /// <param name="parent">The parent part or component.</param>
        /// <param name="label">Temporary label for the evaluation created from the definition.</param>
        /// <param name="feature">Feature to reference.</param>
        internal CylindricalSurfaceDatumFeatureDef(IPartDef parent, string label, ICylindricalSurfaceFeature feature)
            : base(parent, label, feature)
        { }

        /// <summary>
        /// Copy constructor for cylindrical surface datum feature definition.
        /// </summary>
        /// <param name="other">Another definition.</param>
        protected CylindricalSurfaceDatumFeatureDef(CylindricalSurfaceDatumFeatureDef other)
            : base(other)
        { }

        /// <summary>
        /// Gets the evaluation of this definition in the given context.
        /// </summary>
        /// <param name="context">Context in which to get the evaluation.</param>
        /// <returns>The cylindrical surface datum feature.</returns>
        public new ICylindricalSurfaceDatumFeature GetEvaluation(IEvalContext context)
        {
            // The cast relies on CreateEvaluation returning a CylindricalSurfaceDatumFeature; an
            // evaluation of any other type would throw InvalidCastException here.
            return (ICylindricalSurfaceDatumFeature)base.GetEvaluation(context);
        }

        /// <summary>
        /// Creates a cylindrical surface datum feature.
        /// </summary>
        /// <param name="context">Context in which to create the evaluation.</param>
        /// <returns>The cylindrical surface datum feature.</returns>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            // Sealed so a subclass cannot change the evaluation type, which keeps the cast in
            // GetEvaluation valid.
            return new CylindricalSurfaceDatumFeature(context, this);
        }

        /// <summary>
        /// Copies this instance.
        /// </summary>
        /// <returns>The cloned definition.</returns>
        public sealed override IDefinition Clone()
        {
            // Sealed so every clone is exactly this type; a subclass that needed its own state
            // copied could not override this.
            return new CylindricalSurfaceDatumFeatureDef(this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CylindricalSurfaceDatumFeatureDef"/> class.
        /// This is the constructor required by deserialization and proxy creation methods
        /// Proxy creation methods instantiate a proxy object and call this constructor to
        /// initialize the proxy. The proxy method is then invoked to return the desired object.
        /// </summary>
        /// <param name="proxy">The proxy object.</param>
        protected internal CylindricalSurfaceDatumFeatureDef(OblaLio.Serialization.IDeserializationProxy proxy)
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
            // The base data is written first so the proxy type set next applies to the complete
            // set of values.
            base.GetObjectData(info, context);
            // Reloading goes through the versioned proxy type rather than this class, so saved
            // data keeps reading back after the class itself changes.
            OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.CylindricalSurfaceDatumFeatureDef_v1));
        }

        /// <summary>
        /// SetObjectData
        /// Sets the object data.
        /// </summary>
        /// <param name="data">The data.</param>
        internal void SetObjectData(OblaLio.Serialization.CylindricalSurfaceDatumFeatureDef_v1 data)
        {
            // The proxy carries no fields of its own for this type, so the only work here is
            // recording that such a definition was encountered.
            DefinitionLogger<CylindricalSurfaceDatumFeatureDef>.OnDefinitionEncountered();
        }
    }
}
