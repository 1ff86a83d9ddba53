namespace OblaLio
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Beam properties data storage object: the section properties a part's beams take in place of the ones
    /// computed from the profile.
    /// </summary>
    [Serializable]
    public class BeamPropertiesDef : Definition, IBeamPropertiesDef, ISerializable
    {
        private BeamProperties beamProperties;

        /// <summary>
        /// Initializes a new instance of the <see cref="BeamPropertiesDef"/> class.
        /// </summary>
        /// <param name="parent">The parent definition.</param>
        /// <param name="beamProperties">The properties; a copy is kept.</param>
        public BeamPropertiesDef(IDefinition parent, BeamProperties beamProperties)
            : base(parent)
        {
            this.beamProperties = beamProperties == null ? null : new BeamProperties(beamProperties);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BeamPropertiesDef"/> class from another instance.
        /// </summary>
        /// <param name="other">The instance to copy.</param>
        protected BeamPropertiesDef(BeamPropertiesDef other)
            : base((Definition)other)
        {
            this.beamProperties = other.beamProperties == null ? null : new BeamProperties(other.beamProperties);
        }

        /// <summary>
        /// Gets the evaluation.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>The beam properties evaluation.</returns>
        public IBeamPropertiesEval GetEvaluation(IEvalContext context)
        {
            return (IBeamPropertiesEval)base.GetEvaluation(context);
        }

        /// <inheritdoc/>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new BeamPropertiesEval(context, this);
        }

        /// <inheritdoc/>
        public sealed override IDefinition Clone()
        {
            return new BeamPropertiesDef(this);
        }

        /// <summary>
        /// Deserialization path; the fields are filled later by SetObjectData.
        /// </summary>
        protected internal BeamPropertiesDef(Serialization.IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        /// <inheritdoc/>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("beamProperties", this.beamProperties);
            Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.BeamPropertiesDef_v1));
        }

        /// <summary>
        /// Assigns the fields directly without Backup, since this restores stored state rather than
        /// making an undoable edit.
        /// </summary>
        internal void SetObjectData(OblaLio.Serialization.BeamPropertiesDef_v1 data)
        {
            this.beamProperties = data.beamProperties;
        }

        /// <inheritdoc/>
        public BeamProperties BeamProperties
        {
            get { return this.beamProperties; }
            set
            {
                if (this.beamProperties == value)
                {
                    return;
                }

                this.Backup();
                this.beamProperties = value;
            }
        }
    }
}
