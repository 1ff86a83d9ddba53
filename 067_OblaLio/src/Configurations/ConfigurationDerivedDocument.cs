/*
 * Provides one cached derived document per configuration and override set, built on the
 * configuration's source document and evaluated by applying that configuration. DemandDocument is
 * the entry point. It builds a DocumentKey and returns the cached instance when an equal key
 * exists. Otherwise it creates the document, relates it to its source for undo, and stores it in a
 * static weak cache. The static constructor hooks document completion, so each live derived
 * document over a completed source is checked and updated under a write lock. Dispose drops the
 * instance from the cache.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio.Configurations
{
    public partial class ConfigurationDerivedDocument: DerivedDocument
    {
        #region DocumentKey

        private partial class DocumentKey
        {
            private readonly IConfiguration configuration;
            /// <summary>
            /// Held as an item-equatable list so that keys compare by the pairs they contain rather
            /// than by list identity.
            /// </summary>
            private readonly EquatableByItemList<KeyValuePair<IMoniker<IParameter>, Object>> overrideParameters;

            public DocumentKey(IConfiguration configuration, IList<KeyValuePair<IMoniker<IParameter>, Object>> overrideParameters)
            {
                this.configuration = configuration;
                this.overrideParameters = new EquatableByItemList<KeyValuePair<IMoniker<IParameter>, Object>>(overrideParameters);
            }

            public IConfiguration Configuration
            {
                get { return configuration; }
            }

            public IList<KeyValuePair<IMoniker<IParameter>, Object>> OverrideParameters
            {
                get { return overrideParameters; }
            }

            /// <summary>
            /// Keys match when their configurations have equal monikers and their override lists
            /// are equal, so two distinct configuration objects with the same moniker share one
            /// cached document.
            /// </summary>
            public bool Equals(DocumentKey other)
            {
                if (other == null)
                {
                    return false;
                }
                if (ReferenceEquals(this, other))
                {
                    return true;
                }
                return Equals(other.configuration.Moniker, configuration.Moniker) && Equals(other.overrideParameters, overrideParameters);
            }

            public override bool Equals(Object obj)
            {
                if (obj == null)
                {
                    return false;
                }
                if (ReferenceEquals(this, obj))
                {
                    return true;
                }
                // Exact type check, so an instance of a derived type never equals a key.
                if (obj.GetType() != typeof(DocumentKey))
                {
                    return false;
                }
                return Equals((DocumentKey)obj);
            }

            public override int GetHashCode()
            {
                unchecked
                {
                    // A missing configuration or moniker contributes 0. For example, moniker hash
                    // 5 and list hash 3 give 5 * 397 ^ 3 = 1985 ^ 3 = 1986, and unchecked lets the
                    // multiplication wrap instead of throwing.
                    return ((configuration != null && configuration.Moniker != null ? configuration.Moniker.GetHashCode() : 0) * 397) ^ ((overrideParameters != null ? overrideParameters.GetHashCode() : 0));
                }
            }
        }

        #endregion

        /// <summary>
        /// Weakly holds the documents handed out by DemandDocument; the static passes below read
        /// LiveValues as the documents still alive.
        /// </summary>
        static WeakDictionary<DocumentKey, ConfigurationDerivedDocument> documentCache;
        readonly IConfiguration configuration;
        readonly IList<KeyValuePair<IMoniker<IParameter>, Object>> overrideParameters;
        
        static ConfigurationDerivedDocument()
        {
            documentCache = new WeakDictionary<DocumentKey, ConfigurationDerivedDocument>();
            Document.DocumentCompleted += CompletedHandler;
        }

        /// <summary>
        /// Private, so instances come only from DemandDocument or Clone; each is marked complete as
        /// soon as it is built.
        /// </summary>
        private ConfigurationDerivedDocument(DocumentKey key)
            : base(key.Configuration.SourceDocument)
        {
            configuration = key.Configuration;
            overrideParameters = key.OverrideParameters;
            IsThisDocumentComplete = true;
        }

        /// <summary>
        /// The configuration used to create this document.
        /// </summary>
        public IConfiguration SourceConfiguration
        {
            get { return configuration; }
        }

        /// <summary>
        /// Null once the configuration is deleted; otherwise the derivation follows the
        /// configuration's own update state.
        /// </summary>
        public override IUpdateState DerivationUpdateState
        {
            get
            {
                if (((IDeleteStateProvider)this.configuration).IsDeleted)
                    return null;
                return ((IEvaluation)this.configuration).UpdateState; 
            }
        }

        /// <summary>
        /// Source document differences from the configuration. Key is parameter moniker, value is new parameter value.
        /// </summary>
        public IList<KeyValuePair<IMoniker<IParameter>, Object>> OverrideParameters
        {
            get { return overrideParameters; }
        }

        protected override void Action(IEvalContext context)
        {
            if (((IDeleteStateProvider)this.configuration).IsDeleted)
                return;

            configuration.Apply();
        }

        /// <summary>
        /// A deleted configuration counts as removing this document even when the base reports it
        /// present.
        /// </summary>
        public override bool IsRemoved
        {
            get { return base.IsRemoved || ((IDeleteStateProvider)this.configuration).IsDeleted; }
        }

        public override string GetName(string baseName)
        {
            // For example, base name "Part" and configuration name "Large" give "Part/Large".
            return baseName + "/" + configuration.Name;
        }

        public override IDocument Clone()
        {
            // Goes through the constructor only, so the clone is not put in the cache and later
            // DemandDocument calls never return it.
            return new ConfigurationDerivedDocument(new DocumentKey(configuration, overrideParameters));
        }

        public static ConfigurationDerivedDocument DemandDocument(IConfiguration configuration, KeyValuePair<IMoniker<IParameter>, object>[] overrideParameters)
        {
            // Null is turned into an empty array, so null and no overrides map to the same cache
            // key.
            if (overrideParameters == null)
            {
                overrideParameters = new KeyValuePair<IMoniker<IParameter>, object>[0];
            }
            var docKey = new DocumentKey(configuration, overrideParameters);
            ConfigurationDerivedDocument doc;
            if (!documentCache.TryGetValue(docKey, out doc))
            {
                doc = new ConfigurationDerivedDocument(docKey);
                // The undo relation is recorded once, when the document is first created, with its
                // runtime key as the undo target.
                using (new UndoManager.TargetGuard((int)doc.RuntimeKey))
                {
                    UndoManagerBase.Instance.Related(doc.SourceDocument, doc, false);
                }
                documentCache[docKey] = doc;
            }
            return doc;
        }

        /// <summary>
        /// Each pass snapshots the live documents, so the cache may change during updates; passes
        /// repeat until at least as many distinct documents have been seen as are alive, which
        /// reaches documents created meanwhile. Only documents whose source is the completed one
        /// are checked and updated.
        /// </summary>
        static void CompletedHandler(Object sender, SubjectEventArgs<IDocument> e)
        {
            HashSet<ConfigurationDerivedDocument> ccUpdate = new HashSet<ConfigurationDerivedDocument>();
            while (ccUpdate.Count < documentCache.LiveValues.Count)
            {
                foreach (var configDoc in new List<ConfigurationDerivedDocument>(documentCache.LiveValues))
                {
                    ccUpdate.Add(configDoc);
                    if (ReferenceEquals(configDoc.SourceDocument, e.Subject))
                    {
                        using (new Document.TraversalLock(LockType.Write))
                        {
                            configDoc.CheckUpdate();
                            configDoc.Context.Update(false);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Method to request that all cache documents update themselves.
        /// </summary>
        public static void UpdateAllDocuments()
        {
            // Uses the same repeat-until-covered passes, checking every live document whatever its
            // source; a document seen in one pass is checked again in the next.
            HashSet<ConfigurationDerivedDocument> ccUpdate = new HashSet<ConfigurationDerivedDocument>();
            while (ccUpdate.Count < documentCache.LiveValues.Count)
            {
                foreach (var configDoc in new List<ConfigurationDerivedDocument>(documentCache.LiveValues))
                {
                    configDoc.CheckUpdate();
                    ccUpdate.Add(configDoc);
                }
            }
        }

        /// <summary>
        /// Update all the evaluation contexts for the cached documents.
        /// </summary>
        /// <param name="updateWorld">
        /// Passed on to the update of each evaluation context.
        /// </param>
        public static void UpdateAllEvalContexts(bool updateWorld)
        {
            // Uses the same passes, updating each live document's evaluation context with the
            // given flag.
            HashSet<ConfigurationDerivedDocument> ccUpdate = new HashSet<ConfigurationDerivedDocument>();
            while (ccUpdate.Count < documentCache.LiveValues.Count)
            {
                foreach (var configDoc in new List<ConfigurationDerivedDocument>(documentCache.LiveValues))
                {
                    configDoc.Context.Update(updateWorld);
                    ccUpdate.Add(configDoc);
                }
            }
        }

        /// <summary>
        /// The instance keeps no reference to its key, so the entry is found by runtime key; when
        /// none matches, nothing is removed.
        /// </summary>
        public override void Dispose()
        {
            DocumentKey key = null;
            foreach (var item in documentCache)
            {
                if (item.Value.RuntimeKey == this.RuntimeKey)
                {
                    key = item.Key;
                    break;
                }
            }
            if (key != null)
            {
                documentCache.Remove(key);
            }
        }
    }
}
