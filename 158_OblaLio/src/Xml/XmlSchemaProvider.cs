/*
 * Builds and maintains an XML Schema set that describes the program's serializable types.
 * XmlSerializableSchemaSet wraps an XmlSchemaSet, finds schemas by namespace or by a contained
 * type, creates one schema per namespace on demand, and can rebuild the set by writing it to a
 * temporary directory of .xsd files and reading it back compiled. XmlSerializableWorld, reached
 * through Instance, scans the namespace assemblies for serializable types when constructed and
 * tracks document-to-element type pairs and wildcard types. Whenever its SchemaSet is read while
 * empty, it generates the set and then reloads it. XmlSchemaHelper holds static helpers for
 * building elements and wildcards, for saving, loading and compiling with a per-thread error flag,
 * and for checking saved schemas against the current set.
 */
#nullable enable
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Collections.Generic;

using OblaLio.Collections;
using OblaLio.Xml.Schema;
using OblaLio.Xml.Serialization;

namespace OblaLio.Xml
{
    /// <summary>
    /// Schemas are keyed by target namespace: GetOrCreateSchema reuses the first schema found for a
    /// namespace and adds a new one only when none exists, so schemas made here never share a
    /// namespace.
    /// </summary>
    internal class XmlSerializableSchemaSet
    {
        /// <summary>
        /// The SchemaSet contains all the schema associated with XML Element data types,
        /// which are those that can appear as top-level containers (document types), like DocumentDef
        /// or nested within these (there is only one type at present, StyleComponentDef)
        /// See XmlSerializationTypes.XmlSerializableElements
        /// </summary>
        XmlSchemaSet? schemaSet;

        /// <summary>
        /// Starts from an empty set, so IsEmpty stays true until a schema is added.
        /// </summary>
        public XmlSerializableSchemaSet() : this(new XmlSchemaSet())
        {
        }

        public XmlSerializableSchemaSet(XmlSchemaSet schemaSet)
        {
            this.schemaSet = schemaSet;
        }

        public XmlSchemaSet? SchemaSet { get { return schemaSet; } }
        /// <summary>
        /// A null set counts as empty because ReloadSchemaSet stores whatever LoadSchemaSet
        /// returns, and that may be null.
        /// </summary>
        public bool IsEmpty { get { return schemaSet == null || schemaSet.Count == 0; } }

        /// <summary>
        /// The loop returns on its first item, so this yields the first schema registered for the
        /// namespace, or null when there is none.
        /// </summary>
        XmlSchema? FindSchema(string ns)
        {
            foreach (XmlSchema s in schemaSet!.Schemas(ns))
                return s;
            return null;
        }
        XmlSchema? FindSchema(XmlQualifiedName qName)
        {
            // An empty or null qualified name gives null without searching the set.
            return (XmlSchemaHelper.IsNullOrEmpty(qName)) ? null : FindSchema(qName.Namespace);
        }
        /// <summary>
        /// Scans every schema and matches by its top-level Items, returning the first schema whose
        /// Items hold this schema type object.
        /// </summary>
        public XmlSchema? FindSchema(XmlSchemaType schemaType)
        {
            foreach (XmlSchema s in schemaSet!.Schemas())
            {
                if (s.Items.Contains(schemaType))
                    return s;
            }
            return null;
        }
        /// <summary>
        /// Lookup takes two steps: find the schema for the name's namespace, then compare only the
        /// local Name against that schema's top-level schema types. Null comes back if either step
        /// finds nothing.
        /// </summary>
        XmlSchemaType? FindSchemaType(XmlQualifiedName qName)
        {
            XmlSchema? s = FindSchema(qName);
            if (s != null)
            {
                foreach (XmlSchemaType schemaType in s.Items.Filter<XmlSchemaType>())
                {
                    if (qName.Name == schemaType.Name)
                        return schemaType;
                }
            }
            return null;
        }

        public XmlSchema? GetOrCreateSchema(string ns) //sort of could be private
        {
            XmlSchema? schema = FindSchema(ns);
            if (schema == null)
            {
                // New schemas leave attributes unqualified and qualify elements with the target
                // namespace.
                schema = new XmlSchema();
                schema.AttributeFormDefault = XmlSchemaForm.Unqualified;
                schema.ElementFormDefault = XmlSchemaForm.Qualified;
                // A null or empty namespace produces a schema with no target namespace and no
                // "tns" prefix.
                if (!(string.IsNullOrEmpty(ns)))
                {
                    schema.TargetNamespace = ns;
                    schema.Namespaces.Add("tns", ns);
                }
                schemaSet!.Add(schema);
            }
            return schema;
        }

