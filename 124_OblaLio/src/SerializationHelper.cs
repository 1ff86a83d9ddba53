/*
 * Saves and restores the raw form templates of nominal body definitions through a custom XML
 * serializer document. A RawFormTemplateTearoff pairs each definition's PersistentId with its
 * template; after loading, Restore maps the ids back to definitions in a document and applies each
 * template. While XmlTemplateTearoffDocument.Load runs, the document and the body import delegate
 * are kept in a thread-static field and an instance field. That lets solid body elements met
 * during parsing import their geometry through the delegate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.Xml;

namespace OblaLio
{       
    #region Xml Serialization

    [Serializable]
    public struct RawFormTemplateTearoff
    {
        private List<RawFormTemplateTearoffEntry> entries;

        /// <summary>
        /// Snapshots the given definitions. Each def.RawFormTemplate is cast to RawFormTemplate, so
        /// a template of any other type throws here.
        /// </summary>
        public static RawFormTemplateTearoff Create(IDocument doc, ICollection<INominalBodyDef> bodies)
        {
            RawFormTemplateTearoff result = new RawFormTemplateTearoff();
            result.SetBodies(doc, bodies);
            return result;
        }

        private void SetBodies(IDocument doc, ICollection<INominalBodyDef> bodies)
        {
            entries = new List<RawFormTemplateTearoffEntry>(CollectionHelper.ConvertAll(bodies, (INominalBodyDef def) => new RawFormTemplateTearoffEntry(def.PersistentId, (RawFormTemplate)def.RawFormTemplate)));
        }

        internal void Restore(IDocument doc)
        {
            // A default-constructed tearoff has no entries and restores nothing.
            if (entries == null)
                return;
            foreach (var entry in entries)
            {
                var bodyId = doc.GetObjectId(entry.PersistentId);
                var template = entry.RawFormTemplate;
                INominalBodyDef body = (INominalBodyDef)doc.GetDefinition(bodyId);
                // Entries whose definition isn't found in doc, or whose template is null, are
                // skipped.
                if (body != null && template != null)
                {
                    template.RestoreBody(body);
                }
            }
        }
    }
    
    [Serializable]
    public struct RawFormTemplateTearoffEntry
    {
        [System.Xml.Serialization.XmlAttribute("refId")]
        private readonly PersistentId id;
        private readonly RawFormTemplate template;

        public RawFormTemplateTearoffEntry(PersistentId id, RawFormTemplate template)
        {
            this.id = id;
            this.template = template;
        }

        public PersistentId PersistentId => id;

        public RawFormTemplate RawFormTemplate => template;
    }

    internal class XmlTemplateTearoffDocument : XmlSerializerDocument
    {
        /// <summary>
        /// Thread-static, so an element on one thread only sees a load running on that same thread.
        /// Load sets it and clears it.
        /// </summary>
        [ThreadStatic]
        static XmlSerializerDocument LoadingDocument;
        internal ImportModelerBody BodyImport;

        public static XmlTemplateTearoffDocument Create(IDocument doc, ICollection<INominalBodyDef> bodies)
        {
            return new XmlTemplateTearoffDocument() { RealDocument = RawFormTemplateTearoff.Create(doc, bodies) };
        }

        /// <summary>
        /// Supplies element types for the tearoff's own types and for MemoryStream, and routes
        /// ISolidBody types to XmlSolidBodyElement. Every other type goes to the base
        /// implementation.
        /// </summary>
        public override XmlSerializerElement CreateElement(Type type)
        {
            if (TypeHelper.IsType<System.IO.MemoryStream>(type))
            {
                return CreateElement<System.IO.MemoryStream>();
            }
            else if (TypeHelper.IsType<ISolidBody>(type))
            {
                return new XmlSolidBodyElement(type, this);
            }
            else if (TypeHelper.IsType<RawFormTemplate>(type))
            {
                return CreateElement<RawFormTemplate>();
            }
            else if (TypeHelper.IsType<RawFormTemplateTearoffEntry>(type))
            {
                return CreateElement<RawFormTemplateTearoffEntry>();
            }
            else if (TypeHelper.IsType<RawFormTemplateTearoff>(type))
            {
                return CreateElement<RawFormTemplateTearoff>();
            }
            return base.CreateElement(type);
        }
        public static XmlSerializerElement GetLoadingElement<T>()
        {
            return LoadingDocument == null ? null : LoadingDocument.GetLoadingElement<XmlSerializerElement<T>>();
        }

        public void Load(System.IO.Stream stream, IDocument doc, ImportModelerBody import)
        {
            // Set before parsing so that elements can reach this document and its import delegate.
            // Both are cleared in finally, even if parsing or restoring throws.
            LoadingDocument = this;
            BodyImport = import;
            try
            {
                base.Load(stream);
                ((RawFormTemplateTearoff)base.DocumentElement.RealObject).Restore(doc);
            }
            finally
            {
                BodyImport = null;
                LoadingDocument = null;
            }
        }
    }

    internal class XmlSolidBodyElement : XmlSerializerElement<ISolidBody>
    {
        internal XmlSolidBodyElement(Type type, XmlSerializerDocument doc) : base(type, doc) { }

        System.Nullable<ModelerImplementation> ModelerType => EnumHelper<ModelerImplementation>.Deserialize(Type.Assembly.GetName().Name, true);
        /// <summary>
        /// When an import delegate is set, the default modeler is ACIS or the element has an
        /// acisVersion attribute, a MemoryStream child exists, and the modeler parses from the
        /// assembly name of the element's type, the body is imported from that stream. The result
        /// is stored as RealObject and true is returned. Otherwise the base value is used.
        /// </summary>
        public override bool SkipLoading
        {
            get
            {
                ImportModelerBody import = this.GetOwnerDocument<XmlTemplateTearoffDocument>().BodyImport;
                if (import != null)
                {
                    string acisVersion = this.GetAttribute("acisVersion");
                    if (DefaultModeler.IsAcis || !string.IsNullOrEmpty(acisVersion))
                    {
                        var memoryStreamElement = this.GetSingleChild<XmlSerializerElement<System.IO.MemoryStream>>();
                        if (memoryStreamElement != null)
                        {
                            var modeler = ModelerType;
                            if (modeler != null)
                            {
                                this.RealObject = import(null, modeler.Value, acisVersion, memoryStreamElement.RealObject, false);
                                return true;
                            }
                        }
                    }
                }
                return base.SkipLoading;
            }
        }
    }

    #endregion
}
