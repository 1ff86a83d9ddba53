/*
 * Maps CLR types to and from the names and "urn:" namespaces that saved XML uses, and converts
 * simple values held in SerializationInfo objects. When writing, SerializeType and GetNamespaceURI
 * reduce a type to a short assembly-qualified name or to "urn:" plus its lowercased assembly name.
 * When reading, GetType and DeserializeType map those strings back. They first try a cached
 * assembly graph (LoadingNamespaces, grown from the entry assembly through references whose
 * product attribute is "OblaLio"), then slower reflection searches that can relocate renamed,
 * moved or generic types. Shared state is a set of lock-guarded static caches plus thread-static
 * last-lookup fields, which need no lock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Properties;
using OblaLio.Serialization;
using OblaLio.Xml;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
    internal static class SerializationHelper
    {
        /// <summary>
        /// The one shared instance behind GetType, GetSerializingType and NamespaceAssemblies. It
        /// guards itself by locking its own dictionary.
        /// </summary>
        private static readonly LoadingNamespaces namespaceDictionary = new LoadingNamespaces();
        /// <summary>
        /// DeserializeType looks here first, by exact string equality. A key matches only when the
        /// whole requested name is that bare "Type, Assembly" pair, not when it appears inside
        /// generic arguments or carries version details.
        /// </summary>
        private static Dictionary<string, string> knownReplacementNames = new Dictionary<string, string> { { "Body, Acis", "AcisBodyWrapper, Acis" }, { "Body, Parasolid", "ParasolidBodyWrapper, Parasolid" } };

        /// <summary>
        /// CreateSerializationInfo passes this converter to every SerializationInfo it builds.
        /// Values read back from those infos therefore go through TryConvertTo before the
        /// framework's own conversion.
        /// </summary>
        public static readonly IFormatterConverter FormatterConverter = new TypeDescriptorFormatterConverter();

        private class TypeDescriptorFormatterConverter : System.Runtime.Serialization.FormatterConverter, IFormatterConverter
        {
            /// <summary>
            /// Only IFormatterConverter.Convert(object, Type) is reimplemented; typed members such
            /// as ToInt32 still use the base class. SerializationInfo.GetValue reaches this member
            /// when a stored value is not already of the requested type. Example: a stored "1.5"
            /// asked for as double goes through TryConvertTo, where DoubleConverter parses it in
            /// invariant culture to 1.5. Only when TryConvertTo returns false does the base Convert
            /// run.
            /// </summary>
            object IFormatterConverter.Convert(object value, Type type)
            {
                object result;
                if (TryConvertTo(value, type, out result))
                    return result;

                return Convert(value, type);
            }
        }

        /// <summary>
        /// Caches name-to-type lookups for a single assembly. Create returns null for a null
        /// assembly and GetAssembly accepts null, so the dictionaries that hold these objects use a
        /// null entry to mean "assembly could not be loaded".
        /// </summary>
        private class LoadingTypes
        {
            public readonly Assembly Assembly;
            private readonly Dictionary<string, Type> typeDictionary = new Dictionary<string, Type>();

            private LoadingTypes(Assembly assembly)
            {
                this.Assembly = assembly;
            }

            public static LoadingTypes Create(Assembly assembly)
            {
                return assembly != null ? new LoadingTypes(assembly) : null;
            }

            public static Assembly GetAssembly(LoadingTypes types)
            {
                return types != null ? types.Assembly : null;
            }

            /// <summary>
            /// Looks for serializable, non-generic types of this one assembly, matching either the
            /// CLR simple name or the XmlTypeData name. Whatever TryGetSingleMember leaves in type
            /// is stored, even when the search is ambiguous or empty, so each name is searched at
            /// most once per assembly. The lock makes the check and the Add one step, so two
            /// threads cannot both add the same key.
            /// </summary>
            public Type FindType(string name)
            {
                lock (this.typeDictionary)
                {
                    Type type;
                    if (!this.typeDictionary.TryGetValue(name, out type))
                    {
                        ICollection<Type> collection = FindSerializableType(name, this.Assembly);
                        CollectionHelper.TryGetSingleMember(collection, out type);
                        this.typeDictionary.Add(name, type);
                    }
                    return type;
                }
            }
        }

        /// <summary>
        /// Maps assembly keys to LoadingTypes. Keys are usually lowercased simple names, but
        /// GetLoadingTypes(string) stores whatever string it is given. A null value records a
        /// failed load.
        /// </summary>
        private class LoadingNamespaces
        {
            private readonly Dictionary<string, LoadingTypes> dict = new Dictionary<string, LoadingTypes>();
            /// <summary>
            /// Set once the reference graph has been built. After that the graph is never rebuilt
            /// or extended by expansion.
            /// </summary>
            private bool isExpanded;

            internal IEnumerable<Assembly> Assemblies
            {
                get
                {
                    // The iterator yields inside this lock, so the lock stays held while the
                    // caller's foreach runs. Other threads calling into this instance block until
                    // that enumeration finishes or its enumerator is disposed.
                    lock (this.dict)
                    {
                        this.ExpandAssemblyRefs();
                        foreach (LoadingTypes types in this.dict.Values)
                        {
                            Assembly assembly = LoadingTypes.GetAssembly(types);
                            // Framework references are kept in dict so lookups are cached, but
                            // they are not returned here. Null entries are skipped as well,
                            // because IsOblaLioAssembly(null) is false.
                            if (SerializationHelper.IsOblaLioAssembly(assembly))
                                yield return assembly;
                        }
                    }
                }
            }

            /// <summary>
            /// Any exception from Assembly.Load, such as a missing file or a malformed name, is
            /// turned into false, with the out value set by TryGetHelper.Failed.
            /// </summary>
            private static bool TryLoadAssembly(string name, out Assembly assembly)
            {
                try
                {
                    assembly = Assembly.Load(name);
                    return assembly != null;
                }
                catch
                {
                    return TryGetHelper.Failed(out assembly);
                }
            }

            /// <summary>
            /// GetSerializingType(SerializationInfo) calls this with info.AssemblyName, which is a
            /// full display name. That string is used unchanged as the dictionary key, not a
            /// lowercased simple name.
            /// </summary>
            public Assembly GetAssemblyByName(string name)
            {
                return LoadingTypes.GetAssembly(GetLoadingTypes(name));
            }

            private Assembly GetAssemblyByName(AssemblyName assemblyName)
            {
                return LoadingTypes.GetAssembly(GetLoadingTypes(assemblyName));
            }

            /// <summary>
            /// Example: an AssemblyName whose simple name is "OblaLio.Bulk" gives "oblalio.bulk",
            /// whatever its version or culture. GetNamespsace produces the same text after "urn:",
            /// so namespace URIs and the keys stored during expansion line up. A null name gives
            /// string.Empty.
            /// </summary>
            public static string GetAssemblyNameKey(AssemblyName assemblyName)
            {
                return assemblyName != null ? assemblyName.Name.ToLower(System.Globalization.CultureInfo.InvariantCulture) : string.Empty;
            }

            public LoadingTypes GetLoadingTypes(string ns)
            {
                // Does not attempt to resolve the version of a type. The namespace is actually the assembly name.
                lock (this.dict)
                {
                    LoadingTypes types;
                    // The lookup order is: cached entry, then a direct Assembly.Load of ns, then
                    // the one-time graph expansion, then a stored null. The key is ns exactly as
                    // passed, with no lowercasing.
                    if (this.dict.TryGetValue(ns, out types))
                        return types;

                    // try to load the desired assembly... if nobody loaded it yet
                    Assembly weirdAssembly;
                    // The bool result is ignored; the null check on the out value carries the same
                    // information.
                    TryLoadAssembly(ns, out weirdAssembly);
                    if (weirdAssembly != null)
                    {
                        types = LoadingTypes.Create(weirdAssembly);
                        this.dict[ns] = types;
                        return types;
                    }

                    // if that didn't work expand references (expecting to find it) and recheck
                    ExpandAssemblyRefs();

                    if (this.dict.TryGetValue(ns, out types))
                        return types;

                    // if we still don't have the assembly, remember that and return
                    types = null;
                    // Caching the miss as null means later requests for the same ns return null
                    // immediately, with no further Assembly.Load attempt.
                    this.dict[ns] = types;
                    return types;
                }
            }

            public LoadingTypes GetLoadingTypes(AssemblyName assemblyName)
            {
                // Does not attempt to resolve the version of a type. The namespace is actually the assembly name.
                string key = GetAssemblyNameKey(assemblyName);
                lock (this.dict)
                {
                    LoadingTypes types;
                    // The entry is keyed by the lowercased simple name but loaded by FullName. The
                    // first load for a given simple name therefore fixes the entry for every later
                    // caller, whatever version they pass. A failed load is cached as null at once,
                    // and unlike the string overload no graph expansion follows.
                    if (!this.dict.TryGetValue(key, out types))
                    {
                        Assembly assembly;
                        TryLoadAssembly(assemblyName.FullName, out assembly);
                        types = LoadingTypes.Create(assembly);
                        // Add cannot collide with another thread's add, because TryGetValue and
                        // Add run under the same lock.
                        this.dict.Add(key, types);
                    }
                    return types;
                }
            }

            private bool Contains(AssemblyName assemblyName)
            {
                // This takes no lock itself. Its only caller is the expansion walk, which runs
                // while dict's lock is held by Assemblies or GetLoadingTypes(string).
                return this.dict.ContainsKey(GetAssemblyNameKey(assemblyName));
            }

            private void ExpandAssemblyRefs(Assembly assembly)
            {
                // This is a depth-first walk. GetAssemblyByName(AssemblyName) adds a key, null or
                // not, before any recursion, so shared references and cycles are each visited
                // once. Example: with A→B→C and A→C, C gets its key while B is walked, so A's own
                // reference to C is skipped.
                foreach (AssemblyName assemblyName in assembly.GetReferencedAssemblies())
                {
                    if (!this.Contains(assemblyName))
                    {
                        Assembly depAssembly = this.GetAssemblyByName(assemblyName);
                        // Only assemblies whose product attribute says "OblaLio" are followed, so
                        // framework references are not walked.
                        if (depAssembly != null && SerializationHelper.IsOblaLioAssembly(depAssembly))
                        {
                            // recurse
                            this.ExpandAssemblyRefs(depAssembly);
                        }
                    }
                }
            }

            private void ExpandAssemblyRefs()
            {
                if (this.isExpanded)
                    return;
                // The graph starts from the entry assembly alone. Entries cached by earlier
                // GetLoadingTypes calls are discarded, including their stored nulls.
                this.dict.Clear();
                Assembly assembly = Assembly.GetEntryAssembly();

                string assemblyNameKey = GetAssemblyNameKey(assembly.GetName());
                this.dict[assemblyNameKey] = LoadingTypes.Create(assembly);
                ExpandAssemblyRefs(assembly);

                // When the "nom" assembly is not referenced from the entry assembly, the graph is
                // rebuilt from the "oblalio" assembly instead, overwriting the entry assembly's
                // key.
                if (IncubatorOptions.MelmedexMeshingIntegration && !this.dict.ContainsKey("nom"))
                {
                    assembly = Assembly.Load("oblalio");
                    this.dict[assemblyNameKey] = LoadingTypes.Create(assembly);
                    ExpandAssemblyRefs(assembly);
                }

                // A second rebuild rule: if the entry assembly's key equals "discovery"
                // (case-insensitive) and "nom" is still not keyed, the same rebuild from "oblalio"
                // runs. If the first branch already brought in "nom", this one is skipped. These
                // Assembly.Load calls are not wrapped, so a load failure propagates out of the
                // expansion.
                if (string.Compare(assemblyNameKey, "discovery", StringComparison.InvariantCultureIgnoreCase) == 0 &&
                    !this.dict.ContainsKey("nom"))
                {
                    assembly = Assembly.Load("oblalio");
                    this.dict[assemblyNameKey] = LoadingTypes.Create(assembly);
                    ExpandAssemblyRefs(assembly);
                }

                // Set only after every step above has finished. An exception earlier leaves it
                // false, and a later call runs the expansion again.
                this.isExpanded = true;
            }
        }

        /// <summary>
        /// Returns true without looking at constructors for array, pointer and by-ref types, value
        /// types, strings and runtime-serializable types. Any other type passes only if its
        /// XmlTypeData reports that a parameterless constructor is present or not required.
        /// </summary>
        public static bool CheckParameterlessConstructor(Type type)
        {
            // arrays
            if (type.IsArray || type.HasElementType ||
                // value types
                type.IsValueType || TypeHelper.IsString(type) ||
                // Marked as Serializable
                Predicates.IsRunTimeSerializable(type))
                return true;

            // [XmlNodeAttribute(IsParameterlessConstructorRequired=false)]
            if (XmlTypeData.HasParameterlessConstructor(type))
                return true;

            return false;
        }

        public static bool CheckSerializableType(Type type, out string error)
        {
            // The checks run in order (null, the Serializable flag, then the constructor rule);
            // the first failure's message is returned and the later checks are skipped. On success
            // error is string.Empty, never null.
            if (type == null)
            {
                // Only the message text of an ArgumentNullException is taken; nothing is thrown
                // here.
                error = new ArgumentNullException("type").Message;
                return false;
            }

            if (!type.IsSerializable)
            {
                error = string.Format(Resources.XmlSerializableTypeException, type.FullName, type.Assembly.FullName);
                return false;
            }

            if (!CheckParameterlessConstructor(type))
            {
                error = string.Format(Resources.XmlParameterlessConstructorException, type.FullName);
                return false;
            }

            error = string.Empty;
            return true;
        }

        /// <summary>
        /// Throwing form, used by GetSerializationInfo. It returns true or throws
        /// SerializationException carrying the same message.
        /// </summary>
        public static bool CheckSerializableType(Type type)
        {
            string exceptionMessage;
            if (!SerializationHelper.CheckSerializableType(type, out exceptionMessage))
                throw new SerializationException(exceptionMessage);
            return true;
        }

        private static bool VerifyNCName(string name)
        {
            // XmlConvert.EncodeLocalName escapes every character not allowed in an XML local name,
            // so the name is valid only if encoding leaves it unchanged. For example, the brackets
            // in "Vertex[][]" get escaped, and the check fails.
            return XmlConvert.EncodeLocalName(name) == name;
        }

        public static string GetLocalName(object obj)
        {
            Argument.IsNotNull("obj", obj);
            return GetLocalName(obj.GetType());
        }

        public static string GetLocalName(Type type)
        {
            Argument.IsNotNull("type", type);
            string name = type.Name;
            // A name from XmlTypeData overrides the CLR type name.
            XmlTypeData xmlTypeData = XmlTypeData.FromType(type);
            if (xmlTypeData != null)
                name = xmlTypeData.Name;
            // Array types with invalid names are written as "array"; any other invalid name
            // becomes "INVALID_NCNAME".
            if (!VerifyNCName(name))
            {
                // Arrays are named, for example: 'Vertex[][]'
                if (type.IsArray)
                    return "array";
                else
                    name = "INVALID_NCNAME";
            }
            return name;
        }

        public static object GetRealObject(object obj)
        {
            // A DynamicProxy is replaced by its UserObject, so namespaces and types are taken from
            // the wrapped object rather than from the proxy.
            DynamicProxy proxy = obj as DynamicProxy;
            if (proxy != null)
                return proxy.UserObject;
            return obj;
        }

        /// <summary>
        /// These three fields form a one-entry cache for GetType: the last type name, assembly name
        /// and resulting type. Being thread-static, each thread has its own copy, starting as null,
        /// so no lock is needed.
        /// </summary>
        [ThreadStatic]
        private static string LastType;
        [ThreadStatic]
        private static string LastAssembly;
        [ThreadStatic]
        private static Type LastReturnedType;

        /// <summary>
        /// A one-entry, per-thread cache for GetNamespsace. The assembly is compared by reference.
        /// </summary>
        [ThreadStatic]
        private static Assembly GetNamespsace_lastAssembly;
        [ThreadStatic]
        private static string GetNamespsace_lastNamespaceOfLastAssembly;
        /// <summary>
        /// SerializeType strips this prefix from assembly names, and FindAssemblyFullName tries it
        /// again when resolving a simple name.
        /// </summary>
        const string OblaLioPrefix = "OblaLio.";

        /// <summary>
        /// Returns the lowercased simple assembly name, for example "oblalio.bulk" for
        /// "OblaLio.Bulk". A repeat call on the same thread with the same assembly skips GetName.
        /// </summary>
        public static string GetNamespsace(Assembly assembly)
        {
            if (assembly == GetNamespsace_lastAssembly)
                return GetNamespsace_lastNamespaceOfLastAssembly;

            GetNamespsace_lastAssembly = assembly;
            GetNamespsace_lastNamespaceOfLastAssembly = assembly == null ? string.Empty : LoadingNamespaces.GetAssemblyNameKey(assembly.GetName());
            return GetNamespsace_lastNamespaceOfLastAssembly;
        }

        public static string GetNamespaceURI(Type type)
        {
            if (type == null)
                return string.Empty;
            // Example: a type in assembly "OblaLio.Bulk" gives "urn:oblalio.bulk".
            // ParseAssemblyName reverses this to "oblalio.bulk".
            return "urn:" + GetNamespsace(type.Assembly);
        }

        public static string GetNamespaceURI(object obj)
        {
            if (obj == null)
                return string.Empty;
            // The object is unwrapped before taking its type, so a proxied object gets its user
            // object's namespace.
            obj = GetRealObject(obj);
            return GetNamespaceURI(obj.GetType());
        }

        public static string ParseAssemblyName(string namespaceURI)
        {
            if (string.IsNullOrEmpty(namespaceURI))
                return string.Empty;
            // Empty parts are removed, so "urn:nom" and "urn::nom" both give "nom". "urn:a:b"
            // (three parts), "urn:" (one part) and anything not starting with "urn" give
            // string.Empty.
            string[] urnSplit = namespaceURI.Split(":".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (urnSplit.Length != 2 || urnSplit[0] != "urn")
                return string.Empty; // Not our urn format

            return urnSplit[1];
        }

        internal static object CreateInstance(Type type, StreamingContext context)
        {
            // The cached delegate, where one exists, both constructs the object and runs its
            // OnDeserializing callback with the given context. Otherwise the object is created by
            // reflection with an empty argument list.
            OneArgumentConstructor<StreamingContext> constructor = XmlConstructionHelper.GetParameterlessConstructorWithOnDeserializingCallback(type);
            if (constructor != null)
                return constructor(context);

            return CreateInstance(type, Collections.EmptyArray<Type>.Default);
        }

        internal static object CreateInstance(Type type, object[] args)
        {
            return TypeHelper.CreateInstance(type, args);
        }

        internal static Array CreateArray(Type elementType, int arrayRank, int count)
        {
            Array array;
            OneArgumentConstructor<int> constructor;

            // Only rank-1 arrays have a fast constructor; other ranks are created by reflection
            // with one length argument per dimension.
            if (arrayRank == 1)
                constructor = XmlConstructionHelper.GetOneDimensionalArrayConstructor(elementType);
            else
                constructor = null;

            if (constructor != null)
            {
                array = (Array)constructor(count);
            }
            else
            {
                Type arType = elementType.MakeArrayType(arrayRank);
                // Enumerable.Repeat supplies one boxed count per dimension, matching the array
                // type's constructor that takes one length per rank.
                array = (Array)SerializationHelper.CreateInstance(arType, Enumerable.Repeat<object>(count, arrayRank).ToArray());
            }

            return array;
        }

        [Conditional("DEBUG")]
        public static void DebugCheckFieldValue(Type fieldType, object fieldValue)
        {
            if (fieldType == typeof(Nullable<Color>))
            {
            }
        }

        /// <summary>
        /// Picks a converter once so that repeated conversions between the same pair of types can
        /// skip the lookups. The source type's ConvertTo is preferred over the result type's
        /// ConvertFrom, and None is returned when neither claims the pair. The four-argument
        /// TryConvertTo takes the result.
        /// </summary>
        public static TypeConverterToUse GetTypeConverterToUse(Type fromValueType, Type resultType)
        {
            TypeConverter sourceValueConverter = SerializationHelper.GetConverter(fromValueType);
            if (sourceValueConverter != null && sourceValueConverter.CanConvertTo(resultType))
                return new TypeConverterToUse(sourceValueConverter, TypeConverterDirection.DoConvertTo);

            TypeConverter resultValueConverter = SerializationHelper.GetConverter(resultType);
            if (resultValueConverter != null && resultValueConverter.CanConvertFrom(fromValueType))
                return new TypeConverterToUse(resultValueConverter, TypeConverterDirection.DoConvertFrom);

            return TypeConverterToUse.None;
        }

        public static bool TryConvertTo(object valueToConvert, System.Type resultType, out object result)
        {
            result = null;

            // The order is: already an instance, surrogate, source converter, result converter,
            // then IConvertible. The first step that applies decides the result.
            if (valueToConvert == null || resultType == null)
                return false;

            // No conversion happens when the value already fits, including a subclass instance or
            // an interface it implements.
            if (resultType.IsInstanceOfType(valueToConvert))
            {
                result = valueToConvert;
                return true;
            }

            ISerializationSurrogate surrogate = valueToConvert as ISerializationSurrogate;
            if (surrogate != null)
                return SerializationHelper.TryConvertTo(result = surrogate.SetObjectData(null, null, default(StreamingContext), null), resultType, out result);

            Type valueType = valueToConvert.GetType();

            TypeConverter sourceValueconverter = SerializationHelper.GetConverter(valueType);
            if (sourceValueconverter != null)
            {
                // TypeConverter is generally set up to convert for strings only in invariant.  Our SpecialCase typeConverters also fail for non-string types
                if (sourceValueconverter.CanConvertTo(resultType))
                {
                    // For string targets the invariant string form is used. Example: int 5 →
                    // Int32Converter → "5"; a double 1.5 gives "1.5" even under a culture that
                    // writes a comma.
                    result = TypeHelper.IsString(resultType) ? sourceValueconverter.ConvertToInvariantString(valueToConvert) : sourceValueconverter.ConvertTo(valueToConvert, resultType);
                    return true;
                }
            }

            TypeConverter resultValueConverter = SerializationHelper.GetConverter(resultType);
            if (resultValueConverter != null)
            {
                // TypeConverter is generally set up to convert for strings only in invariant.  Our SpecialCase typeConverters also fail for non-string types
                if (resultValueConverter.CanConvertFrom(valueType))
                {
                    // Example: string "1.5" to double. StringConverter cannot convert to double,
                    // so this branch runs: DoubleConverter.CanConvertFrom(string) is true, and
                    // ConvertFromInvariantString gives 1.5 whatever the current culture.
                    result = TypeHelper.IsString(valueType) ? resultValueConverter.ConvertFromInvariantString((string)valueToConvert) : resultValueConverter.ConvertFrom(valueToConvert);
                    return true;
                }
            }

            IConvertible iConvertFrom = valueToConvert as IConvertible;
            if (iConvertFrom != null)
            {
                try
                {
                    // Only InvalidCastException is caught. FormatException or OverflowException
                    // still propagate, for example "abc" to int, or 300 to byte.
                    result = System.Convert.ChangeType(iConvertFrom, resultType, System.Globalization.CultureInfo.InvariantCulture);
                    return true;
                }
                catch (InvalidCastException)
                { }
            }

            return false;
        }

        /// <summary>
        /// Like the three-argument overload, but with a converter chosen earlier by
        /// GetTypeConverterToUse. There is no surrogate step and no per-call converter lookup. The
        /// IConvertible fallback is limited to value-type targets, so a string target that the
        /// converter rejects returns false.
        /// </summary>
        public static bool TryConvertTo(object valueToConvert, System.Type resultType, TypeConverterToUse typeConverterToUse, out object result)
        {
            result = null;

            if (valueToConvert == null || resultType == null)
                return false;

            if (resultType.IsInstanceOfType(valueToConvert))
            {
                result = valueToConvert;
                return true;
            }

            if (!typeConverterToUse.IsEmpty)
            {
                if (typeConverterToUse.Convert(valueToConvert, resultType, out result))
                    return true;
            }

            IConvertible iConvertFrom = valueToConvert as IConvertible;
            if (iConvertFrom != null && resultType.IsValueType)
            {
                try
                {
                    result = System.Convert.ChangeType(iConvertFrom, resultType, System.Globalization.CultureInfo.InvariantCulture);
                    return true;
                }
                catch (InvalidCastException)
                { }
            }

            return false;
        }

        public static string ConvertSimpleValueToString(object value)
        {
            object result;
            if (SerializationHelper.TryConvertTo(value, typeof(string), out result))
                return (string)result;
            // Falls back on the value's own ToString, which follows that type's formatting rather
            // than an invariant converter.
            return value.ToString(); // last chance
        }

        public static string ConvertSimpleValueToString(object value, TypeConverterToUse typeConverterToUse)
        {
            object result;
            if (SerializationHelper.TryConvertTo(value, typeof(string), typeConverterToUse, out result))
                return (string)result;
            return value.ToString(); // last chance
        }

        private static SerializationInfo CreateSerializationInfo(Type type)
        {
            // Every info built here carries FormatterConverter, so later Get calls on it use
            // TryConvertTo.
            return new SerializationInfo(type, SerializationHelper.FormatterConverter);
        }

        public static SerializationInfo GetSerializationInfo(object obj, out Type type)
        {
            Type infoType;
            // infoType is computed only when asked for and is discarded here.
            return SerializationHelper.GetSerializationInfo(obj, out type, false, out infoType);
        }

        public static SerializationInfo GetSerializationInfo(object obj, out Type type, bool wantInfoType, out Type infoType)
        {
            // The type comes from XmlTypeData and can differ from obj.GetType(). It must pass
            // CheckSerializableType, or a SerializationException ends the call before anything is
            // written.
            type = XmlTypeData.FromObject(obj);
            infoType = null; // Use this if we can't find the preferred one
            CheckSerializableType(type);

            ISerializable serializable = obj as ISerializable;
            if (serializable == null)
            {
                // A non-ISerializable object whose class carries XmlSurrogateAttribute is handled
                // by creating an instance of the XmlTypeData type with its parameterless
                // constructor. If that instance is an ISerializationSurrogate, it fills an info
                // typed to itself. In every other non-ISerializable case null is returned, meaning
                // no info was produced.
                if (obj.GetType().GetCustomAttribute<XmlSurrogateAttribute>() != null)
                {
                    object surrogate = Activator.CreateInstance(type);
                    ISerializationSurrogate serializationSurrogate = surrogate as ISerializationSurrogate;
                    if (serializationSurrogate != null)
                    {
                        SerializationInfo surrogateInfo = CreateSerializationInfo(surrogate.GetType());
                        serializationSurrogate.GetObjectData(obj, surrogateInfo, default(StreamingContext));
                        return surrogateInfo;
                    }
                }
                return null;
            }

            try
            {
                Type actualType = obj.GetType();
                SerializationInfo info = CreateSerializationInfo(actualType);
                // The (info, type) pair is recorded before GetObjectData runs, so that code inside
                // GetObjectData can record a different type for this info through
                // DeserializationProxy. The value is read back below.
                DeserializationProxy.SetCurrentSerializationInfoType(info, actualType);
                serializable.GetObjectData(info, default(StreamingContext));

                if (wantInfoType)
                {
                    /* Now select the serialization type from several choices. 
                    Look for the last SetCurrentSerializationInfoType call to see 
                    what actual type was set and, if and only if the info is the 
                    same that we are using for GetObjectData, then use it. */
                    SerializationInfo infoOfType;
                    Type infoOfOtherType;
                    // The recorded type is accepted only if it belongs to this same info instance
                    // and the info's FullTypeName and AssemblyName equal that type's names.
                    if (DeserializationProxy.GetCurrentSerializationInfoType(out infoOfType, out infoOfOtherType))
                        if (infoOfType == info && infoOfOtherType != null)
                            if (SerializationHelper.AreConsistent(info, infoOfOtherType))
                                infoType = infoOfOtherType;

                    /* If we lost track of the proper info type, take the type named by the info. */
                    if (infoType == null)
                        infoType = SerializationHelper.GetSerializingType(info);
                }

                return info;
            }
            catch (Exception ex)
            {
                // The exception is written to Trace and then rethrown unchanged, keeping its
                // stack.
                Trace.WriteLine(ex);
                throw;
            }
            finally
            {
                // Cleared in finally, so the recorded pair never carries over into the next call,
                // even after an exception.
                DeserializationProxy.SetCurrentSerializationInfoType(null, null);
            }
        }

        public static object CreateDefaultValue(Type type)
        {
            // This covers any array, not only byte[]. Example: int[,] gives an empty 0×0 array,
            // string gives "", int gives 0 through CreateInstance, and other reference types give
            // null.
            if (type.IsArray) // byte[] array
                return SerializationHelper.CreateArray(type.GetElementType(), type.GetArrayRank(), 0);
            if (TypeHelper.IsString(type))
                return string.Empty;
            if (type.IsValueType)
                return CreateInstance(type, new StreamingContext());
            return null;
        }

        public static SerializationEntry? FindSerializationEntry(string name, SerializationInfo info)
        {
            // A linear scan using exact, case-sensitive name equality. It returns the first match,
            // or null when the name is absent.
            SerializationInfoEnumerator mem = info.GetEnumerator();
            while (mem.MoveNext())
            {
                SerializationEntry entry = mem.Current;
                if (entry.Name == name)
                    return entry;
            }

            return null;
        }

        public static bool ContainsSerializationEntry(string name, SerializationInfo info)
        {
            return FindSerializationEntry(name, info).HasValue;
        }

        public static void AddSerializationEntry(SerializationInfo info, string name, object value)
        {
            // SerializationInfo.AddValue throws SerializationException if the name is already
            // present. Callers that may add a name twice can check ContainsSerializationEntry
            // first.
            info.AddValue(name, value);
        }

        private class MemoryStreamContainer
        {
            /// <summary>
            /// Describes a member named "stream" of type MemoryStream, so the serializer has field
            /// metadata for the one known type that GetFieldEntryOfKnownType serves. The
            /// constructor is private and only static members are used.
            /// </summary>
            public static readonly KeyValuePair<string, XmlFieldData> MemoryStreamEntry;
            public MemoryStream stream = null;

            static MemoryStreamContainer()
            {
                // Built in the static constructor, so the FieldInfo is looked up once. The empty
                // XmlAttributes carry no XML overrides.
                MemoryStreamEntry = new KeyValuePair<string, XmlFieldData>("stream", new XmlFieldData(typeof(MemoryStreamContainer).GetField("stream"), new XmlAttributes()));
            }

            public static bool IsStreamEntry(MemberInfo info)
            {
                // Compares member names only, so any member named "stream" matches. A null member
                // gives false.
                return info != null ? info.Name == MemoryStreamEntry.Value.MemberInfo.Name : false;
            }

            MemoryStreamContainer()
            {
            }
        }

        private static void ListTypes(Assembly assembly)
        {
            foreach (Module module in Assembly.GetExecutingAssembly().GetModules())
            {
                module.FindTypes(delegate (Type m, object filterCriteria)
                {
                    return false;
                }, null);
            }
            foreach (AssemblyName assemblyName in assembly.GetReferencedAssemblies())
            {
                ListTypes(Assembly.ReflectionOnlyLoad(assemblyName.FullName));
            }
        }

        public static void ListTypes()
        {
            ListTypes(Assembly.GetEntryAssembly());
        }

        public static bool IsOblaLioAssembly(Assembly assembly)
        {
            AssemblyProductAttribute attribute = assembly == null ? null : assembly.GetCustomAttribute<AssemblyProductAttribute>();
            // Requires the product attribute to equal "OblaLio" exactly (ordinal, case-sensitive).
            // A null assembly or a missing attribute gives false.
            return attribute != null && attribute.Product == "OblaLio";
        }

        #region Searching
        private static bool IsSerializableType(Type type)
        {
            if (type == null)
                return false;
            if (type.IsSerializable)
                return true;
            return false;
        }

        private static bool ContainsNoGenericParameters(Type type)
        {
            if (type == null)
                return false;
            if (type.ContainsGenericParameters)
                return false;
            return true;
        }

        /// <summary>
        /// The search predicates below combine three tests: null rejected, open generic parameters
        /// rejected (or, for the definition variants, a generic type definition required), then the
        /// Serializable flag, with interfaces also accepted in the "OrInterface" variants.
        /// </summary>
        private static bool IsSerializableWithNoGenericParameters(Type type)
        {
            if (type == null)
                return false;
            if (type.ContainsGenericParameters)
                return false;
            if (type.IsSerializable)
                return true;
            return false;
        }

        private static bool IsSerializableOrInterfaceWithNoGenericParameters(Type type)
        {
            if (type == null)
                return false;
            if (type.ContainsGenericParameters)
                return false;
            if (type.IsSerializable)
                return true;
            if (type.IsInterface)
                return true;
            return false;
        }

        private static bool IsSerialisableOrInterfaceGenericTypeDefinition(Type type)
        {
            if (type == null)
                return false;
            if (!type.IsGenericTypeDefinition)
                return false;
            if (type.IsSerializable)
                return true;
            if (type.IsInterface)
                return true;
            return false;
        }

        private static bool IsSerialisableGenericTypeDefinition(Type type)
        {
            if (type == null)
                return false;
            if (!type.IsGenericTypeDefinition)
                return false;
            if (type.IsSerializable)
                return true;
            return false;
        }

        /// <remarks>
        /// Returns the types that match the full string.
        /// </remarks>
        private static ICollection<Type> FindSerializableType(string name, Assembly assembly)
        {
            // Finds serializable, closed types in one assembly whose CLR simple name or XML name
            // equals name.
            return FindAssemblyType(name, assembly, delegate (Type t)
            {
                return IsSerializableWithNoGenericParameters(t);
            }, null);
        }

        private static ICollection<Type> FindAssemblyType(string name, Assembly assembly, Predicate<Type> filter, Predicate<Type> slowFilter)
        {
            return FindAssemblyType(name, true, assembly, filter, slowFilter);
        }

        private static ICollection<Type> FindAssemblyType(Assembly assembly, Predicate<Type> filter, Predicate<Type> slowFilter)
        {
            return FindAssemblyType(null, false, assembly, filter, slowFilter);
        }

        /// <summary>
        /// This is the core module scan. The order is the useName flag, filter, CLR-name match,
        /// XmlTypeData requirement, XML-name match, then slowFilter. With useName false, any type
        /// passing filter that has XmlTypeData and passes slowFilter is returned.
        /// </summary>
        private static ICollection<Type> FindAssemblyType(string name, bool useName, Assembly assembly, Predicate<Type> filter, Predicate<Type> slowFilter)
        {
            if (assembly == null)
                return EmptyCollection<Type>.Default;

            List<Type> list = new List<Type>();
            foreach (Module module in assembly.GetModules())
            {
                try
                {
                    list.AddRange(module.FindTypes(delegate (Type type, object filterCriteria)
                    {
                        // list holds matches from modules already scanned, so a type found again
                        // is not added twice.
                        if (type == null || list.Contains(type))
                            return false;
                        if (filter != null && !filter(type))
                            return false;
                        // Module.FilterTypeName compares the type's simple name with the criteria,
                        // allowing a trailing '*' wildcard. A CLR-name match is accepted here,
                        // before the XmlTypeData and slowFilter checks.
                        if (useName && Module.FilterTypeName(type, filterCriteria))
                            return true;
                        XmlTypeData xmlTypeData = XmlTypeData.FromType(type);
                        if (xmlTypeData == null)
                            return false;
                        // Without a CLR-name match, a type qualifies only through its XmlTypeData
                        // name.
                        if (useName && xmlTypeData.Name != name)
                            return false;
                        if (slowFilter != null && !slowFilter(type))
                            return false;
                        return true;
                    }, name));
                }
                catch (ReflectionTypeLoadException ex)
                {
                    bool didSomething = false;
                    if (useName)
                    {
                        // ReflectionTypeLoadException.Types holds the types that did load, with
                        // null in place of the failures. Those are matched on XML name and
                        // slowFilter only.
                        foreach (Type type in ex.Types) // This includes Nulls for types that had errors loading
                        {
                            if (type == null) continue;

                            XmlTypeData xmlTypeData = XmlTypeData.FromType(type);
                            if (xmlTypeData == null)
                                continue;
                            if (xmlTypeData.Name != name)
                                continue;

                            if (slowFilter != null && !slowFilter(type))
                                continue;

                            list.Add(type);
                            didSomething = true;
                        }
                    }
                    if (didSomething)
                        continue;
                    // A warning is recorded whenever nothing was recovered from a failing module,
                    // which includes every failing module in a search without a name.
                    SerializationError.Add(Resources.NotCompletelyLoaded, StatusMessageType.Warning);
                }
            }
            return list;
        }

        private static ICollection<Type> SearchSerializableType(string name)
        {
            // Given a qualified name, find the possible matches
            return SearchType(name, delegate (Type t)
            {
                // Searches every namespace assembly for closed, serializable types with the given
                // CLR or XML name. GetType uses this as its namespace-independent fallback.
                return IsSerializableWithNoGenericParameters(t);
            }, null);
        }

        static ICollection<Type> SearchType(string name)
        {
            return SearchType(name, new Predicate<Type>(ContainsNoGenericParameters), null);
        }

        private static ICollection<Type> SearchType(string name, Predicate<Type> filter, Predicate<Type> slowFilter)
        {
            // An empty or null name gives null, not an empty collection.
            if (string.IsNullOrEmpty(name))
                return null;

            List<Type> types = new List<Type>();
            // Enumerating NamespaceAssemblies triggers the one-time graph expansion and holds
            // namespaceDictionary's lock for the whole loop.
            foreach (Assembly assembly in NamespaceAssemblies)
            {
                CollectionHelper.AddAssertUnique(types, FindAssemblyType(name, assembly, filter, slowFilter));
            }
            return types;
        }

        private static ICollection<Type> SearchType(Predicate<Type> filter, Predicate<Type> slowFilter)
        {
            List<Type> types = new List<Type>();
            foreach (Assembly assembly in NamespaceAssemblies)
            {
                CollectionHelper.AddAssertUnique(types, FindAssemblyType(assembly, filter, slowFilter));
            }
            return types;
        }

        public static ICollection<Type> DebugSearchTypesOfType(params Type[] baseTypes)
        {
            return DebugSearchTypesOfType(baseTypes, null);
        }

        public static ICollection<Type> DebugSearchTypesOfType(ICollection<Type> baseTypes, ICollection<Type> typesToExclude)
        {
            if (baseTypes == null || baseTypes.Count == 0)
                return EmptyCollection<Type>.Default;

            // With two arguments this binds to the SearchType(filter, slowFilter) overload: filter
            // is null and the delegate becomes slowFilter. Only types with XmlTypeData are tested.
            // A type is kept if it is assignable to every non-null base type and to none of the
            // exclusions. Example: bases {IA, IB} keep only XML types implementing both. Null
            // bases are skipped, so an all-null list keeps every XML type.
            return SerializationHelper.SearchType(null, delegate (Type theType)
            {
                foreach (Type baseType in baseTypes)
                {
                    if (baseType == null)
                        continue;
                    if (!baseType.IsAssignableFrom(theType))
                        return false;
                }
                if (typesToExclude != null)
                {
                    foreach (Type theTypeToExclude in typesToExclude)
                    {
                        if (theTypeToExclude == null)
                            continue;
                        if (theTypeToExclude.IsAssignableFrom(theType))
                            return false;
                    }
                }
                return true;
            });
        }

        [Conditional("DEBUG")]
        private static void WriteNagMessageAboutSlowRetrieval(string name)
        {
        }

        #endregion

        #region SerializeType Name serialization
        public static IEnumerable<Assembly> NamespaceAssemblies
        {
            get
            {
                // Reading this property runs the one-time graph expansion and filters to
                // assemblies whose product attribute is "OblaLio".
                return namespaceDictionary.Assemblies;
            }
        }

        /// <summary>
        /// Returns the assembly qualified name of the type without version, culture and public key token,
        /// for example: ShapeDefHelper, Bulk
        /// </summary>
        public static string SerializeType(Type type)
        {
            if (type == null)
                return string.Empty;
            // The assembly's simple name is used and version details stripped, so saved names
            // survive version changes; e.g. "OblaLio.Bulk" is written as "Bulk".
            return ConvertAssemblyNames(SimplifyTypeName(Assembly.CreateQualifiedName(type.Assembly.GetName().Name, type.FullName)), delegate (string assemblyName)
            {
                // Drop the "OblaLio." prefix of the assembly name; it is added back when loading.
                return StringHelper.RemovePrefix(assemblyName, SerializationHelper.OblaLioPrefix);
            });
        }

        // Remove the version info from the assembly
        public static string SimplifyTypeName(string typeName)
        {
            // Without any '=' there is nothing to strip.
            if (typeName.IndexOf('=') < 0)
                return typeName;
            // Splitting on space, comma and brackets isolates tokens such as "Version=...". Each
            // one is removed together with its leading ", ", so "A, Lib, Version=...,
            // Culture=neutral, PublicKeyToken=null" becomes "A, Lib". A token not preceded by ", "
            // is left in place.
            foreach (string member in typeName.Split(" ,[]".ToCharArray(), StringSplitOptions.RemoveEmptyEntries))
            {
                if (member.StartsWith("Version=") || member.StartsWith("Culture=") || member.StartsWith("PublicKeyToken="))
                    typeName = typeName.Replace(", " + member, string.Empty);
            }
            return typeName;
        }

        // Handle the case for inputs that give generics: this includes {OblaLio.Collections.KeyedCollectionBase`2[[Key, OblaLio.Public],[Entry, OblaLio.Public]]}
        public static Type DeserializeType(string typeName)
        {
            // The public form rejects interfaces and generic definitions and applies no extra
            // filter. Interfaces are allowed only when the generic relocation path resolves
            // argument types.
            return DeserializeType(typeName, false, false, null);
        }

        private static Type DeserializeType(string typeName, bool allowInterfaces, bool isGenericTypeDefinition, Predicate<Type> extraFilter)
        {
            if (string.IsNullOrEmpty(typeName))
                return null;

            string replacementName;
            // The replacement is applied before the name is expanded, so a key must match the
            // saved short form.
            if (knownReplacementNames.TryGetValue(typeName, out replacementName))
                typeName = replacementName;

            // Expands each short assembly name, so that for example "Bulk" becomes the full name
            // of the loaded "OblaLio.Bulk", letting Type.GetType bind to the loaded assembly.
            string qualifiedName = ConvertAssemblyNames(typeName, GetAssemblyFullName);
            Type type = Type.GetType(qualifiedName);
            if (type == null && !string.IsNullOrEmpty(typeName) && typeName.Contains("ISpecialResultsSolution, Nom"))
            {
                // string.Replace changes every occurrence of "Nom" in the name, not only the
                // assembly part, before the name is expanded again.
                typeName = typeName.Replace("Nom", "SRNominal");

                qualifiedName = ConvertAssemblyNames(typeName, GetAssemblyFullName);
                type = Type.GetType(qualifiedName);
            }

            if (type == null) // Type was not found so now attempt the slow search mechanism.
                type = FindRelocatedType(qualifiedName, typeName, allowInterfaces, isGenericTypeDefinition, extraFilter);
            return type;
        }

        /// <summary>
        /// Rewrites every assembly name in a type name through converter. An assembly name runs
        /// from each ", " to the next ']' or to the end. Example: "G`1[[A, Bulk]], Core" calls the
        /// converter on "Bulk", then on "Core".
        /// </summary>
        private static string ConvertAssemblyNames(string typeName, Converter<string, string> converter)
        {
            int currentIndex = 0;
            while (currentIndex < typeName.Length)
            {
                int separatorIndex = typeName.IndexOf(", ", currentIndex);
                if (separatorIndex < 0)
                    return typeName;

                int startIndex = separatorIndex + ", ".Length;
                int endIndex = typeName.IndexOf(']', startIndex);
                if (endIndex < 0)
                    endIndex = typeName.Length;

                string assemblyName = typeName.Substring(startIndex, endIndex - startIndex);
                string convertedName = converter(assemblyName);
                // The converted name is spliced in place, so the string's length can change on
                // every pass.
                typeName = typeName.Substring(0, startIndex) + convertedName + typeName.Substring(endIndex);
                // Shift the end index by the change in length so scanning resumes right after the
                // converted name; e.g. replacing "Bulk" (4) with "OblaLio.Bulk" (13) moves it 9
                // characters on.
                endIndex += convertedName.Length - assemblyName.Length;

                // Scanning resumes after the converted name. The ", " separators inside a full
                // name such as "OblaLio.Bulk, Version=..., Culture=..." are therefore not treated
                // as further assembly names.
                currentIndex = endIndex;
            }
            return typeName;
        }

        /// <summary>
        /// Carries the resolved argument types into the generic-definition search. There it serves
        /// as the slowFilter, so only definitions that can be closed over those arguments survive.
        /// </summary>
        private sealed class FindRelocatedGenericBaseTypeFilter
        {
            private bool allowInterfaces;
            private string genericBaseName;
            private Type[] newInnerTypeArray;
            public FindRelocatedGenericBaseTypeFilter(bool allowInterfaces, string genericBaseName, Type[] newInnerTypeArray)
            {
                this.allowInterfaces = allowInterfaces;
                this.genericBaseName = genericBaseName;
                this.newInnerTypeArray = newInnerTypeArray;
            }

            public bool Filter(Type testType)
            {
                if (testType == null)
                    return false;
                // A candidate passes only if MakeGenericTypeFromBaseTypeAndParameters can build a
                // closed type that meets the same serializable-or-interface rule used for the
                // final result.
                return null != MakeGenericTypeFromBaseTypeAndParameters(allowInterfaces, newInnerTypeArray, testType); 
            }
        }

        private static int firstCall = 1;

        [Conditional("DEBUG")]
        private static void TestGenericNameDecomposition()
        {
            if (!DebugKeys.ContainsKey("DebugTestRelocatedTypeDeserialization"))
                return;

            Interlocked.Exchange(ref firstCall, 0);
        }

        [Conditional("DEBUG")]
        private static void DoTestSerializeDeserialize()
        {
        }

        [Conditional("DEBUG")]
        private static void DoTestGenericNameDecomposition()
        {
        }

        private static string ReconstructGenericName(string beginning, IList<string> innerTypes, string end)
        {
            string returnName = null;
            try
            {

                // With no inner types, the result is beginning and end joined by a single space.
                if (innerTypes == null || innerTypes.Count < 1)
                    return String.Format("{0} {1}", beginning, end);
                StringBuilder builder = new StringBuilder();
                if (beginning != null)
                    builder.Append(beginning);
                builder.Append("[");
                // Builds "beginning[[a],[b]]end", skipping null pieces. Example: ("G`2", ["A, X",
                // "B, Y"], ", Z") gives "G`2[[A, X],[B, Y]], Z".
                bool skipDelimiter = true;

                foreach (string piece in innerTypes)
                {
                    if (piece == null)
                        continue;
                    if (skipDelimiter == false)
                        builder.Append(","); // Separator char
                    skipDelimiter = false;
                    builder.Append("[");
                    builder.Append(piece);
                    builder.Append("]");
                }
                builder.Append("]");
                if (end != null)
                    builder.Append(end);

                returnName = builder.ToString();

                return returnName;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private static string GetPiece(string value, int pos)
        {
            try
            {

                if (null == value)
                    return null;

                // Substring throws ArgumentOutOfRangeException when pos is past the end; a pos
                // equal to the length gives "".
                string s1 = value.Substring(pos);
                if (null == s1)
                    return null;
                return s1.Trim();
            }
            catch (Exception)
            {
                throw;
            }
        }

        private static string GetPiece(string value, int pos, int nextPos)
        {
            try
            {
                if (null == value)
                    return null;

                // This takes the text between pos and nextPos, trimmed. It throws if nextPos is
                // less than pos.
                string s1 = value.Substring(pos, nextPos - pos);
                if (null == s1)
                    return null;
                return s1.Trim();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the name of the generic type definition from an assembly qualified generic type name,
        /// that is the name without its generic arguments.
        /// <example>GeneralXYZ`3[[Track.Color, Shape],[Track.Position, Shape],[Track.Neighbor, Shape]]</example>
        /// For this input, returns 'GeneralXYZ`3'.
        /// </summary>
        private static string ExtractGenericBaseNameFromGenericName(string typeName)
        {
            if (string.IsNullOrEmpty(typeName))
                return typeName;
            try
            {

                string head;
                string[] innerTypes;
                string tail;
                if (!SerializationHelper.DecomposeGenericName(typeName, out head, out innerTypes, out tail))
                    return typeName;

                // Head and tail are joined without the argument list. Example: "G`2[[A, X],[B,
                // Y]], Z" gives "G`2, Z". If the name cannot be decomposed, it is returned
                // unchanged.
                string genericTypeName = string.Format("{0}{1}", head, tail);
                if (!string.IsNullOrEmpty(genericTypeName))
                    return genericTypeName;

                return typeName; // In this case just return the original
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        ///    <para>Splits a generic type name into the part before the generic arguments, the names of the generic arguments and the part after them.</para>
        ///    <para>Returns false if the name has no generic arguments, no leading part or unbalanced brackets.</para>
        /// <example>ToolDef+ManualPickSelectionMatch`1[[ConstructionGeometryDef+ConstructionTangentModifier, Bulk],[System.Int32, mscorlib]], Bulk</example>
        /// </summary>
        private static bool DecomposeGenericName(string inName, out string head, out string[] innerTypes, out string tail)
        {
            if (null == inName)
                return TryGetHelper.Failed(out head, out innerTypes, out tail);

            try
            {
                LazyList<string> innerTypesList = new LazyList<string>();

                // countBrackets is the bracket depth. startType marks where the current generic
                // argument's text begins and is used only at depth 2.
                int countBrackets = 0;
                int startType = -1;

                head = null;
                tail = null;

                int startIndex = 0;
                bool again = true;
                // Trace for "G`2[[A, X],[B, Y]], Z". The '[' at depth 0 sets head "G`2". The '['
                // at depth 1 sets startType. The ']' at depth 2 collects "A, X", then "B, Y". The
                // ']' at depth 1 needs empty text before it. With no brackets left, tail becomes
                // ", Z".
                while (again)
                {
                    int indexBracket = inName.IndexOfAny(new char[2] { '[', ']' }, startIndex);

                    // No more brackets (or a leading one): the rest is the head or the tail.
                    if (indexBracket < 1)
                    {
                        // The remaining text is trimmed. It becomes head if no bracket was seen,
                        // or tail on the first pass after the arguments. Tail is "" if nothing
                        // remains.
                        string last = GetPiece(inName, startIndex);
                        if (null == head)
                            head = last;
                        else if (null != tail)
                            break;
                        else
                            tail = null == last ? string.Empty : last;
                        break;
                    }

                    if (inName[indexBracket] == '[')
                    {
                        if (countBrackets == 0)
                        {
                            // Only one top-level argument list is allowed. A second '[' at depth
                            // 0, as in "G`1[[A, X]][]", fails.
                            if (null == head)
                                head = GetPiece(inName, startIndex, indexBracket);
                            else
                                return TryGetHelper.Failed(out head, out innerTypes, out tail);  //bad syntax
                        }
                        else if (countBrackets == 1)
                        {
                            // Start of a generic argument name
                            startType = indexBracket + 1;
                        }
                        ++countBrackets;
                    }
                    else if (inName[indexBracket] == ']')
                    {
                        if (countBrackets == 0)
                        {
                            // A ']' at depth 0 has no matching '['.
                            return TryGetHelper.Failed(out head, out innerTypes, out tail);
                        }
                        else if (countBrackets == 1)
                        {
                            // This closes the argument list. Only whitespace may sit between the
                            // last argument's ']' and this one.
                            string middle = GetPiece(inName, startIndex, indexBracket);
                            if (!string.IsNullOrEmpty(middle))
                                return TryGetHelper.Failed(out head, out innerTypes, out tail);  //bad syntax
                        }
                        else if (countBrackets == 2)
                        {
                            // This closes one argument. An empty "[]" argument fails.
                            string middle = GetPiece(inName, startType, indexBracket);
                            if (string.IsNullOrEmpty(middle))
                                return TryGetHelper.Failed(out head, out innerTypes, out tail);  //bad syntax
                            innerTypesList.Add(middle);
                            startType = -1;
                        }

                        --countBrackets;
                        if (countBrackets < 0)
                            return TryGetHelper.Failed(out head, out innerTypes, out tail);
                    }

                    startIndex = indexBracket + 1;
                }
                // Success needs at least one argument, a non-empty head, a tail (which may be
                // empty) and balanced brackets.
                if (innerTypesList.Count == 0 || string.IsNullOrEmpty(head) || tail == null || countBrackets != 0)
                    return TryGetHelper.Failed(out head, out innerTypes, out tail);
                innerTypes = innerTypesList.ToArray();

                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region SimpleName
        private static readonly Dictionary<string, string> simpleNameToFullName = new Dictionary<string, string>();

        private static string GetAssemblyFullName(string simpleName)
        {
            // The results are cached under a lock, including the case where the simple name is
            // returned unchanged. An assembly loaded later under that name is therefore not picked
            // up for the same simple name.
            lock (SerializationHelper.simpleNameToFullName)
            {
                string fullName;
                if (!SerializationHelper.simpleNameToFullName.TryGetValue(simpleName, out fullName))
                    SerializationHelper.simpleNameToFullName[simpleName] = fullName = FindAssemblyFullName(simpleName);
                return fullName;
            }
        }

        private static string FindAssemblyFullName(string simpleName)
        {
            string assemblyPrefix = SerializationHelper.OblaLioPrefix + simpleName;
            // Only assemblies already loaded in the AppDomain are checked. The first one in
            // GetAssemblies order whose name matches wins.
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                string assemblyName = assembly.GetName().Name;
                // An assembly matches by its simple name or with the "OblaLio." prefix, which
                // SerializeType drops.
                if (simpleName == assemblyName || assemblyPrefix == assemblyName)
                    return assembly.FullName; // returns a qualified assembly name that includes the specific version number.
            }
            // With no loaded match, the simple name is returned as it was, leaving Type.GetType to
            // resolve it.
            return simpleName;
        }
        #endregion

        #region TypeRelocation

        // Given the input Type that can't be found, tries to find it by extracting the base name and all the inner types
        private static Type FindRelocatedGenericType(string typeName, bool allowInterfaces)
        {
            try
            {
                // We can only help you if this is a generic type whose (head,tail) is a valid name
                string head;
                string[] innerTypes;
                string tail;

                // Only names that split into head, arguments and tail are relocated. Example:
                // "G`2[[A, X],[B, Y]], Z" has the base name "G`2, Z".
                if (!DecomposeGenericName(typeName, out head, out innerTypes, out tail))
                    return null;
                string genericBaseName = string.Format("{0}{1}", head, tail);

                if (string.IsNullOrEmpty(genericBaseName))
                    return null;

                // Our array of new candidate types.
                LazyList<Type> newInnerTypes = new LazyList<Type>();
                foreach (string innerName in innerTypes)
                {
                    // Each argument is resolved recursively with interfaces allowed, so the
                    // arguments can themselves be relocated or generic. One unresolved argument
                    // makes the whole lookup return null.
                    Type adjustedInner = SerializationHelper.DeserializeType(innerName, true, false, null);
                    if (adjustedInner == null)
                        return null; // We can't find an inner type, so give up now.
                    newInnerTypes.Add(adjustedInner);
                }

                Type[] newInnerTypeArray = newInnerTypes.ToArray();

                // The generic definition is looked up by its base name with
                // isGenericTypeDefinition set, which stops recursion back into this method. The
                // filter keeps only definitions that accept these arguments.
                Type testType = DeserializeType(genericBaseName, allowInterfaces, true, new FindRelocatedGenericBaseTypeFilter(allowInterfaces, genericBaseName, newInnerTypeArray).Filter);
                if (testType == null)
                    return null;

                // This is rebuilt even when the definition came from a direct Type.GetType hit,
                // where the filter did not run, so arity and serializability are still checked.
                return MakeGenericTypeFromBaseTypeAndParameters(allowInterfaces, newInnerTypeArray, testType);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private static Type MakeGenericTypeFromBaseTypeAndParameters(bool allowInterfaces, Type[] newInnerTypeArray, Type testType)
        {
            if (testType == null)
                return null;
            // Only open definitions with the same arity are tried. Example: a definition G`2 with
            // one argument returns null here instead of throwing.
            if (!testType.IsGenericTypeDefinition)
                return null;
            // try to catch a generic mismatch before we throw
            if (testType.GetGenericArguments().Length != newInnerTypeArray.Length)
                return null;
            try
            {
                // MakeGenericType throws ArgumentException when an argument breaks a constraint.
                // The catch below turns that into null.
                Type genericType = testType.MakeGenericType(newInnerTypeArray);
                if (genericType != null)
                {
                    if (allowInterfaces)
                    {
                        if (!IsSerializableOrInterfaceWithNoGenericParameters(genericType))
                            genericType = null;
                    }
                    else
                    {
                        if (!IsSerializableWithNoGenericParameters(genericType))
                            genericType = null;
                    }
                }
                return genericType;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static Type FindRelocatedType(string qualifiedName, string originalTypeName, bool allowInterfaces, bool isGenericTypeDefinition, Predicate<Type> extraFilter)
        {
            if (string.IsNullOrEmpty(qualifiedName))
                return null;

            // Names containing '+', which marks a nested type, are not relocated.
            if (qualifiedName.IndexOf('+') >= 0)
            {
                return null;
            }

            // Closed generic names go to the generic relocation, using the unexpanded name so that
            // argument names still carry short assembly names.
            if (!isGenericTypeDefinition && qualifiedName.IndexOf('`') >= 0)
                return FindRelocatedGenericType(originalTypeName, allowInterfaces);

            string typeName = qualifiedName;
            // The type part is the text before the first comma. Trace: "Old.Ns.Vertex[],
            // OblaLio.Bulk, Version=..." gives typeName "Old.Ns.Vertex[]", bare "Old.Ns.Vertex"
            // and short name "Vertex".
            string[] qualifiedNameParts = qualifiedName.Split(new char[] { ',' });
            if (qualifiedNameParts.Length > 1)
                typeName = qualifiedNameParts[0];

            string typeNameBare = typeName.Trim(" []*&".ToCharArray());
            int lastDot = typeNameBare.LastIndexOf('.');
            string shortTypeName = typeNameBare.Substring(lastDot + 1);

            Predicate<Type> filter;

            // Generic-definition searches accept only open definitions; other searches accept only
            // closed types. In both cases interfaces are allowed only on request.
            if (isGenericTypeDefinition)
            {
                filter = delegate (Type type)
                {
                    return allowInterfaces ? IsSerialisableOrInterfaceGenericTypeDefinition(type) : IsSerialisableGenericTypeDefinition(type);
                };
            }
            else
            {
                filter = delegate (Type type)
                {
                    return allowInterfaces ? IsSerializableOrInterfaceWithNoGenericParameters(type) : IsSerializableWithNoGenericParameters(type);
                };
            }

            Type bestType = null;
            // The short name is searched in every namespace assembly by CLR or XML name, so a type
            // that moved namespace or assembly can still be found.
            ICollection<Type> sourceTypes = SearchType(shortTypeName, filter, extraFilter);
            bestType = GetBestMatch(sourceTypes, qualifiedName);
            if (bestType != null)
            {
                string assemblyName = bestType.Assembly.FullName;
                // Only the bare part is replaced, so suffixes such as "[]", "*" or "&" survive.
                // For example, "Old.Ns.Vertex[]" becomes "New.Ns.Vertex[]".
                string resultQualifiedName = typeName.Replace(typeNameBare, bestType.FullName);

                // The final type is loaded from the matched type's assembly, which turns an
                // element-type match back into the array or pointer type that was asked for.
                bestType = Type.GetType(Assembly.CreateQualifiedName(assemblyName, resultQualifiedName));
            }

            return bestType;
        }

        private static Type GetBestMatch(ICollection<Type> types, string qualifiedName)
        {
            if (types.Count == 0)
                return null;

            // Each candidate is scored by StringHelper.IndexOfDifference between its full name and
            // the requested qualified name. The choice among them is left to
            // CollectionHelper.GetBestItem.
            return CollectionHelper.GetBestItem(types, delegate (Type type)
            {
                return StringHelper.IndexOfDifference(type.FullName, qualifiedName);
            });
        }
        #endregion

        #region Deserialize Name serialization

        public static Type GetType(string typeName, string namespaceURI)
        {
            // An exact rename applied before anything else.
            if (typeName == "AnalysisMeshInflationControlDef")
                typeName = "AnalysisMeshBoundaryLayersControlDef";

            string namespaceURIFixSpecialResults;
            // Three namespace remappings are tried in turn. The type lists of the first two do not
            // overlap, so at most one of them changes a given name, and the third is independent.
            if (TryFixMovedSpecialResults(typeName, namespaceURI, out namespaceURIFixSpecialResults))
                namespaceURI = namespaceURIFixSpecialResults;

            if (TryFixMovedBackSpecialResults(typeName, namespaceURI, out namespaceURIFixSpecialResults))
                namespaceURI = namespaceURIFixSpecialResults;

            if (TryFixMovedScriptToolProxy(typeName, namespaceURI, out namespaceURIFixSpecialResults))
                namespaceURI = namespaceURIFixSpecialResults;

            string assemblyName = ParseAssemblyName(namespaceURI);

            if (!string.IsNullOrEmpty(assemblyName))
            {
                // In this case this is a record or element...
                if (typeName == LastType && assemblyName == LastAssembly)
                    return LastReturnedType;

                // The assembly name comes from the URN, for example "oblalio.bulk". Within that
                // assembly the name is found by the cached per-assembly search.
                LoadingTypes types = namespaceDictionary.GetLoadingTypes(assemblyName);
                if (types != null)
                {
                    Type type = types.FindType(typeName);
                    if (type != null)
                    {
                        LastReturnedType = type;
                        LastAssembly = assemblyName;
                        LastType = typeName;
                        return LastReturnedType;
                    }
                }
            }

            // Fallback: all namespace assemblies are searched by name, ignoring the namespace. A
            // single match is returned directly.
            ICollection<Type> types2 = SearchSerializableType(typeName);
            Type type2;
            if (CollectionHelper.TryGetSingleMember(types2, out type2))
                return type2;

            type2 = null;

            // If several types match, the one from an assembly marked as serializing types is
            // chosen, but only when exactly one such type exists. Two or more marked candidates,
            // or none, give null.
            foreach (Type type in types2)
            {
                if (AssemblySerializesTypesAttribute.SerializesTypes(type.Assembly))
                {
                    if (type2 == null)
                        type2 = type;
                    else
                    {
                        type2 = null;
                        break;
                    }
                }
            }
            if (type2 != null)
                return type2;

            return null;
        }

        /// <summary>
        /// Special results version conversion.
        /// </summary>
        /// <remarks>
        /// The special results types were moved from the urn:nom namespace to the urn:srnominal namespace.  Some special results types
        /// were replaced with paired projects types because the functionality moved from the special results project to the project
        /// orignally having the special results type, e.g., SpecialResultsSolutionDef was renamed SeResultsCfdSimulationDef.
        /// </remarks>
        static private bool TryFixMovedSpecialResults(string typeName, string namespaceURI, out string newNamespaceURI)
        {
            string[] movedTypes = { "SpecialResultsSolutionDef",  "NominalBoundaryConditionDef"  ,"SwirlInletConditionDef"  ,"RotationalVelocityConditionDef"  ,"FullConvectionConditionDef"  ,"FullConvectionRadiationConditionDef"  ,
                                      "SpecialResultsCalculationDef"  ,"SrParameterStudyDef"  ,"SrDesignParameterDef"  ,"SrVisualizationDataDef"  ,"SrResultDataDef"  ,"SrStreamlineToolDataDef"  ,"SrParticleToolDataDef"  ,"SrLICToolDataDef"  ,"SrSurfaceAnimationToolDataDef" };
            // Both values must match exactly. Example: ("SrResultDataDef", "urn:nom") gives
            // "urn:srnominal".
            if (movedTypes.Contains(typeName) && (namespaceURI == "urn:nom"))
            {
                newNamespaceURI = "urn:srnominal";
                return true;
            }

            return TryGetHelper.Failed(out newNamespaceURI);
        }

        static private bool TryFixMovedBackSpecialResults(string typeName, string namespaceURI, out string newNamespaceURI)
        {
            string[] movedTypes = 
            { 
                "SpecialResultsBodyTableDef", 
                "SpecialResultsFaceTableDef"  
            };
        
            // This is the reverse move for two types: "urn:srnominal" goes back to "urn:nom".
            if (movedTypes.Contains(typeName) && (namespaceURI == "urn:srnominal"))
            {
                newNamespaceURI = "urn:nom";
                return true;
            }

            return TryGetHelper.Failed(out newNamespaceURI);
        }

        static private bool TryFixMovedScriptToolProxy(string typeName, string namespaceURI, out string newNamespaceURI)
        {
            string[] movedTypes = 
            { 
                "ScriptToolProxyDef"
            };

            const string oldNamespaceURI = "urn:oblalio";
            const string newNamespace = "urn:oblalio.core.design";

            // Only "ScriptToolProxyDef" under "urn:oblalio" is moved to "urn:oblalio.core.design".
            if (movedTypes.Contains(typeName) && (namespaceURI == oldNamespaceURI))
            {
                newNamespaceURI = newNamespace;
                return true;
            }

            return TryGetHelper.Failed(out newNamespaceURI);
        }

        /// <summary>
        /// Keyed by the requested type, closed generic types included. The cached list, empty ones
        /// too, is handed out as the same instance on every call.
        /// </summary>
        private static readonly Dictionary<Type, List<Type>> proxyDictionary = new Dictionary<Type, List<Type>>();

        /// <remarks>
		/// Uses reflection to find types that match the criteria
		/// </remarks>
        /// <param name="type">Type to support or null</param>
        /// <returns>A list of the proxy types, possible empty</returns>
        public static IList<Type> FindProxyTypes(Type type)
        {
            // A null type gets a shared empty list and is never cached.
            if (type == null)
                return EmptyList<Type>.Default;

            lock (proxyDictionary)
            {
                List<Type> types;
                if (proxyDictionary.TryGetValue(type, out types))
                    return types;

                string name = null;
                bool isGeneric = type.IsGenericType;
                Type[] args = System.Type.EmptyTypes;
                if (isGeneric)
                {
                    // For a generic type the arity suffix is removed, so "Foo`1" becomes "Foo" and
                    // its arguments are kept for closing the proxies later.
                    name = type.Name.Split("`".ToCharArray(), StringSplitOptions.RemoveEmptyEntries)[0];
                    args = type.GetGenericArguments();
                }
                else
                    name = type.Name;
                // The trailing '*' makes Module.FilterTypeName a prefix match. "Foo_*" matches
                // "Foo_V2" but not "FooBar".
                string filter = name + "_*";

                types = new List<Type>();
                foreach (Module module in type.Assembly.GetModules())
                {
                    try
                    {
                        types.AddRange(module.FindTypes(delegate (Type m, object filterCriteria)
                        {
                            // A type must match the name pattern and also be a deserialization
                            // proxy type.
                            return Module.FilterTypeName(m, filterCriteria) && Predicates.IsDeserializationProxyType(m);
                        }, filter));
                    }
                    catch (ReflectionTypeLoadException ex)
                    {
                        bool didSomething = false;
                        foreach (Type m in ex.Types) // This includes Nulls for types that had errors loading
                        {
                            if (m == null) continue;
                            if (Module.FilterTypeName(m, filter) && Predicates.IsDeserializationProxyType(m))
                            {
                                types.Add(m);
                                didSomething = true;
                            }
                        }
                        if (didSomething)
                            continue;
                        SerializationError.Add(Resources.NotCompletelyLoadedSaved, StatusMessageType.Warning);
                    }
                }

                // Sorted by simple name with string.CompareTo, which is culture-sensitive. The
                // tail of the list, taken by GetProxyType, is the last name in that order.
                types.Sort(delegate (Type t1, Type t2) { return t1.Name.CompareTo(t2.Name); });

                if (isGeneric)
                {
                    for (int i = 0; i < types.Count; i++)
                    {
                        // Open proxy definitions are closed with the requested type's own
                        // arguments. Example: a Foo_A`1 proxy for Foo<int> becomes Foo_A<int>.
                        if (types[i].IsGenericTypeDefinition)
                            types[i] = types[i].MakeGenericType(args);
                    }
                }

                // Stored while still under the lock, so each type is scanned once.
                proxyDictionary[type] = types;
                return types;
            }
        }

        public static Type GetProxyType(Type type)
        {
            Type proxyType;
            IList<Type> proxyTypes = FindProxyTypes(type);
            // Returns the last proxy in name order, or null when there is none.
            if (ListHelper.TryGetTail(proxyTypes, out proxyType))
                return proxyType;
            else
                return null;
        }

        /// <summary>
        /// Combines proxies from the base-most XML-defined type down to this type. Base proxies are
        /// folded into serializingType before derived ones.
        /// </summary>
        private static void GetSerializingTypeRecursive(Type type, ref Type serializingType, out Type proxyType)
        {
            // Do the nearest base first.
            Type baseType = type.BaseType;
            Type baseProxyType = null;

            // The recursion continues only while the base type has XmlTypeData, so it stops at the
            // first base without it.
            if (XmlTypeData.IsDefined(baseType))
                GetSerializingTypeRecursive(baseType, ref serializingType, out baseProxyType);

            // A proxy that equals the immediate base's proxy is skipped below, so an inherited
            // proxy is not combined twice.
            proxyType = GetProxyType(type); // Find any last custom proxy type

            // Nothing to add if there is no proxy or the base type already supplied it.
            if (proxyType == null || proxyType == baseProxyType)
                return;

            // We found a custom proxy, so go insert it.
            serializingType = DeserializationProxy.CombineTypeAndProxyType(serializingType, proxyType);
            return;
        }

        private static void GetSerializingTypeRecursive(Type type, ref Type serializingType)
        {
            Type proxyType;
            GetSerializingTypeRecursive(type, ref serializingType, out proxyType);
        }

        public static bool AreConsistent(SerializationInfo info, Type type)
        {
            // Both the full type name and the full assembly display name must match, so a version
            // difference makes them inconsistent.
            return info.FullTypeName == type.FullName && info.AssemblyName == type.Assembly.FullName;
        }

        [Conditional("DEBUG")]
        public static void AssertConsistent(SerializationInfo info, Type type)
        {
            if (info == null || type == null)
                return;
        }

        public static Type GetSerializingType(Type databaseType)
        {
            // Types that are not runtime-serializable give null. Otherwise the search starts from
            // the type itself, and any proxy types found are combined into it.
            if (!Predicates.IsRunTimeSerializable(databaseType))
                return null;

            Type inputType = databaseType;
            GetSerializingTypeRecursive(databaseType, ref inputType);

            return inputType;
        }

        public static SerializationInfo GetSerializationInfo(Type type, XmlTypeData typeData, out Type serializingType)
        {
            // The choice of serializing type is left to XmlTypeData. A null answer means no info
            // is created.
            serializingType = typeData.GetSerializingType(type);
            if (serializingType == null)
                return null;
            return CreateSerializationInfo(serializingType);
        }

        public static Type GetSerializingType(SerializationInfo info)
        {
            if (info == null)
                return null;

            // The info's full assembly name is resolved through namespaceDictionary, keyed by that
            // exact string. Type lookup within the assembly returns null for an unknown name.
            Assembly assembly = namespaceDictionary.GetAssemblyByName(info.AssemblyName);
            if (assembly != null)
                return assembly.GetType(info.FullTypeName);

            return null;
        }

        public static void InvokeDeserializationCallback(object obj)
        {
            InvokeDeserializationCallback(obj, null);
        }

        public static void InvokeDeserializationCallback(object obj, XmlSerializerElement sender)
        {
            // OnDeserializingAttribute and OnDeserializedAttribute are done in SerializationCollectCallbacks
            IDeserializationCallback callback = obj as IDeserializationCallback;
            // Only IDeserializationCallback is handled here, and the XML element is passed as the
            // sender.
            if (callback != null)
                callback.OnDeserialization(sender);
        }

        #endregion

        public static TypeConverter GetConverter(this Type type)
        {
            TypeConverter converter;
            // The cache is checked under the lock, but the converter is built outside it. Two
            // threads can build one for the same type, and the later write wins.
            lock (typeConvertersCache)
            {
                if (typeConvertersCache.TryGetValue(type, out converter))
                    return converter;
            }

            converter = TypeDescriptor.GetConverter(type);
            // TypeDescriptor returns a plain TypeConverter when the type has no specific one. Only
            // then, or on null, is the type's own TypeConverterAttribute consulted.
            if (converter == null || converter.GetType() == typeof(System.ComponentModel.TypeConverter))
            {
                // Fallback on Type.TypeConverter metadata
                TypeConverterAttribute typeConverterAttribute = type.GetCustomAttribute<TypeConverterAttribute>();
                if (typeConverterAttribute != null)
                {
                    Type converterType = Type.GetType(typeConverterAttribute.ConverterTypeName);
                    try
                    {
                        // If creation fails in the general catch, converter keeps whatever
                        // TypeDescriptor returned.
                        converter = (TypeConverter)Activator.CreateInstance(converterType);
                    }
                    catch (MissingMethodException)
                    {
                        // The converter has no parameterless constructor; try the one that takes the type.
                        converter = (TypeConverter)Activator.CreateInstance(converterType, new object[] { type });
                    }
                    catch
                    {
                        // Silently don't provide converter as support for TypeConverter metadata is best effort.
                    }
                }
            }
            // Results, including null, are cached so reflection runs once per type; this
            // dictionary is locked on each access.
            lock (typeConvertersCache)
                typeConvertersCache[type] = converter;
            return converter;
        }

        /// <summary>
        /// Holds one converter per type, including null or plain results. Every access is locked on
        /// the dictionary itself.
        /// </summary>
        static Dictionary<Type, TypeConverter> typeConvertersCache = new Dictionary<Type, TypeConverter>();

        public static KeyValuePair<string, XmlFieldData>? GetFieldEntryOfKnownType(string name)
        {
            // Only the entry name "stream" is known. Any other name gives null.
            if (name == MemoryStreamContainer.MemoryStreamEntry.Key)
                return MemoryStreamContainer.MemoryStreamEntry;

            return null;
        }

        public static bool IsKnownType(Type type)
        {
            // Only MemoryStream-related types count as known; IsType decides the exact match rule,
            // and null gives false.
            return type == null ? false : TypeHelper.IsType<MemoryStream>(type);
        }

        public static object GetValueOfKnownType(Type type, XmlElement element)
        {
            // The type argument is not used. A new MemoryStream is filled from the element's
            // base64 text and returned with its position after the last byte.
            MemoryStream memoryStream = new MemoryStream();
            ConvertToMemoryStream(element, memoryStream);
            return memoryStream;
        }


        private static byte[] ConvertToByteArray(string base64string)
        {
            return Convert.FromBase64String(base64string);
        }

        private static void ConvertToMemoryStream(XmlText text, Stream stream)
        {
            // Each text node is decoded on its own, so it must be complete base64, padding
            // included.
            byte[] bytes = ConvertToByteArray(text.Value);
            stream.Write(bytes, 0, bytes.Length);
        }

        private static void ConvertToMemoryStream(XmlElement element, Stream stream)
        {
            // Child elements are walked recursively in document order. Both a single text node and
            // the "chunk" elements written by WriteValueOfKnownType are read back into one stream.
            foreach (XmlNode xmlNode in element.ChildNodes)
            {
                XmlElement child = xmlNode as XmlElement;
                if (child != null)
                    ConvertToMemoryStream(child, stream);
                else
                {
                    XmlText text = xmlNode as XmlText; // This assumes text chunks
                    if (text != null)
                        SerializationHelper.ConvertToMemoryStream(text, stream);
                }
            }
        }

        /// <summary>
        /// The largest payload written as a single base64 text, and the byte size of each chunk
        /// otherwise.
        /// </summary>
        const int base64BufferSize = 4096;

        private static void WriteBase64(byte[] buffer, int length, XmlWriter writer)
        {
            writer.WriteBase64(buffer, 0, length);
        }

        public static void WriteValueOfKnownType(object value, XmlWriter writer)
        {
            MemoryStream memoryStream = value as MemoryStream;
            if (memoryStream == null)
                return;

            // ToArray copies the whole stream whatever its position, so a small stream is written
            // as one base64 text without moving the position.
            if (memoryStream.Length <= base64BufferSize)
            {
                byte[] buffer = memoryStream.ToArray();
                WriteBase64(buffer, buffer.Length, writer);
            }
            else
            {
                // A large stream is rewound and read to the end, so its position ends at the end
                // afterwards.
                memoryStream.Seek(0, SeekOrigin.Begin);
                int readSize;
                byte[] buffer = new byte[base64BufferSize];

                // Each read becomes its own "chunk" element. Because 4096 is not a multiple of 3,
                // chunks end with padding, which is why each text is decoded separately on
                // reading. Example: 10000 bytes are written as three chunks of 4096, 4096 and 1808
                // bytes.
                while ((readSize = memoryStream.Read(buffer, 0, base64BufferSize)) > 0)
                {
                    writer.WriteStartElement("chunk");
                    WriteBase64(buffer, readSize, writer);
                    writer.WriteEndElement();
                }
            }
        }
    }
}