        public XmlSchema? GetOrCreateSchema(Type? type)
        {
            // The CLR type is first mapped through XmlTypeData, and the mapped type's CLR
            // namespace becomes the XML namespace. When there is no mapped type, the no-namespace
            // schema is used.
            type = XmlTypeData.FromType(type);
            return GetOrCreateSchema((type == null) ? null : type.Namespace);
        }

        /// <summary>
        /// The schemas are written to a fresh, randomly named temporary directory, read back into a
        /// new set and compiled, and that new set replaces the field. The object held before the
        /// call is no longer referenced by this instance.
        /// </summary>
        protected void ReloadSchemaSet()
        {
            // pipeline it to temp dir, reload it and dispose
            string tempDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(tempDir);
            try
            {
                XmlSchemaHelper.SaveSchemaSet(schemaSet!, tempDir);
            
                // LoadSchemaSet skips files that fail to read, so the reloaded set can hold fewer
                // schemas than were saved.
                schemaSet = XmlSchemaHelper.LoadSchemaSet(tempDir);
                XmlSchemaHelper.CompileSchemaSet(schemaSet!);
            }
            finally
            {
                // Runs whether or not saving, loading and compiling threw.
                Directory.Delete(tempDir, true);
            }
        }
    }

    /// <summary>
    /// One registry for serializable types and their schemas. The constructor is private, so
    /// instances come only through Instance, and construction scans the assemblies at once.
    /// </summary>
    internal class XmlSerializableWorld : XmlSerializableSchemaSet
    {
        public static XmlSerializableWorld Instance { get { return Singleton<XmlSerializableWorld>.Instance; } }

        XmlSerializableWorld() : base()
        {
            InitNamespaceTypes();
        }

        /// <summary>
        /// Holds every non-enum serializable type that has XmlTypeData. Types and XmlTypes expose
        /// live views of its keys and values.
        /// </summary>
        readonly Dictionary<Type, XmlTypeData> types = new();
        /// <summary>
        /// Keeps the most recently registered schema type for each CLR type; registering again
        /// overwrites the entry.
        /// </summary>
        readonly Dictionary<Type, XmlSchemaType> typeToSchema = new();
         /// <summary>
        /// Key is the XML Element root container type (document type), while the value is the
        /// type that the root knows how to deserialize (BrandType and Element type, respectively)
        /// So when you deserialize a document, only the current element type will create and return
        /// the root document container (scCurrent), this prevents other element types from overwriting
        /// the document schema
        /// </summary>
        readonly LittleDictionary<Type, Type> documentToElement = new();
        /// <summary>
        /// Holds types whose assignable set had zero or several matches, each with the match list
        /// taken when GetWildcardSchemaType ran. GenerateSchemaSet expands and then clears these
        /// entries.
        /// </summary>
        readonly Dictionary<Type, IList<Type>> wildcardsToExpand = new();

        void InitNamespaceTypes()  //private
        {
            // Clearing first means a rescan rebuilds the dictionary instead of adding to it.
            types.Clear();
            foreach (System.Reflection.Assembly assembly in SerializationHelper.NamespaceAssemblies)
            {
                foreach (Type type in assembly.GetTypes())
                {
                    // Skips null entries, types not marked serializable, deserialization proxy
                    // wrappers and types without XmlTypeData defined.
                    if (type == null || !type.IsSerializable || Predicates.IsDeserializationProxyWrapperType(type) ||
                        !XmlTypeData.IsDefined(type))
                        continue;

                    _ = SerializationHelper.SerializeType(type);
                    var typeData = XmlTypeData.FromType(type);
                    if (typeData == null)
                        continue;

                    // Enums still pass through FromType but are not stored. As a result they never
                    // appear in Types, in the statistics or in RefreshSchemas.
                    if (!type.IsEnum)
                        types.Add(type, typeData);
                }
            }
        }

        public System.Collections.Generic.ICollection<Type> Types { get { return types.Keys; } }

        public System.Collections.Generic.ICollection<XmlTypeData> XmlTypes { get { return types.Values; } }

