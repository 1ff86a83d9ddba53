/*
 * Identifies an evaluation inside the derived document of a configuration by pairing an external
 * moniker for the item with a moniker for the configuration and its override parameters.
 * Resolution first finds the configuration and then resolves the inner id within the context of
 * that configuration's derived document. When the configuration cannot be found, Resolve gives
 * null and ResolveSurvivors gives an empty list.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Configurations
{
    [Serializable]
    public sealed partial class ExternalConfigurationMoniker<TEvaluation> : BasicMoniker<TEvaluation>, IMoniker<TEvaluation>, IMoniker where TEvaluation : class, IEvaluation
    {
        readonly ExternalMoniker<TEvaluation> externalMoniker;
        readonly IMoniker<IConfiguration> configurationMoniker;
        readonly KeyValuePair<IMoniker<IParameter>, Object>[] overrideParameters;

        private ExternalConfigurationMoniker() { }

        private ExternalConfigurationMoniker(PersistentId id, ExternalMoniker<TEvaluation> externalMoniker, IMoniker<IConfiguration> configurationMoniker, KeyValuePair<IMoniker<IParameter>, Object>[] overrideParameters)
            : base(id)
        {
            this.externalMoniker = externalMoniker;
            this.configurationMoniker = configurationMoniker;
            this.overrideParameters = overrideParameters;
        }

        public IMoniker<IConfiguration> ConfigurationMoniker
        {
            get { return configurationMoniker; }
        }

        public ExternalConfigurationMoniker(ConfigurationDerivedDocument targetDoc, PersistentId id, IMoniker<IConfiguration> configurationMoniker, KeyValuePair<IMoniker<IParameter>, Object>[] overrideParameters)
            : base(id)
        {
            // The inner external moniker targets the given document's source document with the
            // same id as this moniker.
            externalMoniker = new ExternalMoniker<TEvaluation>(targetDoc.SourceDocument, id);
            this.configurationMoniker = configurationMoniker;
            this.overrideParameters = overrideParameters;
        }

        /// <summary>
        /// Tries the given context first; on failure it retries in the context of that context's
        /// source configuration and returns null when there is none.
        /// </summary>
        private IConfiguration ResolveConfigurationMoniker(IEvalContext context)
        {
            IConfiguration config = configurationMoniker.Resolve(context);
            if (config == null)
            {
                var ccContext = context.SourceConfiguration;
                if (ccContext == null)
                {
                    return null;
                }
                config = configurationMoniker.Resolve(ccContext.Context);
            }
            return config;
        }

        public TEvaluation Resolve(IEvalContext context)
        {
            IConfiguration config = ResolveConfigurationMoniker(context);
            if (config == null)
            {
                return null;
            }
            return base.Resolve(DocManager.Instance.GetContext(config.DerivedDocument));
        }

        public ICollection<TEvaluation> ResolveSurvivors(IEvalContext context)
        {
            IConfiguration config = ResolveConfigurationMoniker(context);
            if (config == null)
            {
                return new List<TEvaluation>();
            }
            return base.ResolveSurvivors(DocManager.Instance.GetContext(config.DerivedDocument));
        }

        /// <summary>
        /// True only when the evaluation lives in the resolved configuration's derived document and
        /// the base moniker also resolves to it.
        /// </summary>
        public bool ResolvesTo(TEvaluation eval)
        {
            IConfiguration config = ResolveConfigurationMoniker(eval.Context);
            return config != null && ReferenceEquals(eval.Context.Document, config.DerivedDocument) &&
                   base.ResolvesTo(eval);
        }

        public bool IsResolvable(IDocument doc, IDefinition def)
        {
            // Returns true for any document and definition.
            return true;
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // Keeps the id, configuration moniker and override array; only the inner external
            // moniker is converted to the new type.
            return new ExternalConfigurationMoniker<TOtherEvaluation>(Id, (ExternalMoniker<TOtherEvaluation>)externalMoniker.ConvertToTypedMoniker<TOtherEvaluation>(), configurationMoniker, overrideParameters);
        }

        protected override Boolean HasInterDocRelationshipCore
        {
            get { return true; } 
        }

        public override InterDocRelationship InterDocRelationship
        {
            get { return externalMoniker.InterDocRelationship; }
        }

        public override String ToString()
        {
            if (Moniker.BriefStringOutput)
            {
                return string.Format("Id {0} {1}", Id, configurationMoniker);
            }
            return string.Format(GetType().Name + ": id {0} {1}", Id, configurationMoniker);
        }

        public override bool Equals(Object obj)
        {
            ExternalConfigurationMoniker<TEvaluation> other = obj as ExternalConfigurationMoniker<TEvaluation>;
            if (other == null)
            {
                return false;
            }
            // The == on interface-typed configuration monikers compares references, and override
            // parameters take no part in either equality or hashing.
            return (configurationMoniker == other.configurationMoniker) && base.Equals(other);
        }

        public override Int32 GetHashCode()
        {
            return (configurationMoniker.GetHashCode() ^ base.GetHashCode());
        }

        public override ExplicitMonikerResolveStatus TryResolveDefinition(IDocument doc, out IDefinition def)
        {
            // Only a configuration-derived document is searched; any other document yields
            // NotFoundError with a null definition.
            var configurationDoc = doc as ConfigurationDerivedDocument;
            if (configurationDoc == null)
            {
                def = null;
                return ExplicitMonikerResolveStatus.NotFoundError;
            }
            return base.TryResolveDefinition(configurationDoc, out def);
        }
    }
}
