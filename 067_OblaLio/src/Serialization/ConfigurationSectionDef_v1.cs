namespace OblaLio.Serialization
{
    using System.Runtime.Serialization;
    using OblaLio.Configurations;
    using OblaLio.Xml.Serialization;

    /// <summary>
    /// Class ConfigurationSectionDef_v1.
    /// </summary>
    class ConfigurationSectionDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData
    {
        /// <summary>
        /// The definition
        /// </summary>
        private ConfigurationSectionDef def;

        /// <summary>
        /// Deserializes the specified info.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
        }

        /// <summary>
        /// Sets the object data.
        /// </summary>
        /// <param name="obj">The object.</param>
        public void SetObjectData(object obj)
        {
            ((ConfigurationSectionDef)obj).SetObjectData(this);
        }

        /// <summary>
        /// Gets the real object.
        /// </summary>
        /// <returns>The real object.</returns>
        public object GetRealObject()
        {
            // The definition is created once and then reused; this proxy reads no data in
            // Deserialize.
            if (this.def == null)
            {
                def = new ConfigurationSectionDef(this);
            }
            return def;
        }
    }
}
