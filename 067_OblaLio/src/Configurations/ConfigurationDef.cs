namespace OblaLio.Configurations
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using OblaLio.Collections;
    using OblaLio.Serialization;

    /// <summary>
    /// An IConfigurationDef contains persistable state which 
    /// defines an IConfiguration. An IConfiguration controls 
    /// the state of a document as a whole part and its 
    /// associated IEvaluations, and in each of the IInstances
    /// in an its associated IAssemblyDocument.
    /// </summary>
    [Serializable]
    [Lightweight]
    partial class ConfigurationDef : UsageCountedDefinition, IConfigurationDef, IInterDocRelationshipDefiningDef
    {
        #region Fields
        /// <summary>
        /// The name.
        /// </summary>
        private string name;

        /// <summary>
        /// The document reference.
        /// </summary>
        private ExternalMoniker<IEvaluation> sourceDocumentReference;

        /// <summary>
        /// The parent document.
        /// </summary>
        [NonSerialized]
        private IDocument parentDocument;

        /// <summary>
        /// The external component configurations.
        /// </summary>
        private readonly Dictionary<IMoniker<IInstance>, IMoniker<IConfiguration>> 
            externalComponentConfigurations = 
            new Dictionary<IMoniker<IInstance>, IMoniker<IConfiguration>>();
        #endregion

        /// <summary>
        /// A configuration under the parent definition, of the document the reference points at;
        /// its parent document is the one the parent definition is in.
        /// </summary>
        public ConfigurationDef(IDefinition parent, string name, ExternalMoniker<IEvaluation> sourceDocumentReference)
            : base(parent)
        {
            this.name = name;
            this.sourceDocumentReference = sourceDocumentReference;
            this.parentDocument = parent.Document;
        }

        public ConfigurationDef(ConfigurationDef other)
            : base(other)
        {
            this.name = other.name;
            this.sourceDocumentReference = other.sourceDocumentReference;
            this.parentDocument = other.parentDocument;
            foreach (var pair in other.externalComponentConfigurations)
                this.externalComponentConfigurations.Add(pair.Key, pair.Value);
        }

        #region IConfigurationDef Members

        /// <summary>
        /// The document containing the IConfigurationDef.
        /// </summary>
        public IDocument ParentDocument
        {
            get { return this.parentDocument; }
        }

        /// <summary>
        /// A dictionary of IConfigurations by IInstances that
        /// determine which IInstances in their derived copies
        /// take on which state when this IConfiguration is 
        /// applied.
        /// </summary>
        public IDictionary<IMoniker<IInstance>, IMoniker<IConfiguration>>
            ExternalInstanceConfigurations 
        {
            get
            {
                return DictionaryHelper.AsReadOnly<IMoniker<IInstance>, IMoniker<IConfiguration>>(this.externalComponentConfigurations);
            }
        }

        /// <summary>
        /// Associates an instance with an IConfiguration.
        /// </summary>
        /// <param name="instanceMoniker">The instance moniker.</param>
        /// <param name="configurationMoniker">The configuration moniker.</param>
        public void AddExternalInstanceConfiguration(
            IMoniker<IInstance> instanceMoniker,
            IMoniker<IConfiguration> configurationMoniker)
        {

            // Backup runs before the change so the prior state can be restored.
            this.Backup();

            // Dictionary.Add throws if the instance already has a configuration; the usage
            // increment below then does not happen.
            this.externalComponentConfigurations.Add(instanceMoniker,
                                                     configurationMoniker);

            // Each association adds one usage of the referenced configuration, matching the
            // per-entry loops in IncrementUsages and DecrementUsages.
            Definition.IncrementUsage(this.Document, configurationMoniker);
        }

        /// <summary>
        /// The Name of this IConfiguration.
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set
            {
                // Setting the same name returns early so that no backup is recorded.
                if (this.name == value)
                    return;

                this.Backup();
                this.name = value;
            }
        }

        /// <summary>
        /// The document this IConfiguration is a state
        /// of.
        /// </summary>
        public Document SourceDocument
        {
            get
            {
                // Without a source reference the configuration describes its own document.
                return this.sourceDocumentReference == null ? (Document)this.Document :
                    (Document)this.sourceDocumentReference.Document;
            }
        }
        #endregion

        #region Overridden Definition Methods
        /// <summary>
        /// Clones this definition.
        /// </summary>
        /// <returns>The cloned definition.</returns>
        public override IDefinition Clone()
        {
            return new ConfigurationDef(this);
        }

        /// <summary>
        /// Gets the evaluation associated with this IConfigurationDef.
        /// </summary>
        /// <param name="context">The IEvalContext to create
        /// the IEvaluation that is the subject of this definition
        /// within.</param>
        /// <returns>
        /// The IConfiguration
        /// </returns>
        public new Configuration GetEvaluation(IEvalContext context)
        {
            return (Configuration)base.GetEvaluation(context);
        }

        /// <summary>
        /// Creates an IConfiguration controlled through this
        /// IConfigurationDef within the provided context.
        /// </summary>
        /// <param name="context">The IEvalContext to create
        /// the IEvaluation that is the subject of this definition
        /// within.</param>
        /// <returns>
        /// The created IConfiguration.
        /// </returns>
        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new Configuration(context, this);
        }
        #endregion

        #region ISerializable Members
        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigurationDef"/> class.
        /// </summary>
        /// <param name="proxy">The proxy.</param>
        public ConfigurationDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }
        /// <summary>
        /// Gets the object data.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("name", this.name);
            info.AddValue("documentReference", this.sourceDocumentReference);
            // Keys and values are written as two parallel arrays; SetObjectData pairs them up
            // again by index, relying on the Keys and Values enumeration order.
            info.AddValue("externalComponentConfigurationKeys", CollectionHelper.ToArray<IMoniker<IInstance>>(this.externalComponentConfigurations.Keys));
            info.AddValue("externalComponentConfigurationValues", CollectionHelper.ToArray<IMoniker<IConfiguration>>(this.externalComponentConfigurations.Values));
            // The proxy type is recorded so that loading goes through ConfigurationDef_v1.
            DeserializationProxy.SetType(info, typeof(ConfigurationDef_v1));
        }

        /// <summary>
        /// Sets the object data.
        /// </summary>
        /// <param name="data">The data.</param>
        internal void SetObjectData(ConfigurationDef_v1 data)
        {
            this.name = data.name;
            this.sourceDocumentReference = data.documentReference;
            // The arrays are assumed to be the same length; a shorter values array throws.
            for (int i = 0; i < data.externalComponentConfigurationKeys.Length; i++)
            {
                this.externalComponentConfigurations.Add(data.externalComponentConfigurationKeys[i],
                                                         data.externalComponentConfigurationValues[i]);
            }
            // The parent document is set only when not running standalone, so it stays null in
            // standalone runs.
            if (!RuntimeHelper.IsStandalone)
            {
                this.parentDocument = DocManager.Instance.GetDocument(OblaLio.Document.CurrentDocPackage.Path);
            }
        } 
        #endregion

        #region IUpdatableDefinition Members

        /// <summary>
        /// Updates this definition within its current context.
        /// </summary>
        /// <returns><c>true</c> if the update succeeded; otherwise, <c>false</c>.</returns>
        public override bool Update()
        {
            // The result is only the base update's result.
            if (!base.Update())
                return false;

            return true;
        } 
        #endregion
 
        #region Implementation of IUsageCountUser

        public void IncrementUsages()
        {
            foreach (var kvp in this.externalComponentConfigurations)
            {
                Definition.IncrementUsage(this.Document, kvp.Value);
            }
        }

        public void DecrementUsages()
        {
            foreach (var kvp in this.externalComponentConfigurations)
            {
                Definition.DecrementUsage(this.Document, kvp.Value);
            }
        }
        #endregion

        #region IInterDocRelationshipDefiningDef Members
        public IMoniker<IEvaluation> RelationshipSource
        {
            get { return this.sourceDocumentReference; }
        }

        public string RelationshipType
        {
            get { return DocumentRelationshipType.AssemblyComponent; }
        }
        #endregion
    }
}
