namespace OblaLio.Configurations
{
    using System.Collections;
    using System.Collections.Generic;
    using OblaLio.Collections;

    /// <summary>
    /// Describes a configuration. A configuration is an alternate state of a document.
    /// </summary>
    public class Configuration : Evaluation, IConfiguration
    {
        /// <summary>
        /// Creates a configuration and creates a derived document which will be modified when the configuration is applied.
        /// </summary>
        /// <param name="configurationSection">The IConfigurationSection that will contain the configuration.</param>
        /// <param name="name">The name.</param>
        /// <param name="sourceDocumentReference">The source document
        /// reference.</param>
        /// <returns>
        /// The newly created IConfiguration.
        /// </returns>
        public static IConfiguration Create(IConfigurationSection configurationSection, string name, ExternalMoniker<IEvaluation> sourceDocumentReference)
        {
            // The definition is created under the section's definition, and its evaluation is then
            // fetched in the section's context.
            ConfigurationDef configurationDef = new ConfigurationDef(configurationSection.Definition, name, sourceDocumentReference);
            return configurationDef.GetEvaluation(configurationSection.Context);
        }
        
        #region Fields
        /// <summary>
        /// The resolved monikers.
        /// </summary>
        private readonly Dictionary<IMoniker<IConfiguration>, IConfiguration> resolvedMonikers = new Dictionary<IMoniker<IConfiguration>, IConfiguration>();

        /// <summary>
        /// The derived document.
        /// </summary>
        private ConfigurationDerivedDocument derivedDocument;

        #endregion
        /// <summary>
        /// Initializes a new instance of the <see cref="Configuration"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="def">The def.</param>
        public Configuration(IEvalContext context, IDefinition def) : base(context, def)
        {
        }

        /// <summary>
        /// Records the update state.
        /// </summary>
        /// <param name="state">The state.</param>
        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            // Each operation's update state is added after the base state.
            foreach (IOperationWrapper op in this.Operations)
            {
                state.AddState(op.UpdateState);
            }
        }

