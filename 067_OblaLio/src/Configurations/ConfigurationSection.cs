/*
 * The evaluated form of one document section, keyed by a fixed Guid. Create builds a fresh
 * ConfigurationSectionDef for the context's document and asks it for its evaluation.
 * GetConfigurationSection instead asks the context for the root stored under that same DocSection.
 * Configurations exposes the section's IConfiguration children.
 */
using OblaLio.Serialization;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace OblaLio.Configurations
{
    public class ConfigurationSection : Evaluation, IConfigurationSection
    {
        #region Constructor
        /// <summary>
        /// Hides the base property. The explicit cast throws InvalidCastException if the section
        /// was built with a definition that is not an IConfigurationSectionDef.
        /// </summary>
        public new IConfigurationSectionDef Definition
        {
            get { return (IConfigurationSectionDef)base.Definition; }
        }

        public ConfigurationSection(IEvalContext context, IDefinition def)
          : base(context, def)
        {
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }

        #endregion

        #region Configuration Creation
        public static IConfigurationSection Create(IEvalContext context)
        {
            ConfigurationSectionDef def = new ConfigurationSectionDef(context.Document, DocSection);
            return def.GetEvaluation(context);
        }
        #endregion
        public ICollection<IConfiguration> Configurations
        {
            get
            {
                // Only children of type IConfiguration are returned.
                return GetChildren<IConfiguration>();
            }
        }
        public static IConfigurationSection GetConfigurationSection(IEvalContext context)
        {
            // Rejects a null context before GetRoot is called on it.
            Argument.IsNotNull("context", context);
            // The cast throws if the root stored under this DocSection is not an
            // IConfigurationSection.
            return (IConfigurationSection)context.GetRoot(DocSection);
        }
        public static readonly DocSection DocSection = OblaLio.DocSection.DemandDocSection(new Guid("c7630118-607d-44e0-8ef1-fde97da282cb"));
    }
}
