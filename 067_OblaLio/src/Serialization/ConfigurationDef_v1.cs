namespace OblaLio.Serialization
{
    using System.Runtime.Serialization;
    using OblaLio.Configurations;
    using OblaLio.Xml.Serialization;

    /// <summary>
    /// Class ConfigurationDef_v1.
    /// </summary>
    class ConfigurationDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData
    {
        /// <summary>
        /// The definition
        /// </summary>
        private ConfigurationDef def;

        /// <summary>
        /// The name.
        /// </summary>
        internal string name;

        /// <summary>
        /// The document reference.
        /// </summary>
        internal ExternalMoniker<IEvaluation> documentReference;

        /// <summary>
        /// The external component configuration keys.
        /// </summary>
        internal IMoniker<IInstance>[] externalComponentConfigurationKeys;

        /// <summary>
        /// The external component configuration values.
        /// </summary>
        internal IMoniker<IConfiguration>[] externalComponentConfigurationValues;

        /// <summary>
        /// Deserializes the specified info.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        public void Deserialize(SerializationInfo info, StreamingContext context)
        {
            GetValue(info, "name", out this.name);
            GetValue(info, "documentReference", out this.documentReference);
            GetValue(info, "externalComponentConfigurationKeys", out this.externalComponentConfigurationKeys);
            GetValue(info, "externalComponentConfigurationValues", out this.externalComponentConfigurationValues);
        }

        /// <summary>
        /// Sets the object data.
        /// </summary>
        /// <param name="obj">The object.</param>
        public void SetObjectData(object obj)
        {
            ((ConfigurationDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// Gets this instance.
        /// </summary>
        /// <returns>The specified instance.</returns>
        public object GetRealObject()
        {
            // The definition is created once and then reused, so repeated calls return the same
            // object.
            if (this.def == null)
            {
                def = new ConfigurationDef(this);
            }
            return def;
        }
    }
}