        /// <summary>
        /// Creates a configuration occurrence. Currently, an error and not supported.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <returns>
        /// The created configuration occurrence.
        /// </returns>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Configurations have no occurrences; callers get null.
            return null;
        }

        /// <summary>
        /// Gets the IConfigurationSection containing this IConfiguration
        /// </summary>
        public IConfigurationSection Parent
        {
            get { return (IConfigurationSection)(base.Parent); }
            set { base.Parent = value; }
        }

        /// <summary>
        /// Gets the Definition (persistable state-carrying object)
        /// for this IConfiguration.
        /// </summary>
        public new IConfigurationDef Definition
        {
            get { return (IConfigurationDef)(base.Definition); }
        }

        /// <summary>
        /// Applies all state contained in this IConfiguration.
        /// </summary>
        public void Apply()
        {
            // Reading DerivedDocument first creates the derived document on demand if it does not
            // exist yet.
            ConfigurationDerivedDocument configDoc = this.DerivedDocument;
            // Every cached key starts as unused; keys still referenced are taken out below, and
            // what is left is evicted afterwards.
            HashSet<IMoniker<IConfiguration>> unusedKeys =
                new HashSet<IMoniker<IConfiguration>>(
                    this.resolvedMonikers.Keys);
            foreach (var kvp in this.Definition.ExternalInstanceConfigurations)
            {
                IInstance instance = kvp.Key.Resolve(configDoc.Context);
                IConfiguration instanceConfig;
                // Resolved configurations are cached per moniker, so repeated applies do not
                // resolve the same moniker again.
                if (!this.resolvedMonikers.TryGetValue(kvp.Value,
                                                      out instanceConfig))
                {
                    // The configuration moniker resolves in this context, while the instance
                    // resolves in the derived document's context.
                    instanceConfig = kvp.Value.Resolve(this.Context);
                    this.resolvedMonikers[kvp.Value] = instanceConfig;
                }

                unusedKeys.Remove(kvp.Value);

                ConfigurationDerivedDocument instConfigDoc = instanceConfig.DerivedDocument;
                // Each instance is repointed at its source resolved in the derived document of its
                // chosen configuration.
                instance.Source =
                    instance.Source.Moniker.Resolve(instConfigDoc.Context);
            }

            // Evicting cached entries no longer in the definition stops removed associations from
            // keeping their configurations alive.
            foreach (IMoniker<IConfiguration> unusedKey in unusedKeys)
            {
                this.resolvedMonikers.Remove(unusedKey);
            }

            // Operations run only after every instance has been repointed.
            foreach (IOperationWrapper operation in this.GetChildren<IOperationWrapper>())
            {
                operation.Apply();
            }
        }


        /// <summary>
        /// The document containing the IConfiguration.
        /// </summary>
        public IDocument ParentDocument
        {
            get { return this.Definition.ParentDocument; }
        }

        /// <summary>
        /// The Name of this IConfiguration.
        /// </summary>
        public string Name
        {
            get { return this.Definition.Name;}
            set { this.Definition.Name = value; }
        }
        

        /// <summary>
        /// The document that this IConfiguration is a state
        /// of.
        /// </summary>
        public Document SourceDocument
        {
            get { return this.Definition.SourceDocument; }
        }

        /// <summary>
        /// Gets the document of the current state of the IConfiguration.
        /// </summary>
        /// <value>The derived document.</value>
        public ConfigurationDerivedDocument DerivedDocument
        {
            get
            {
                // Changes to the config doc could cause the doc to be unloaded
                //  (and changes to be lost).  Other code is written to assume the
                //  config doc will not go out of memory, so it is held here.
                return this.derivedDocument ?? (this.derivedDocument = ConfigurationDerivedDocument.DemandDocument(this, null));
            }
        }
        
        /// <summary>
        /// A dictionary of IConfigurations by IInstances that
        /// determine which IInstances derived copies take on
        /// which state when this IConfiguration is applied.
        /// </summary>
        public IDictionary<IInstance, IConfiguration> ExternalInstanceConfigurations
        {
            get 
            {
                // A fresh wrapper is built on each get; it resolves monikers against this context
                // while reads and writes go to the definition's dictionary.
                return new OutputDictionary(
                    this.Definition.ExternalInstanceConfigurations,
                    this.Context);
            }
        }

        /// <summary>
        /// Associates an instance with an IConfiguration.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <param name="configuration">The configuration.</param>
        public void AddExternalInstanceConfiguration(IInstance instance,
                                                     IConfiguration configuration)
        {
            this.Definition.AddExternalInstanceConfiguration(
                instance.Moniker, configuration.Moniker);
        }

        /// <summary>
        /// IOperationWrappers in this IConfiguration.
        /// </summary>
        public ICollection<IOperationWrapper> Operations
        {
            get { return this.GetChildren<IOperationWrapper>(); }
        }

        /// <summary>
        /// Gets a moniker to this configuration that can be
        /// safely passed between contexts.
        /// </summary>
        /// <value>The moniker.</value>
        public IMoniker<IConfiguration> Moniker
        {
            get { return this.GetMoniker<IConfiguration>(this.Context); }
        }

        /// <summary>
        /// Captures a representation of this object within the bounds of the 
        /// given context that can be persisted in well-defined ways and later 
        /// deserialized within contexts other than where it was created.
        /// </summary>
        /// <param name="context">The valid context for the resulting
        /// moniker.</param>
        /// <returns>The moniker.</returns>
        public IMoniker<IConfiguration> GetTargetMoniker(IEvalContext context)
        {
            // The moniker is taken in the requested context.
            return this.GetMoniker<IConfiguration>(context);
        }

        /// <summary>
        /// Groups sequence by Configuration.
        /// </summary>
        /// <typeparam name="TEvaluation">The type of sequence to be organized by Configuration.</typeparam>
        /// <param name="objects">The sequence of objects to organize.</param>
        /// <param name="noConfiguration">
        /// All objects that belong to default configuration.
        /// </param>
        /// <returns>
        /// A dictionary of IConfigurations and the IEvaluations they 
        /// control. The sequence returned from the method will contain
        /// no IConfigurations or default (parent based) configurations.
        /// </returns>
        public static Dictionary<IConfiguration, List<TEvaluation>>
            GroupByConfiguration<TEvaluation>(
            IEnumerable<TEvaluation> objects, 
            out ICollection<TEvaluation> noConfiguration)
            where TEvaluation : class, IEvaluation
        {
            Dictionary<IConfiguration, List<TEvaluation>> viewOrganizer =
                new Dictionary<IConfiguration, List<TEvaluation>>();
            noConfiguration = new List<TEvaluation>();

        
            foreach (TEvaluation item in objects)
            {
                TEvaluation target = item;
                IOccurrence<TEvaluation> occurrence = target as IOccurrence<TEvaluation>;
                // The walk climbs occurrences while the original's context still has a source
                // configuration, reaching the outermost configured original.
                while (occurrence != null && occurrence.Original.Context.SourceConfiguration != null)
                {
                    target = occurrence.Original;
                    occurrence = target as IOccurrence<TEvaluation>;
                }

                IConfiguration configuration = target.Context.SourceConfiguration;
                if (configuration != null)
                {
                    // The configuration is resolved again in its parent document's context, so
                    // items reached through different contexts group under one key.
                    configuration = configuration.Moniker.Resolve(DocManager.Instance.GetContext(configuration.ParentDocument));
                    List<TEvaluation> configurationList;
                    if (!viewOrganizer.TryGetValue(configuration, out configurationList))
                    {
                        configurationList = new List<TEvaluation>();
                        viewOrganizer[configuration] = configurationList;
                    }
                    // The original item is stored in the group, not the target found by the walk.
                    configurationList.Add(item);
                }
                else
                {
                    noConfiguration.Add(item);
                }
            }

            return viewOrganizer;
        }

        /// <summary>
        /// Sets the configuration.
        /// </summary>
        /// <param name="targetInstance">The target instance.</param>
        /// <param name="configurationMoniker">The configuration moniker.</param>
        public static void SetConfiguration(IInstance targetInstance,
            IMoniker<IConfiguration> configurationMoniker)
        {
        }

        #region OutputDictionary Class
        /// <summary>
        /// An Ouput dictionary of input configuration monikers and
        /// instances mapped to configurations and instances.
        /// </summary>
        private class OutputDictionary : OutputDictionary<
            IMoniker<IInstance>, IMoniker<IConfiguration>,
            IInstance, IConfiguration>
        {
            /// <summary>
            /// The context.
            /// </summary>
            private readonly IEvalContext context;
            #region Constructor
            /// <summary>
            /// Initializes a new instance of the <see cref="OutputDictionary"/> class.
            /// </summary>
            /// <param name="dictionary">An IDictionary to handle
            /// resolution while preserving editing capabilities.</param>
            /// <param name="context">The context to resolve within.</param>
            public OutputDictionary(
                IDictionary<IMoniker<IInstance>, IMoniker<IConfiguration>> 
                dictionary, IEvalContext context) :
                base(dictionary)
            {
                this.context = context;
            }
            #endregion
            #region Abstract Method Implementations
            /// <summary>
            /// Gets an input output value pair from an input key value
            /// pair.
            /// </summary>
            /// <param name="inputKey">The input key.</param>
            /// <returns>
            /// The output key.
            /// </returns>
            protected override IInstance GetOutputKey(
                IMoniker<IInstance> inputKey)
            {
                // Keys and values are both resolved in the context given to the constructor.
                return inputKey.Resolve(this.context);
            }

            /// <summary>
            /// Gets the input key from an output key.
            /// </summary>
            /// <param name="outputKey">The output key.</param>
            /// <returns>The input key.</returns>
            protected override IMoniker<IInstance> GetInputKey(
                IInstance outputKey)
            {
                return outputKey.Moniker;
            }

            /// <summary>
            /// Gets the output value from an input value.
            /// </summary>
            /// <param name="inputValue">The input value.</param>
            /// <returns>The output value.</returns>
            protected override IConfiguration GetOutputValue(
                IMoniker<IConfiguration> inputValue)
            {
                return inputValue.Resolve(this.context);
            }

            /// <summary>
            /// Gets the input value from an output value.
            /// </summary>
            /// <param name="outputValue">The output value.</param>
            /// <returns>The input value.</returns>
            protected override IMoniker<IConfiguration> GetInputValue(
                IConfiguration outputValue)
            {
                return outputValue.Moniker;
            }
            #endregion
        } 
            #endregion
    }
}
