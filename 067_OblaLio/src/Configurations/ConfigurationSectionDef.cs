/*
 * The serializable definition behind ConfigurationSection. CreateEvaluation binds a new
 * ConfigurationSection to this definition, and the typed GetEvaluation narrows the base result.
 * Clone goes through the copy constructor. Serialization writes the base state and tags it with
 * the ConfigurationSectionDef_v1 type. SetObjectData reads nothing, because this class adds no
 * fields of its own.
 */
using OblaLio.Serialization;
using System;
using System.Runtime.Serialization;

namespace OblaLio.Configurations
{
    [Serializable, Lightweight]
    internal class ConfigurationSectionDef : Definition, IConfigurationSectionDef
    {
        #region Constructor
        public ConfigurationSectionDef(IDocument doc, DocSection section)
          : base(doc, section)
        {
        }

        public ConfigurationSectionDef(ConfigurationSectionDef other)
          : base(other)
        {
        }

        public override IDefinition Clone()
        {
            return new ConfigurationSectionDef(this);
        }
        #endregion
        #region Other
        public new ConfigurationSection GetEvaluation(IEvalContext context)
        {
            // The cast throws InvalidCastException if the base returns an evaluation of another
            // type.
            return (ConfigurationSection)base.GetEvaluation(context);
        }

        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new ConfigurationSection(context, this);
        }
        #endregion
        #region Serialization
        public ConfigurationSectionDef(IDeserializationProxy proxy) : base(proxy)
        {
        }

        /// <summary>
        /// Declared new rather than override, so it runs only when called through a
        /// ConfigurationSectionDef reference, not through the base type.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Runs after the base data is written, so that ConfigurationSectionDef_v1 is the type
            // recorded in the serialization info.
            DeserializationProxy.SetType(info, typeof(ConfigurationSectionDef_v1));
        }

        internal void SetObjectData(ConfigurationSectionDef_v1 data)
        {
        }
        #endregion
    }
}