        /// <summary>
        /// Exposes the live dictionary so RegisterDocumentTypes can change it; changes affect
        /// IsDocumentType and IsElementType at once.
        /// </summary>
        internal System.Collections.Generic.IDictionary<Type, Type> DocumentTypesDictionary
        {
            get { return documentToElement; }
        }

        public bool IsDocumentType(Type type)
        {
            // Matching works by assignability, so a subclass of a registered document type also
            // counts as a document type.
            return FindElementType(type) != null;
        }

        public bool IsElementType(Type type)
        {
            foreach (Type elementType in documentToElement.Values)
            {
                if (elementType.IsAssignableFrom(type))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the element type of the first pair, in enumeration order, whose document key is
        /// assignable from the given type.
        /// </summary>
        Type? FindElementType(Type type)
        {
            foreach (var kv in documentToElement)
            {
                if (kv.Key.IsAssignableFrom(type))
                    return kv.Value;
            }
            return null;
        }

        public System.Collections.Generic.IEnumerable<Type> DocumentAndElementTypes
        {
            // The filter runs again on each enumeration, so it reflects the current document
            // registrations.
            get { return Types.Filter(type => IsDocumentType(type) || IsElementType(type)); }
        }

        public System.Collections.Generic.IEnumerable<Type> WalkDerivedTypes(Type type)
        {
            // Uses IsSubclassOf, so the type itself and types that only implement an interface are
            // not included.
            return Types.Filter((Type other) => { return other.IsSubclassOf(type); });
        }

        /// <summary>
        /// Returns as soon as one registered subclass is found, without enumerating the rest.
        /// </summary>
        public bool IsDerivationBase(Type type)
        {
            foreach (Type t in WalkDerivedTypes(type))
                return true;
            return false;
        }

        /// <summary>
        /// A null type or null constraint array gives false. A parameter without constraints has an
        /// empty array, so any argument passes. Otherwise every constraint must be assignable from
        /// the argument.
        /// </summary>
        static bool MatchConstraints(Type? type, Type?[]? constraints)
        {
            if (type == null || constraints == null)
                return false;
            foreach (Type? c in constraints)
            {
                if (!c!.IsAssignableFrom(type))
                    return false;
            }
            return true;
        }

        public System.Collections.Generic.IEnumerable<Type> WalkAssignableTypes(Type? type)
        {
            // Arrays, pointers and by-ref types yield no types.
            if (type == null || type.HasElementType)
                return EmptyArray<Type>.Default;
            Type[]? genericArgs = null;
            if (type.IsGenericType)
                genericArgs = type.GetGenericArguments();
            // A sealed type yields only itself, without checking Types, so it is returned even
            // when not registered.
            if (type.IsSealed)
                return Walk.Over(type);
            return Types.Filter(delegate (Type other)
            {
                // For a generic query, a generic candidate is closed over the query's own
                // arguments before testing. For example, with the query IList<Foo>, a registered
                // List<Bar> is tested as List<Foo> and passes if Foo meets T's constraints. When
                // the argument counts differ, or a constraint fails, the candidate is rejected.
                if (other.IsGenericType && genericArgs != null)
                {
                    var genericDef = other.GetGenericTypeDefinition();
                    var args = genericDef.GetGenericArguments();
                    int count = args.Length;
                    if (count != genericArgs.Length)
                        return false;
                    for (int i = 0; i < count; ++i)
                    {
                        if (!MatchConstraints(genericArgs[i], args[i].GetGenericParameterConstraints()))
                            return false;
                    }
                    // Reassigning the parameter affects only this one predicate call.
                    other = genericDef.MakeGenericType(genericArgs);
                }
                return type.IsAssignableFrom(other);
            });
        }

        public IList<Type> GetMatchingTypes(Type type)
        {
            // Copies the lazy sequence so callers get a fixed snapshot.
            return new System.Collections.Generic.List<Type>(WalkAssignableTypes(type));
        }

        /// <summary>
        /// With checkExcluded false, only types with IncludeInSchema are visited; with true, all
        /// are. For each visited type that has no SchemaType yet, only the AssemblyQualifiedName
        /// getter is read, and its value is discarded.
        /// </summary>
        void RefreshSchemas(bool checkExcluded)
        {
            foreach (var typeData in XmlTypes)
            {
                if (typeData is null) {
                    continue;
                }
                if (checkExcluded || typeData.IncludeInSchema)
                {
                    if (typeData.SchemaType == null)
                    {
                        var _ = typeData.AssemblyQualifiedName;
                    }
                }
            }
        }


        /// <summary>
        /// The Conditional attribute removes calls, and the evaluation of their arguments, from
        /// builds without DEBUG.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        public void DebugPrintStatistics()
        {
            int countDoc = 0, countElement = 0, countTop = 0, countEnum = 0, countBase = 0,
                countAbtract = 0, countSealed = 0, countCreatable = 0;

            foreach (Type t in Types)
            {
                string typeName = SerializationHelper.SerializeType(t);
                if (Predicates.IsRunTimeSerializable(t) && SerializationHelper.GetProxyType(t) == null &&
                    Attribute.GetCustomAttribute<OblaLio.Xml.Serialization.XmlSurrogateAttribute>(t) == null)
                {
                    System.Diagnostics.Trace.WriteLine(typeName, "[RT-PROXY]");
                }
                // Abstract types are counted and skipped. Each creatable type then falls into
                // exactly one of sealed, base (has a registered subclass) or top, while the
                // document and element counts overlap these groups.
                if (t.IsAbstract)
                {
                    System.Diagnostics.Trace.WriteLine(typeName, "abstract");
                    ++countAbtract;
                    continue;
                }
                ++countCreatable;
                if (IsDocumentType(t))
                    ++countDoc;
                if (IsElementType(t))
                    ++countElement;
                if (t.IsSealed)
                    ++countSealed;
                else if (IsDerivationBase(t))
                {
                    System.Diagnostics.Trace.WriteLine(typeName, "base");
                    ++countBase;
                }
                else
                    ++countTop;
            }
            string sep = "\n\t";
            // Placeholder {4} is the newline-tab separator, used twice to split the summary into
            // indented lines.
            System.Diagnostics.Trace.WriteLine(string.Format("abstract/creatable = {0}/{1}, including{4}top = {2}, sealed = {3}, base = {5}{4}total = {6}", countAbtract, countCreatable, countTop, countSealed, sep, countBase, Types.Count), "Type Statistics");
            System.Diagnostics.Trace.WriteLine(string.Format("doc = {0}, element = {1}", countDoc, countElement), "Types");
        }

        /// <summary>
        /// Only complex types are changed. A registered element type gets an element of its own
        /// type, which allows nesting. A document type gets an element of its element type's schema
        /// type, or nothing if that schema type does not exist yet.
        /// </summary>
        void UpdateSchemaTypeIfDocumentOrElementType(Type type, XmlSchemaType schemaType)
        {
            if (!(schemaType is XmlSchemaComplexType complexType))
                return;
            XmlSchemaType? elementSchemaType = null;
            if (documentToElement.Values.Contains(type))
            {
                elementSchemaType = schemaType;
            }
            else if (IsDocumentType(type))
            {
                // this type has elements added
                XmlTypeData elementTypeData = XmlTypeData.FromType(FindElementType(type));
                if (elementTypeData != null)
                    elementSchemaType = elementTypeData.SchemaType;
            }
            if (elementSchemaType != null)
            {
                // elements should have been added
                XmlSchemaSequence? seq = complexType.Particle as XmlSchemaSequence;
                if (seq == null)
                {
                    seq = new XmlSchemaSequence();
                    complexType.Particle = seq;
                }
                seq.Items.Add(XmlSchemaHelper.CreateDocumentElement(elementSchemaType));
            }
        }

        /// <summary>
        /// Adds an xs:import to the source namespace's schema, creating that schema if needed. It
        /// returns early when the target namespace is empty, equals the source, or is already
        /// imported by this exact schema object. The prefix comes from the declaration count: with
        /// 2 declarations, the new prefix is "q2".
        /// </summary>
        void ResolveReference(XmlSchema schema, string sourceNamespace)
        {
            string targetNamespace = schema.TargetNamespace;
            if (string.IsNullOrEmpty(targetNamespace) || targetNamespace == sourceNamespace)
                return;
            XmlSchema? sourceSchema = GetOrCreateSchema(sourceNamespace);
            foreach (XmlSchemaImport include in sourceSchema!.Includes.Filter<XmlSchemaImport>())
            {
                if (include.Schema == schema)
                    return;
            }
            XmlSchemaImport import = new XmlSchemaImport();
            import.Schema = schema;
            import.Namespace = targetNamespace;
            System.Xml.Serialization.XmlSerializerNamespaces ns = sourceSchema.Namespaces;
            string prefix = string.Format("q{0}", ns.Count);
            ns.Add(prefix, targetNamespace);
            sourceSchema.Includes.Add(import);
        }

        internal void RegisterSchemaType(Type type, XmlSchemaType schemaType, string sourceNamespace)
        {
            // The schema type is added to its namespace's schema before the document or element
            // update runs. This order matters because SetElementType names a type through
            // FindSchema, which only finds types already in a schema's Items.
            typeToSchema[type] = schemaType;
            // add to schema
            GetOrCreateSchema(type)!.Items.Add(schemaType);
            UpdateSchemaTypeIfDocumentOrElementType(type, schemaType);
        }

        internal XmlQualifiedName GetQualifiedName(XmlSchemaType schemaType)
        {
            // QualifiedName is only filled after compilation. Before that, the name is built from
            // Name and the target namespace of the schema that holds the type.
            XmlQualifiedName name = schemaType.QualifiedName ?? XmlQualifiedName.Empty;
            if (!name.IsEmpty)
                return name;
            XmlSchema? schema = FindSchema(schemaType);
            if (schema != null)
                return new XmlQualifiedName(schemaType.Name, schema.TargetNamespace);
            // Simple types and anyType that belong to no schema fall back to their built-in
            // qualified name. Any other type returns Empty, and SetElementType then embeds it
            // inline.
            if (schemaType is XmlSchemaSimpleType || schemaType == XmlSchemaHelper.AnySchemaType)
                return schemaType.QualifiedName;
            return XmlQualifiedName.Empty;
        }

        internal XmlSchemaType GetWildcardSchemaType(Type type)
        {
            IList<Type> matchingTypes = GetMatchingTypes(type);
            // With exactly one match, that type's schema type is used directly. With zero or
            // several, a placeholder with an empty choice is returned and the matches are queued
            // for expansion.
            if (matchingTypes.TryGetSingleMember(out var t1))
            {
                return XmlTypeData.GetSchemaType(t1)!;
            }
            else
            {
                this.wildcardsToExpand.Add(type, matchingTypes);
                return XmlSchemaHelper.CreateWildcardSchemaType();
            }
        }

        void GenerateSchemaSet()
        {
            // Types included in the schema are visited first, then all types. After that, queued
            // wildcards are expanded and the queue is cleared so no wildcard is expanded twice.
            this.RefreshSchemas(false);
            this.RefreshSchemas(true);

            foreach (var kv in wildcardsToExpand)
            {
                this.ExpandWildcardType(kv.Key, kv.Value);
            }
            wildcardsToExpand.Clear();
        }

        /// <summary>
        /// This property hides the base one rather than overriding it, so reading SchemaSet through
        /// a base-typed reference skips generation. Generation and reload run again whenever the
        /// set is empty.
        /// </summary>
        public XmlSchemaSet SchemaSet
        {
            get
            {
                if (this.IsEmpty)
                {
                    GenerateSchemaSet();
                    ReloadSchemaSet();
                }
                return base.SchemaSet!;
            }
        }

        void ExpandWildcardType(Type type, IList<Type> matchingTypes)
        {
            XmlSchemaChoice? wild = XmlSchemaHelper.GetWildcard(XmlTypeData.GetSchemaType(type)!);
            if (wild == null)
            {
                return;
            }
            // A choice that already has items is left alone, which makes expansion idempotent.
            if (wild.Items.Count > 0)
            {
                return;
            }
            // Adds one element, named after its schema type, for each match other than the type
            // itself that has a schema type.
            foreach (Type match in matchingTypes)
            {
                if (match == type)
                    continue;
                XmlSchemaType? subSchemaType = XmlTypeData.GetSchemaType(match);
                if (subSchemaType != null)
                {
                    XmlSchemaElement element = new XmlSchemaElement();
                    element.Name = subSchemaType.Name;
                    XmlSchemaHelper.SetElementType(element, subSchemaType);
                    wild.Items.Add(element);
                }
            }
        }
    }

    public static class XmlSchemaHelper
    {
        /// <summary>
        /// Validation callbacks set this flag. Each compile or read clears it before and after, so
        /// a result never carries over to the next call on the same thread.
        /// </summary>
        [ThreadStatic]
        static bool validationError;

        internal static XmlSchemaType AnySchemaType
        {
            // The built-in xs:anyType.
            get { return XmlSchemaType.GetBuiltInComplexType(XmlTypeCode.Item); }
        }
        internal static XmlQualifiedName StringQualifiedName
        {
            get { return XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).QualifiedName; }
        }
        internal static bool IsNullOrEmpty(XmlQualifiedName qName)
        {
            return (qName == null || qName.IsEmpty);
        }

        internal static void SetElementType(XmlSchemaElement element, XmlSchemaType schemaType)
        {
            XmlQualifiedName name = XmlSerializableWorld.Instance.GetQualifiedName(schemaType);
            // A named type is referenced through SchemaTypeName; an anonymous type is embedded
            // through SchemaType.
            if (name.IsEmpty)
                element.SchemaType = schemaType;
            else
                element.SchemaTypeName = name;
        }

        internal static XmlSchemaElement CreateDocumentElement(XmlSchemaType schemaType)
        {
            XmlSchemaElement element = new XmlSchemaElement();
            element.Name = schemaType.Name;
            // MinOccurs 0 with unbounded MaxOccurs lets the element appear any number of times,
            // including none.
            element.MinOccurs = 0;
            element.MaxOccursString = "unbounded";
            SetElementType(element, schemaType);
            return element;
        }
        internal static XmlSchemaComplexType MakeWildcardSchemaType(XmlSchemaComplexType? complexType)
        {
            if (complexType == null)
                complexType = new XmlSchemaComplexType();
            // Any existing particle is replaced by an empty choice; a null argument creates a new
            // complex type first.
            complexType.Particle = new XmlSchemaChoice();
            return complexType;
        }
        internal static XmlSchemaComplexType CreateWildcardSchemaType()
        {
            return MakeWildcardSchemaType(null);
        }
        internal static XmlSchemaChoice? GetWildcard(XmlSchemaType schemaType)
        {
            // Any complex type whose particle is a choice counts as a wildcard, even with no
            // items.
            if (schemaType is XmlSchemaComplexType complexType)
                return complexType.Particle as XmlSchemaChoice;
            return null;
        }
        internal static bool IsWildcardSchemaType(XmlSchemaType schemaType)
        {
            return GetWildcard(schemaType) != null;
        }
        /// <summary>
        /// Replaces any existing mapping for doc. Since RegisterSchemaType adds document elements
        /// at registration time, a pair must be registered before its types' schema types are
        /// registered.
        /// </summary>
        public static void RegisterDocumentTypes(Type doc, Type element)
        {
            System.Collections.Generic.IDictionary<Type, Type> documentTypesDictionary = XmlSerializableWorld.Instance.DocumentTypesDictionary;
            if (documentTypesDictionary.ContainsKey(doc))
                documentTypesDictionary.Remove(doc);
            documentTypesDictionary[doc] = element;
        }

        internal static void SaveSchemaSet(System.Xml.Schema.XmlSchemaSet schemaSet, string dir)
        {
            try
            {
                // If the directory cannot be created, nothing is written and no error is raised.
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
            }
            catch
            {
                return;
            }
            foreach (XmlSchema schema in schemaSet.Schemas())
            {
                // The file name comes from the target namespace, with "system.xsd" when that gives
                // an empty prefix; a file that already exists is overwritten.
                string prefix = SerializationHelper.ParseAssemblyName(schema.TargetNamespace);
                if (string.IsNullOrEmpty(prefix))
                    prefix = "system";
                string path = Path.Combine(dir, prefix + ".xsd");
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                using (XmlWriter writer = XmlWriter.Create(path, settings))
                {
                    schema.Write(writer);
                }
            }
        }

        public static void GenerateAndSaveSchemas(string dir)
        {
            // Reading SchemaSet generates the world's schemas first if the set is empty.
            SaveSchemaSet(XmlSerializableWorld.Instance.SchemaSet, dir);
        }

        static void ReportException(XmlSchemaException e)
        {
            if (e != null)
            {
                string lineInfo = string.Format("({0},{1})", e.LineNumber, e.LinePosition);
                // An absolute SourceUri is shown as a local path; otherwise it is shown as given.
                string? source = e.SourceUri;
                // An absolute SourceUri is shown as a local path; other values are shown as given,
                // followed by (line,position).
                if (Uri.TryCreate(e.SourceUri, UriKind.Absolute, out Uri? uri))
                    source = uri.LocalPath;
                System.Diagnostics.Trace.WriteLine(e.Message, source + lineInfo);
            }
        }

        static void ValidationEventHandler(object? sender, ValidationEventArgs e)
        {
            // Only errors mark failure; warnings are traced but do not affect the result.
            if (e.Severity == XmlSeverityType.Error)
                validationError = true;
            if (e.Exception != null)
                ReportException(e.Exception);
        }

        /// <summary>
        /// Returns false if any error was reported during compilation, and true otherwise.
        /// </summary>
        internal static bool CompileSchemaSet(XmlSchemaSet schemaSet)
        {
            try
            {
                validationError = false;
                schemaSet.ValidationEventHandler += ValidationEventHandler;
                schemaSet.Compile();
                schemaSet.ValidationEventHandler -= ValidationEventHandler;
                if (validationError)
                    return false;
                return true;
            }
            finally
            {
                validationError = false;
            }
        }

        /// <summary>
        /// Null comes back only when the directory is missing. A file whose read reports an error
        /// or throws XmlSchemaException is skipped.
        /// </summary>
        internal static XmlSchemaSet? LoadSchemaSet(string dir)
        {
            if (!Directory.Exists(dir))
                return null;
            System.Xml.Schema.XmlSchemaSet schemaSet = new System.Xml.Schema.XmlSchemaSet();
            foreach (string path in Directory.GetFiles(dir, "*.xsd"))
            {
                using (XmlReader reader = XmlReader.Create(path))
                {
                    try
                    {
                        validationError = false;
                        XmlSchema schema = XmlSchema.Read(reader, ValidationEventHandler);
                        if (!validationError && schema != null)
                            schemaSet.Add(schema);
                    }
                    catch (XmlSchemaException e)
                    {
                        ReportException(e);
                    }
                    finally
                    {
                        validationError = false;
                    }
                }
            }
            return schemaSet;
        }

        private static XmlSchemaType GetGlobalType(XmlQualifiedName qName, XmlSchemaSet schemaSet)
        {
            return (XmlSchemaType)schemaSet.GlobalTypes[qName]!;
        }

        /// <summary>
        /// Compares against the current world set, which may trigger generation. The sets are
        /// compatible when no difference ranks above Minor.
        /// </summary>
        private static bool VerifyCompatibility(XmlSchemaSet other)
        {
            XmlSchemaSet? current = XmlSerializableWorld.Instance.SchemaSet;
            if (current == null)
                return false;
            XmlSchemaDiff diff = new XmlSchemaDiff();
            Difference diffSummary = diff.Compare("Current | Other", current, other);
            return !Difference.IsRankedAbove(diffSummary, DifferenceRank.Minor);
        }

        /// <summary>
        /// Returns false when nothing loads, when compilation reports an error, or when the
        /// differences are too large.
        /// </summary>
        public static bool VerifyCompatibilityWithSavedSchemas(string dir)
        {
            XmlSchemaSet? xsd = LoadSchemaSet(dir);
            if ((xsd?.Count ?? 0) == 0)
                return false;
            if (!CompileSchemaSet(xsd!))
                return false;
            return VerifyCompatibility(xsd!);
        }

        /// <summary>
        /// Traces each repository entry: "[PB]" marks proxy-based data, an arrow shows a differing
        /// serialized name, and "[RT-PROXY]" marks runtime-serializable types that have no proxy
        /// and no surrogate.
        /// </summary>
        public static void DumpXmlTypeData()
        {
            foreach (System.Collections.Generic.KeyValuePair<Type, XmlTypeData> item in XmlTypeData.Repository.Instance.DataDictionaryCopy)
            {
                Type type = item.Key;
                XmlTypeData xmlTypeData = item.Value;
                string assemblyQualifiedName = SerializationHelper.SerializeType(type);
                string xmlTypeDataQualifiedName = SerializationHelper.SerializeType(xmlTypeData);
                string dump = assemblyQualifiedName;
                if (xmlTypeData.IsProxyBased)
                    dump = "[PB]" + dump;
                if (assemblyQualifiedName != xmlTypeDataQualifiedName)
                    dump += " ==> " + xmlTypeDataQualifiedName;
                if (Predicates.IsRunTimeSerializable(type) && SerializationHelper.GetProxyType(type) == null &&
                    Attribute.GetCustomAttribute<OblaLio.Xml.Serialization.XmlSurrogateAttribute>(type) == null)
                {
                    dump = "[RT-PROXY]" + dump;
                }
                System.Diagnostics.Trace.WriteLine(dump);
            }
        }
    }
}
