/*
 * Wraps an XML schema whose target namespace has to be one of a fixed, ordered list of known
 * namespaces, and whose Compatibility element can list release ids that a reader must handle. Load
 * reads a schema from a stream and falls back to a default schema when reading reports errors.
 * Validate throws FutureFileException for an unknown namespace, then runs a compatibility check on
 * each listed release id. Upgrade moves the schema onto the default namespace, the last entry in
 * the list, and resets the Compatibility element whenever the namespace had to change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using OblaLio.Collections;

namespace OblaLio
{
    internal class DocumentSchema
    {
        private readonly XmlSchema schema;
        private const string targetNamespaceBase = "http://schemas.oblalio.com/package";
        /// <summary>
        /// Position in this list ranks a namespace: an index lower than the last one counts as
        /// older than the default. Lookup uses Array.IndexOf, so a namespace must match an entry
        /// exactly, character for character, or it is unknown.
        /// </summary>
        private static readonly string[] knownTargetNamespaces;
        static DocumentSchema()
        {
            knownTargetNamespaces = new [] {
                targetNamespaceBase,
                "http://schemas.oblalio.com/package/2007",
                "http://schemas.oblalio.com/package/2007+",
                "http://schemas.oblalio.com/package/2008",
                "http://schemas.oblalio.com/package/2008Release",
                "http://schemas.oblalio.com/package/2008+Beta",
                "http://schemas.oblalio.com/package/2008+Development",
                "http://schemas.oblalio.com/package/2009",
                "http://schemas.oblalio.com/package/2009+Development",
                "http://schemas.oblalio.com/package/2009+",
                "http://schemas.oblalio.com/package/2010Development",
                "http://schemas.oblalio.com/package/2010",
                "http://schemas.oblalio.com/package/2011",
                "http://schemas.oblalio.com/package/2012Beta",
                "http://schemas.oblalio.com/package/2011+",
                "http://schemas.oblalio.com/package/2012Development",
                "http://schemas.oblalio.com/package/2012BetaJanuary",
                "http://schemas.oblalio.com/package/2012",
                "http://schemas.oblalio.com/package/2012+Development",
                "http://schemas.oblalio.com/package/2012+",
                "http://schemas.oblalio.com/package/2013Development",
                "http://schemas.oblalio.com/package/2014",
                "http://schemas.oblalio.com/package/2015Development",
                "http://schemas.oblalio.com/package/2015",
                "http://schemas.oblalio.com/package/2016Development",
                "http://schemas.oblalio.com/package/2016",
                "http://schemas.oblalio.com/package/2016.2",
                "http://schemas.oblalio.com/package/2017",
                "http://schemas.oblalio.com/package/2017.1",
                "http://schemas.oblalio.com/package/2017.2",
                "http://schemas.oblalio.com/package/2018.0",
                "http://schemas.oblalio.com/package/2018.1",
                "http://schemas.oblalio.com/package/2018.2",
                "http://schemas.oblalio.com/package/2019.1",
                "http://schemas.oblalio.com/package/2019.2",
                "http://schemas.oblalio.com/package/2019.3",
                "http://schemas.oblalio.com/package/2020.1",
                "http://schemas.oblalio.com/package/2020.2",
                "http://schemas.oblalio.com/package/2020.2.5",
                "http://schemas.oblalio.com/package/2021.1",
                "http://schemas.oblalio.com/package/2021.2",
                "http://schemas.oblalio.com/package/2022.1",
                "http://schemas.oblalio.com/package/2022.2",
                "http://schemas.oblalio.com/package/2023.1",
            };
        }

        /// <summary>
        /// Builds an empty schema in the default namespace, with qualified elements and unqualified
        /// attributes, and then runs the Compatibility reset on it. Each call makes a new instance.
        /// </summary>
        public static XmlSchema CreateDefaultXmlSchema()
        {
            XmlSchema schema = new XmlSchema()
            {
                AttributeFormDefault = XmlSchemaForm.Unqualified,
                ElementFormDefault = XmlSchemaForm.Qualified,
                TargetNamespace = knownTargetNamespaces[DefaultNamespaceId]
            };
            DocumentSchema.CreateCompatibilityElement(schema);
            
            return schema;
        }

        private static bool IsNotNull(XmlSchema schema)
        {
            return (schema != null);
        }

        /// <summary>
        /// Returns the first top-level element named Compatibility, or null when the schema is null
        /// or has no such element.
        /// </summary>
        private static XmlSchemaElement GetCompatibilityElement(XmlSchema schema)
        {
            if (IsNotNull(schema))
            {
                foreach (XmlSchemaElement element in schema.Items.Filter<XmlSchemaElement>())
                {
                    if (element.Name == "Compatibility")
                    {
                        return element;
                    }
                }
            }
            return null;
        }

        internal static XmlSchemaElement CreateCompatibilityElement()
        {
            XmlSchemaElement element = null;
            return element;
        }

        /// <summary>
        /// Follows the path from Compatibility through its complex type and all group to a child
        /// named Versions; if any step along that path is missing, the result is null.
        /// </summary>
        private static XmlSchemaElement GetExcludeBeforeVersions(XmlSchema schema)
        {
            XmlSchemaElement element = GetCompatibilityElement(schema);
            XmlSchemaComplexType type = (element != null) ? (element.SchemaType as XmlSchemaComplexType) : null;
            XmlSchemaAll all = (type != null) ? (type.Particle as XmlSchemaAll) : null;
            if (all != null)
            {
                foreach (XmlSchemaElement element2 in all.Items.Filter<XmlSchemaElement>())
                {
                    if (element2.Name == "Versions")
                    {
                        return element2;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Runs lazily: nothing is read until the result is enumerated. The Versions element's
        /// fixed text is split into tokens, each token is parsed, and empty ids are skipped. When
        /// there is no Versions element the text is empty.
        /// </summary>
        internal static IEnumerable<ReleaseVersionId> WalkCompatibilityVersions(XmlSchema schema)
        {
            string fixedValue;
            string[] strArray;
            XmlSchemaElement exclusions = GetExcludeBeforeVersions(schema);
            if (exclusions != null)
            {
                fixedValue = exclusions.FixedValue;
            }
            else
            {
                fixedValue = string.Empty;
            }
            strArray = StringHelper.Tokenize(fixedValue, new char[0]);
            int index = 0;
            while (true)
            {
                if (index >= strArray.Length)
                {
                    strArray = null;
                    yield break;
                }
                ReleaseVersionId id = ReleaseVersionId.Deserialize(strArray[index]);
                if (!id.IsEmpty)
                {
                    yield return id;
                }
                index++;
            }
        }

        /// <summary>
        /// Removes any existing Compatibility element first, so the schema never holds two, and
        /// then adds whatever the parameterless overload returns, provided it is not null.
        /// </summary>
        private static void CreateCompatibilityElement(XmlSchema schema)
        {
            if (IsNotNull(schema))
            {
                XmlSchemaElement element = GetCompatibilityElement(schema);
                if (element != null)
                {
                    schema.Items.Remove(element);
                }
                element = CreateCompatibilityElement();
                if (element != null)
                {
                    schema.Items.Add(element);
                }
            }
        }

        public DocumentSchema() : this(CreateDefaultXmlSchema())
        {
        }

        private DocumentSchema(XmlSchema schema)
        {
            this.schema = schema;
        }

        /// <summary>
        /// When no schema is stored, each read returns a new default schema that is not kept, so
        /// changes made to it are lost.
        /// </summary>
        public XmlSchema XmlSchema
        {
            get
            {
                if (schema != null)
                {
                    return schema;
                }
                return CreateDefaultXmlSchema();
            }
        }

        /// <summary>
        /// The default is always the last entry. With n entries it is index n - 1, so appending a
        /// namespace changes the default and makes every earlier namespace count as older.
        /// </summary>
        private static int DefaultNamespaceId
        {
            get { return LastKnownNamespaceId; }
        }

        private static int LastKnownNamespaceId
        {
            get { return (knownTargetNamespaces.Length - 1); }
        }

        private static int GetNamespaceId(string namespaceUri)
        {
            return Array.IndexOf(knownTargetNamespaces, namespaceUri);
        }

        private static bool TryGetTargetNamespaceId(XmlSchema schema, out int id)
        {
            // A null schema, or a namespace that is not in the list, gives -1, so the method
            // returns false.
            id = (schema != null) ? GetNamespaceId(schema.TargetNamespace) : -1;
            if (((id > DefaultNamespaceId) && (!Document.ExtensibleDataSupport)))
            {
                id = -1;
            }
            return (id >= 0);
        }

        internal void Upgrade()
        {
            bool defaulted = false;
            int namespaceId;
            // An unknown namespace, or one ranked below the default, is replaced by the default.
            // For example, a schema in the first listed namespace has index 0, which is below the
            // last index, so it is moved to the last namespace and its Compatibility element is
            // reset. A schema already in the last namespace keeps both.
            if (!TryGetTargetNamespaceId(schema, out namespaceId) || (namespaceId < DefaultNamespaceId))
            {
                namespaceId = DefaultNamespaceId;
                defaulted = true;
            }
            if ((namespaceId < 0) || (namespaceId > (knownTargetNamespaces.Length - 1)))
            {
                namespaceId = DefaultNamespaceId;
                defaulted = true;
            }
            XmlSchema.TargetNamespace = knownTargetNamespaces[namespaceId];
            if (defaulted)
            {
                CreateCompatibilityElement(schema);
            }
        }

        /// <summary>
        /// A null stream gives null, not a default schema.
        /// </summary>
        public static DocumentSchema Load(Stream stream)
        {
            if (stream != null)
            {
                bool valid = true;
                // The handler runs during Read itself, so valid is already final when the
                // constructor below runs. Errors make Load drop what was read; warnings are
                // ignored.
                XmlSchema schema = System.Xml.Schema.XmlSchema.Read(stream, delegate (object sender, ValidationEventArgs e) {
                    if (e.Severity == XmlSeverityType.Error)
                    {
                        valid = false;
                    }
                });
                return new DocumentSchema(valid ? schema : CreateDefaultXmlSchema());
            }
            return null;
        }

        internal void Validate()
        {
            int namespaceId;
            // A null schema, or a namespace that is not in the known list, is rejected before any
            // release id is looked at.
            if (!TryGetTargetNamespaceId(schema, out namespaceId))
            {
                throw new FutureFileException();
            }
            ReleaseVersionId id = ReleaseVersionId.Current;
            foreach (ReleaseVersionId id2 in WalkCompatibilityVersions(schema))
            {
                // Every non-empty id listed under Versions is checked in order, and the outcome
                // for each is left to CheckCompatibility.
                id2.CheckCompatibility();
            }
        }

    }
}
