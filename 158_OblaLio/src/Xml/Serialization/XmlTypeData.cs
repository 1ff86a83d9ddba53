/*
 * Builds cached reflection descriptors of CLR types for XML serialization and XML Schema
 * generation. A thread-static Repository keeps one XmlTypeData per requested type, resolving
 * surrogate attributes and proxy wrappers and linking each descriptor to the descriptor of its
 * base type. The static FromType and GetTypeData entry points route through that repository. Each
 * descriptor works out its name, namespace, element type, flags, field dictionary and schema type
 * on first access and keeps the result in a cache field. Schema generation recurses through
 * element types, base types and generic definitions. A thread-static namespace switches it into a
 * quick mode that leaves out fields and attributes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Threading;
using OblaLio.Collections;

namespace OblaLio.Xml.Serialization
{
  internal partial class XmlTypeData : TypeDelegator
  {
    /// <summary>
    /// Per-thread registry mapping each requested CLR type to one descriptor. Because the instance
    /// is thread-static, each thread builds its own descriptors and its own id sequence, and the
    /// dictionary is used without locking.
    /// </summary>
    public class Repository
    {
      /// <summary>
      /// Source of runTimeId values. It starts at 0 and is incremented once per created descriptor,
      /// so ids are unique only within one thread's repository.
      /// </summary>
      private int nextThreadSpecificTypeDataId;

      [ThreadStatic]
      private static Repository instance;

      /// <summary>
      /// Keyed by the requested type, not the surrogate or unwrapped type the descriptor wraps, so
      /// a type and its surrogate can each have their own entry.
      /// </summary>
      private Dictionary<Type, XmlTypeData> dict = new Dictionary<Type, XmlTypeData>();

      public static Repository Instance
      {
        get
        {
          // No lock is needed because the field is thread-static and only the current thread sees
          // it.
          if (instance == null)
          {
            instance = new Repository();
          }
          return instance;
        }
      }

      /// <summary>
      /// Returns a snapshot, so callers can enumerate it while new descriptors are still being
      /// added to the live dictionary.
      /// </summary>
      public IDictionary<Type, XmlTypeData> DataDictionaryCopy => new Dictionary<Type, XmlTypeData>(dict);

      /// <summary>
      /// The type is its own name source here, so when CreateSerialType resolves a surrogate it
      /// keeps this requested type for SerializeTypeName.
      /// </summary>
      public XmlTypeData this[Type type] => GetOrCreateSerialType(type, type);

      internal int CurrentCount => dict.Count;

      private Repository()
      {
      }

      /// <summary>
      /// Builds a new descriptor without caching it; the caller stores it. A surrogate attribute
      /// redirects recursively to the surrogate type while the original name source is kept, so a
      /// chain A to B to C yields a descriptor of C whose name source is A.
      /// </summary>
      private XmlTypeData CreateSerialType(Type type, Type originalTypeForSerializationName)
      {
        var xmlSurrogateAttribute = (XmlSurrogateAttribute)Attribute.GetCustomAttribute(type, typeof(XmlSurrogateAttribute));
        if (xmlSurrogateAttribute != null)
        {
          return CreateSerialType(xmlSurrogateAttribute.Type, originalTypeForSerializationName);
        }
        var baseType = type.BaseType;
        Type[] arg;
        // For a proxy wrapper, the first generic argument becomes the wrapped type and an optional
        // second argument replaces the base type. With a single argument the descriptor gets no
        // base at all.
        if (Predicates.IsDeserializationProxyWrapperType(type))
        {
          arg = type.GetGenericArguments();
          type = arg[0];
          baseType = ((arg.Length > 1) ? arg[1] : null);
        }
        // Base descriptors are created first, recursively up the hierarchy, stopping at excluded
        // roots such as object or ValueType, which never get a descriptor.
        XmlTypeData baseType2 = (CanCreate(baseType) ? GetOrCreateSerialType(baseType, baseType) : null);
        // The id is taken only after the base chain has been built, so bases created in the same
        // call get smaller ids than the type derived from them.
        return new XmlTypeData(type, baseType2, originalTypeForSerializationName, nextThreadSpecificTypeDataId++);
      }

      /// <summary>
      /// Returns null for null and passes descriptors through unchanged; any other type is looked
      /// up, or created and stored on a miss.
      /// </summary>
      private XmlTypeData GetOrCreateSerialType(Type type, Type originalTypeForSerializationName)
      {
        if (type == null)
        {
          return null;
        }
        var xmlTypeData = type as XmlTypeData;
        if (xmlTypeData != null)
        {
          return xmlTypeData;
        }
        if (!dict.TryGetValue(type, out xmlTypeData))
        {
          xmlTypeData = CreateSerialType(type, originalTypeForSerializationName);
          dict.Add(type, xmlTypeData);
        }
        return xmlTypeData;
      }
    }

    /// <summary>
    /// Types that never get their own descriptor. The null entry matches the missing base type of
    /// object and interfaces, so Array.IndexOf also rejects null.
    /// </summary>
    private static readonly Type[] ExcludedAbstractTypes = new Type[5]
    {
      null,
      typeof(object),
      typeof(ValueType),
      typeof(Array),
      typeof(Enum)
    };

    /// <summary>
    /// Sentinel marking a Type cache as not yet computed, because null is itself a valid computed
    /// result for those caches.
    /// </summary>
    private static readonly Type dummySerializingType = typeof(DummyType);

    /// <summary>
    /// Base descriptor as the repository resolved it, or null when the base is excluded or absent.
    /// For a proxy wrapper it comes from the wrapper's second generic argument, not from the CLR
    /// base.
    /// </summary>
    public readonly XmlTypeData BaseTypeData;

    /// <summary>
    /// Type whose name SerializeTypeName uses and that IsSurrogate compares with. It differs from
    /// typeImpl when a surrogate or wrapper was resolved.
    /// </summary>
    private readonly Type originalTypeForSerializationName;

    /// <summary>
    /// Passed to TypeConverterCache so converter lookups are keyed per descriptor.
    /// </summary>
    private readonly int runTimeId;

    private XmlAttributes cacheXmlAttributes;

    private string cacheName;

    private string cacheNamespace;

    private bool? cachedHasElementTypeImpl;

    private Type cacheElementType;

    // 0 = not analyzed yet, 1 = true, 2 = false
    private int isProxyBased;

    private bool? cacheHasProxyType;

    private XmlTypeData cacheProxyType;

    /// <summary>
    /// Uses the same tri-state encoding as isProxyBased, as do the other int caches below.
    /// </summary>
    private int cacheIsProxyType;

    private int cacheIsElementId;

    private int cacheIsLightweight;

    private XmlTypeData fallbackType;

    private bool? cacheHasFallbackType;

    /// <summary>
    /// Starts at the sentinel so a computed null can be told apart from a value not yet computed;
    /// serializingType works the same way.
    /// </summary>
    private Type cacheExtensibleEnumType = dummySerializingType;

    private Type serializingType = dummySerializingType;

    private Type nullableType;

    private bool? cacheIsNullable;

    private int cacheIsSimpleType;

    private int cacheIsObsolete;

    /// <summary>
    /// Declared-only instance members of any visibility, so each level of the hierarchy contributes
    /// just its own members.
    /// </summary>
    private const BindingFlags DefaultBindingFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    /// <summary>
    /// Filled on first use through FieldDictionary; a type without fields gets the shared empty
    /// dictionary instead.
    /// </summary>
    private IDictionary<string, XmlFieldData> cacheFieldDictionary;

    private string serializeTypeName;

    private XmlQualifiedName cacheQualifiedName;

    private ICollection<string> ignoredFieldNames;

    private XmlTypeCode? cacheXmlTypeCode;

    private XmlSchemaType cacheBaseSchemaType;

    /// <summary>
    /// Set once fields and attributes have been written into the schema type, so they are not added
    /// twice. It is also set for closed generic types, whose schema comes from the generic
    /// definition.
    /// </summary>
    private bool expandedFieldsAndAttributes;

    private XmlSchemaType cacheSchemaType;

    /// <summary>
    /// Non-empty only while GetQuickSchemaType runs on this thread. It turns on quick mode and is
    /// passed as the namespace when schema types are registered.
    /// </summary>
    [ThreadStatic]
    private static string gettingQuickSchemaTypeNamespace;

    private bool? cacheIncludeInSchema;

    private bool? cacheHasOwnSchemaFields;

    /// <summary>
    /// Delegate types are excluded along with the listed roots.
    /// </summary>
    private static bool IsExcluded(Type type)
    {
      return Array.IndexOf(ExcludedAbstractTypes, type) >= 0 || TypeHelper.IsType<Delegate>(type);
    }

    /// <summary>
    /// Existing descriptors count as not creatable so the repository never wraps a descriptor in
    /// another one; IsDefined accepts them separately.
    /// </summary>
    private static bool CanCreate(Type type)
    {
      if (type is XmlTypeData)
      {
        return false;
      }

      return !IsExcluded(type);
    }

    public static bool IsDefined(Type type)
    {
      return type is XmlTypeData || CanCreate(type);
    }

    protected XmlTypeData(Type type, XmlTypeData baseTypeData, Type originalTypeForSerializationName, int runTimeId)
      : base(type)
    {
      this.originalTypeForSerializationName = originalTypeForSerializationName;
      this.runTimeId = runTimeId;
      BaseTypeData = baseTypeData;
    }

    /// <summary>
    /// Returns null instead of creating a descriptor for excluded types, and null counts as
    /// excluded.
    /// </summary>
    public static XmlTypeData FromType(Type type)
    {
      if (!IsDefined(type))
      {
        return null;
      }
      return Repository.Instance[type];
    }

    public static XmlTypeData FromObject(object obj)
    {
      if (obj == null)
      {
        return null;
      }
      // Uses the runtime type, so a derived instance held through a base-typed reference gets the
      // derived descriptor.
      return FromType(obj.GetType());
    }

    public static XmlTypeData GetTypeData(Type type)
    {
      if (!(type == null))
      {
        return FromType(type);
      }
      return null;
    }

    public XmlAttributes XmlAttributes
    {
      get
      {
        if (cacheXmlAttributes == null)
        {
          // typeImpl is the wrapped type, so the attributes come from the underlying CLR type.
          cacheXmlAttributes = XmlAttributesHelper.GetXmlAttributes(typeImpl);
        }
        return cacheXmlAttributes;
      }
    }

    public override string Name
    {
      get
      {
        // A non-empty TypeName on an XmlType attribute overrides the CLR name; for example
        // [XmlType("order")] on class Order gives "order".
        if (string.IsNullOrEmpty(cacheName))
        {
          var xmlTypeAttribute = XmlAttributes.XmlType;
          string typeName = ((xmlTypeAttribute == null) ? string.Empty : xmlTypeAttribute.TypeName);
          cacheName = string.IsNullOrEmpty(typeName) ? base.Name : typeName;
        }
        return cacheName;
      }
    }

    /// <summary>
    /// Built-in simple types map to the XML Schema namespace. Types with no CLR namespace, or one
    /// starting with "OblaLio", get their URI from SerializationHelper; any other type gets an
    /// empty namespace.
    /// </summary>
    private string GetNamespace()
    {
      if (IsBuiltInSimpleType)
      {
        return "http://www.w3.org/2001/XMLSchema";
      }
      string ns = base.Namespace;
      if (string.IsNullOrEmpty(ns) || ns.StartsWith("OblaLio"))
      {
        return SerializationHelper.GetNamespaceURI(typeImpl);
      }
      return string.Empty;
    }

    public override string Namespace
    {
      get
      {
        // Null marks the value as not computed; an empty namespace result is cached as it is.
        if (cacheNamespace == null)
        {
          cacheNamespace = GetNamespace();
        }
        return cacheNamespace;
      }
    }

    internal TypeConverterToUse GetSimpleTypeConverterToStringToUse(Type fromType)
    {
      // The lookup key combines the type with this descriptor's runTimeId.
      return TypeConverterCache.GetCachedTypeConverterToStringToUse(fromType, runTimeId);
    }

    internal TypeConverterToUse GetSimpleTypeConverterFromStringToUse(Type toType)
    {
      return TypeConverterCache.GetCachedTypeConverterFromStringToUse(toType, runTimeId);
    }

    /// <summary>
    /// True when the repository resolved a surrogate or wrapper, because the wrapped type then
    /// differs from the name-source type.
    /// </summary>
    protected bool IsSurrogate => originalTypeForSerializationName != typeImpl;

    protected bool IsTypelessList
    {
      get
      {
        // Any implementer of the non-generic IList counts, including arrays and List<T>. This
        // makes the descriptor report an element type and rank 1.
        var type = typeImpl;
        return TypeHelper.IsType<IList>(type);
      }
    }

    /// <summary>
    /// Lists count as one-dimensional. Other types fall through to the CLR GetArrayRank, which
    /// throws for a type that is not an array.
    /// </summary>
    public override int GetArrayRank()
    {
      if (IsTypelessList)
      {
        return 1;
      }
      return typeImpl.GetArrayRank();
    }

    /// <summary>
    /// Checks in order: an element type already found, a CLR element type (array, pointer or
    /// by-ref), the non-generic IList, and finally IList&lt;T&gt; on an interface. The last check
    /// also fills cacheElementType as a side effect.
    /// </summary>
    private bool GetHasElementTypeImpl()
    {
      if (cacheElementType != null)
      {
        return true;
      }
      if (typeImpl.HasElementType)
      {
        return true;
      }
      if (IsTypelessList)
      {
        return true;
      }
      return IsInterface && TryGetGenericIListElementType(out cacheElementType);
    }

    protected override bool HasElementTypeImpl()
    {
      if (!cachedHasElementTypeImpl.HasValue)
      {
        cachedHasElementTypeImpl = GetHasElementTypeImpl();
      }
      return cachedHasElementTypeImpl.Value;
    }

    private static bool IsGenericIList(Type type)
    {
      return Predicates.IsGenericType(type, typeof(IList<>));
    }

    private static bool TryGetGenericIListElementType(Type type, out Type elementType)
    {
      elementType = null;
      // Uses the type itself when it is IList<T>; otherwise it uses the implemented IList`1
      // interface found by name.
      Type generic = (IsGenericIList(type) ? type : type.GetInterface("IList`1"));
      return generic != null && generic.GetGenericArguments().TryGetSingleMember(out elementType);
    }

    private bool TryGetGenericIListElementType(out Type elementType)
    {
      return TryGetGenericIListElementType(typeImpl, out elementType);
    }

    public override Type GetElementType()
    {
      if (!HasElementType)
      {
        return null;
      }
      // Tries the CLR element type first, then the IList<T> argument. For example, List<int> has
      // no CLR element type but yields int from IList<int>.
      if (cacheElementType == null)
      {
        Type elementType = base.GetElementType();
        if (elementType == null)
        {
          TryGetGenericIListElementType(out elementType);
        }
        cacheElementType = elementType;
      }
      return cacheElementType;
    }

    public override bool IsSubclassOf(Type type)
    {
      Argument.IsNotNull("type", type);
      // Compares against the underlying CLR type, so passing a descriptor gives the same answer as
      // passing its wrapped type.
      return typeImpl.IsSubclassOf(type.UnderlyingSystemType);
    }

    /// <summary>
    /// Proxy based means the type has a base descriptor it does not actually derive from, as with a
    /// proxy wrapper whose second argument supplies the base.
    /// </summary>
    private int GetIsProxyBased()
    {
      if (BaseTypeData == null || IsSubclassOf(BaseTypeData))
      {
        return 2;
      }
      return 1;
    }

    public bool IsProxyBased
    {
      get
      {
        if (isProxyBased == 0)
        {
          // CompareExchange stores the result only while the field is still 0, so a value already
          // written is never replaced.
          Interlocked.CompareExchange(ref isProxyBased, GetIsProxyBased(), 0);
        }
        return isProxyBased == 1;
      }
    }

    public bool HasProxyType
    {
      get
      {
        if (!cacheHasProxyType.HasValue)
        {
          // When a proxy exists, its descriptor is fetched at once, so GetProxyType returns it
          // without another lookup.
          Type proxyType = SerializationHelper.GetProxyType(typeImpl);
          cacheHasProxyType = proxyType != null;
          if (proxyType != null)
          {
            cacheProxyType = FromType(proxyType);
          }
        }
        return cacheHasProxyType.Value;
      }
    }

    public XmlTypeData GetProxyType()
    {
      if (!HasProxyType)
      {
        return null;
      }
      return cacheProxyType;
    }

    private int GetIsProxyType()
    {
      if (!Predicates.IsDeserializationProxyType(typeImpl))
      {
        return 2;
      }
      return 1;
    }

    public bool IsProxyType
    {
      get
      {
        if (cacheIsProxyType == 0)
        {
          Interlocked.CompareExchange(ref cacheIsProxyType, GetIsProxyType(), 0);
        }
        return cacheIsProxyType == 1;
      }
    }

    private bool IsCustomAttributeDefined<T>() where T : System.Attribute
    {
      return GetCustomAttribute<T>() != null;
    }

    private TAttribute GetCustomAttribute<TAttribute>() where TAttribute : System.Attribute
    {
      return typeImpl.GetCustomAttribute<TAttribute>();
    }

    private int GetIsElementId()
    {
      if (!IsCustomAttributeDefined<XmlElementIdAttribute>())
      {
        return 2;
      }
      return 1;
    }

    public bool IsElementId
    {
      get
      {
        if (cacheIsElementId == 0)
        {
          Interlocked.CompareExchange(ref cacheIsElementId, GetIsElementId(), 0);
        }
        return cacheIsElementId == 1;
      }
    }

    public static bool IsElementIdType(Type type)
    {
      var xmlTypeData = FromType(type);
      return xmlTypeData != null && xmlTypeData.IsElementId;
    }

    private int GetIsLightweight()
    {
      LightweightAttribute customAttribute = GetCustomAttribute<LightweightAttribute>();
      // A missing attribute and an attribute with IsLightweight false both count as not
      // lightweight.
      if (customAttribute?.IsLightweight != true)
      {
        return 2;
      }
      return 1;
    }

    public bool IsLightweight
    {
      get
      {
        if (cacheIsLightweight == 0)
        {
          Interlocked.CompareExchange(ref cacheIsLightweight, GetIsLightweight(), 0);
        }
        return cacheIsLightweight == 1;
      }
    }

    public static bool IsLightweightType(Type type)
    {
      var xmlTypeData = FromType(type);
      return xmlTypeData != null && xmlTypeData.IsLightweight;
    }

    public bool HasFallbackType
    {
      get
      {
        if (!cacheHasFallbackType.HasValue)
        {
          var customAttribute = GetCustomAttribute<XmlFallbackAttribute>();
          Type type = ((customAttribute == null) ? null : customAttribute.Type);
          if (type != null)
          {
            Type type2 = type;
            // A generic fallback definition is closed with this type's own generic arguments, so a
            // fallback Fb<> on Foo<int> becomes Fb<int>. MakeGenericType throws if the argument
            // counts differ.
            if (type2.IsGenericTypeDefinition)
            {
              type2 = type2.MakeGenericType(typeImpl.GetGenericArguments());
            }
            fallbackType = FromType(type2);
          }
          // If FromType rejects the fallback type, the result is false and no fallback is used.
          cacheHasFallbackType = fallbackType != null;
        }
        return cacheHasFallbackType.Value;
      }
    }

    /// <summary>
    /// Returns the input type when no fallback applies, so callers can use the result directly.
    /// </summary>
    public static Type GetFallbackType(Type type)
    {
      var xmlTypeData = FromType(type);
      if (xmlTypeData != null && xmlTypeData.HasFallbackType)
      {
        return xmlTypeData.fallbackType;
      }
      return type;
    }

    private Type DoGetExtensibleEnumType()
    {
      var result = default(Type);
      // Null unless the type is a constructed ExtensibleEnum<>, in which case its generic argument
      // is returned through TryGetSingleMember.
      if (!Predicates.IsGenericType(typeImpl, typeof(ExtensibleEnum<>)) || !typeImpl.GetGenericArguments().TryGetSingleMember(out result))
      {
        return null;
      }
      return result;
    }

    private Type GetExtensibleEnumType()
    {
      // The sentinel separates not computed from a computed null, which every type that is not an
      // ExtensibleEnum produces.
      if (cacheExtensibleEnumType == dummySerializingType)
      {
        Interlocked.CompareExchange(ref cacheExtensibleEnumType, DoGetExtensibleEnumType(), dummySerializingType);
      }
      return cacheExtensibleEnumType;
    }

    public static Type GetExtensibleEnumType(Type type)
    {
      var xmlTypeData = GetTypeData(type);
      if (xmlTypeData != null)
      {
        return xmlTypeData.GetExtensibleEnumType();
      }
      return null;
    }

    private bool GetIsNullable()
    {
      bool result = false;
      // Also stores the underlying value type in nullableType as a side effect, so NullableType
      // has a value only after IsNullable has run; for example int? stores int.
      if (!result && Predicates.IsGenericType(typeImpl, typeof(Nullable<>)))
      {
        typeImpl.GetGenericArguments().TryGetSingleMember(out nullableType);
        result = true;
      }
      return result;
    }

    public bool IsNullable
    {
      get
      {
        if (!cacheIsNullable.HasValue)
        {
          cacheIsNullable = GetIsNullable();
        }
        return cacheIsNullable.Value;
      }
    }

    public Type NullableType
    {
      get
      {
        if (!IsNullable)
        {
          return null;
        }
        return nullableType;
      }
    }

    private int GetIsSimpleType()
    {
      if (!Predicates.IsSimpleType(typeImpl))
      {
        return 2;
      }
      return 1;
    }

    public bool IsSimpleType
    {
      get
      {
        if (cacheIsSimpleType == 0)
        {
          Interlocked.CompareExchange(ref cacheIsSimpleType, GetIsSimpleType(), 0);
        }
        return cacheIsSimpleType == 1;
      }
    }

    private int GetIsObsolete()
    {
      if (!IsCustomAttributeDefined<XmlObsoleteTypeAttribute>())
      {
        return 2;
      }
      return 1;
    }

    public bool IsObsolete
    {
      get
      {
        if (cacheIsObsolete == 0)
        {
          Interlocked.CompareExchange(ref cacheIsObsolete, GetIsObsolete(), 0);
        }
        return cacheIsObsolete == 1;
      }
    }

    public static bool HasParameterlessConstructor(Type type)
    {
      // Looks only at constructors declared on the type itself, of any visibility; a null type
      // yields false.
      return type?.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
                 null, Type.EmptyTypes, null) != null;
    }

    /// <summary>
    /// Filter for FindMembers. Its criteria is the declaring descriptor's IsProxyType flag, and a
    /// null member is rejected.
    /// </summary>
    private static bool IncludeMember(MemberInfo memberInfo, object filterCriteria)
    {
      if (memberInfo == null)
      {
        return false;
      }
      // On a proxy type, a member is dropped when its own member type lists the declaring proxy
      // among its proxy types.
      if ((bool)filterCriteria && SerializationHelper.FindProxyTypes(MemberHelper.GetType(memberInfo)).Contains(memberInfo.DeclaringType))
      {
        return false;
      }
      // Fields are kept without further checks. Any other member must carry XmlAttributeAttribute
      // and be a non-indexed property with both a getter and a setter, of any visibility.
      if (memberInfo.MemberType == MemberTypes.Field)
      {
        return true;
      }
      if (memberInfo.GetCustomAttributes(typeof(XmlAttributeAttribute), inherit: false).Length == 0)
      {
        return false;
      }
      if (!(memberInfo is PropertyInfo propertyInfo))
      {
        return false;
      }
      if (propertyInfo.GetGetMethod(nonPublic: true) == null || propertyInfo.GetSetMethod(nonPublic: true) == null)
      {
        return false;
      }
      if (propertyInfo.GetIndexParameters().Length != 0)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Recurses to the root descriptor first, so base members come before derived ones in the list.
    /// CreateFieldDictionary relies on this order to let derived members replace base members with
    /// the same name.
    /// </summary>
    private static List<MemberInfo> CollectAllFields(XmlTypeData type)
    {
      var memberInfo = type.FindMembers(MemberTypes.Field | MemberTypes.Property,
        BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, IncludeMember,
        type.IsProxyType);
      var baseType = type.BaseTypeData;
      if (baseType == null)
      {
        return new List<MemberInfo>(memberInfo);
      }
      var list = CollectAllFields(baseType);
      list.AddRange(memberInfo);
      return list;
    }

    private IDictionary<string, XmlFieldData> FieldDictionary => cacheFieldDictionary ?? (cacheFieldDictionary =
                                                                                           CreateFieldDictionary(this) ??
                                                                                           EmptyDictionary<string, XmlFieldData>
                                                                                             .Default);

    /// <summary>
    /// Null, interfaces and types with an element type (arrays, lists, or interfaces exposing
    /// IList&lt;T&gt;) get no field dictionary.
    /// </summary>
    private static bool HasNoFields(Type type)
    {
      if (type != null && !type.IsInterface)
      {
        return type.HasElementType;
      }
      return true;
    }

    private static Dictionary<string, XmlFieldData> CreateFieldDictionary(XmlTypeData type)
    {
      if (HasNoFields(type))
      {
        return null;
      }
      var list = CollectAllFields(type);
      var dictionary = new Dictionary<string, XmlFieldData>(list.Count);
      foreach (var item in list)
      {
        string name = MemberHelper.GetName(item);
        // With UseXmlElementAttribute set, members are keyed by their XML element name instead of
        // their member name. The "#data" entry keeps its literal key so UnknownFieldData can find
        // it.
        if (RuntimeHelper.SerializationOptions == SerializationOptions.UseXmlElementAttribute && name != "#data")
        {
          var xmlFieldData = new XmlFieldData(item);
          name = xmlFieldData.GetElementName();
        }
        // On a duplicate key the earlier entry, from the base, is traced and replaced. For
        // example, an Id member in both Base and Derived leaves only Derived.Id.
        if (dictionary.TryGetValue(name, out var value))
        {
          string declaringTypeName = MemberHelper.GetDeclaringTypeName(value.MemberInfo);
          string declaringTypeName2 = MemberHelper.GetDeclaringTypeName(item);
          Trace.WriteLine($"Data field '{declaringTypeName}.{name}' is overriden by '{declaringTypeName2}.{item.Name}'");
          dictionary.Remove(name);
        }
        dictionary.Add(name, new XmlFieldData(item));
      }
      return dictionary;
    }

    internal XmlFieldData UnknownFieldData
    {
      get
      {
        // Yields null when no member maps to "#data".
        FieldDictionary.TryGetValue("#data", out var value);
        return value;
      }
    }

    public string SerializeTypeName
    {
      get
      {
        if (serializeTypeName == null)
        {
          // Uses the name-source type, so a surrogate is still serialized under the requested
          // type's name.
          Interlocked.CompareExchange(ref serializeTypeName, SerializationHelper.SerializeType(originalTypeForSerializationName), null);
        }
        return serializeTypeName;
      }
    }

    public Type GetSerializingType(Type inType)
    {
      // Only the result for this descriptor's own name-source type is cached; any other input type
      // is resolved on every call.
      if (inType == originalTypeForSerializationName)
      {
        if (serializingType == dummySerializingType)
        {
          Interlocked.CompareExchange(ref serializingType, SerializationHelper.GetSerializingType(inType), dummySerializingType);
        }
        return serializingType;
      }
      return SerializationHelper.GetSerializingType(inType);
    }

    /// <summary>
    /// Built-in simple types use their XML Schema name, types left out of the schema get an empty
    /// name, and all others get their encoded Name in Namespace. For example, a type named "My
    /// Type" becomes the local name "My_x0020_Type".
    /// </summary>
    private XmlQualifiedName CreateQualifiedName()
    {
      if (IsBuiltInSimpleType)
      {
        var schemaSimpleType = GetSchemaSimpleType();
        // A built-in type code without a matching schema type gives the empty qualified name.
        if (schemaSimpleType != null)
        {
          return schemaSimpleType.QualifiedName;
        }
        return XmlQualifiedName.Empty;
      }
      if (!IncludeInSchema)
      {
        return XmlQualifiedName.Empty;
      }
      return new XmlQualifiedName(XmlConvert.EncodeLocalName(Name), Namespace);
    }

    public XmlQualifiedName QualifiedName => cacheQualifiedName ?? (cacheQualifiedName = CreateQualifiedName());

    private ICollection<string> GetIgnoredFieldNames()
    {
      var lazyList = default(LazyList<string>);
      // Walks attributes of the type and its ancestors (inherit: true) and keeps only non-empty
      // ignored-field names.
      foreach (var item in System.Attribute.GetCustomAttributes(typeImpl, inherit: true))
      {
        if (item is XmlIgnoredObsoleteFieldAttribute xmlIgnoredObsoleteFieldAttribute && !string.IsNullOrEmpty(xmlIgnoredObsoleteFieldAttribute.IgnoredFieldName))
        {
          lazyList.Add(xmlIgnoredObsoleteFieldAttribute.IgnoredFieldName);
        }
      }
      return lazyList.List;
    }

    public ICollection<string> IgnoredFieldNames
    {
      get
      {
        if (ignoredFieldNames == null)
        {
          Interlocked.CompareExchange(ref ignoredFieldNames, GetIgnoredFieldNames(), null);
        }
        return ignoredFieldNames;
      }
    }

    private void SetSchemaTypeName(XmlSchemaType schemaType)
    {
      var qualifiedName = QualifiedName;
      if (schemaType != null)
      {
        // Only the local part is set on the schema type; the namespace is handed over separately
        // when the type is registered.
        schemaType.Name = qualifiedName.Name;
      }
    }

    private static XmlTypeCode GetXmlTypeCode(Type type)
    {
      // Enums are checked first because Type.GetTypeCode returns their underlying integer code.
      // Item means no built-in simple type; it is the result for Decimal, DateTime, objects and
      // null. Char maps to UnsignedShort, and SByte maps to the XML byte type.
      if (type != null && type.IsEnum)
      {
        return XmlTypeCode.Item;
      }
      switch (Type.GetTypeCode(type))
      {
        case TypeCode.Boolean:
          return XmlTypeCode.Boolean;
        case TypeCode.Byte:
          return XmlTypeCode.UnsignedByte;
        case TypeCode.SByte:
          return XmlTypeCode.Byte;
        case TypeCode.Int16:
          return XmlTypeCode.Short;
        case TypeCode.UInt16:
        case TypeCode.Char:
          return XmlTypeCode.UnsignedShort;
        case TypeCode.Int32:
          return XmlTypeCode.Int;
        case TypeCode.UInt32:
          return XmlTypeCode.UnsignedInt;
        case TypeCode.Int64:
          return XmlTypeCode.Long;
        case TypeCode.UInt64:
          return XmlTypeCode.UnsignedLong;
        case TypeCode.Single:
          return XmlTypeCode.Float;
        case TypeCode.Double:
          return XmlTypeCode.Double;
        case TypeCode.Decimal:
        case TypeCode.DateTime:
        case TypeCode.Empty:
        case TypeCode.DBNull:
        case TypeCode.Object:
        default:
          return XmlTypeCode.Item;
        case TypeCode.String:
          return XmlTypeCode.String;
      }
    }

    public XmlTypeCode XmlTypeCode
    {
      get
      {
        if (!cacheXmlTypeCode.HasValue)
        {
          cacheXmlTypeCode = GetXmlTypeCode(typeImpl);
        }
        return cacheXmlTypeCode.Value;
      }
    }

    /// <summary>
    /// Any type code other than Item counts as built-in.
    /// </summary>
    private bool IsBuiltInSimpleType => XmlTypeCode != XmlTypeCode.Item;

    /// <summary>
    /// Used for generic parameters: the built-in type when one applies, otherwise the shared
    /// any-type.
    /// </summary>
    private XmlSchemaType GetBuiltInSchemaType()
    {
      if (IsBuiltInSimpleType)
      {
        return GetSchemaSimpleType();
      }
      return XmlSchemaHelper.AnySchemaType;
    }

    private XmlSchemaType GetSchemaSimpleType()
    {
      if (IsBuiltInSimpleType)
      {
        return XmlSchemaSimpleType.GetBuiltInSimpleType(XmlTypeCode);
      }
      // For a simple type that is not built-in, builds an anonymous restriction of string. For
      // enums it adds one enumeration facet per member name, so enum Color { Red, Blue } gives
      // facets Red and Blue.
      var xmlSchemaSimpleType = new XmlSchemaSimpleType();
      var xmlSchemaSimpleTypeRestriction = new XmlSchemaSimpleTypeRestriction();
      xmlSchemaSimpleTypeRestriction.BaseTypeName = XmlSchemaHelper.StringQualifiedName;
      if (IsEnum)
      {
        string[] names = Enum.GetNames(typeImpl);
        foreach (string value in names)
        {
          XmlSchemaEnumerationFacet item = new XmlSchemaEnumerationFacet { Value = value };
          xmlSchemaSimpleTypeRestriction.Facets.Add(item);
        }
      }
      xmlSchemaSimpleType.Content = xmlSchemaSimpleTypeRestriction;
      return xmlSchemaSimpleType;
    }

    /// <summary>
    /// Describes a list as an unbounded sequence of "item" elements typed by the element type's
    /// schema. It returns null when the element type has no descriptor or no schema type.
    /// </summary>
    private XmlSchemaComplexType GetSchemaElementSequenceType()
    {
      var schemaType = FromType(GetElementType())?.SchemaType;
      if (schemaType == null)
      {
        return null;
      }
      var xmlSchemaElement = new XmlSchemaElement
      {
        Name = "item",
        MaxOccursString = "unbounded"
      };
      XmlSchemaHelper.SetElementType(xmlSchemaElement, schemaType);
      var xmlSchemaSequence = new XmlSchemaSequence();
      xmlSchemaSequence.Items.Add(xmlSchemaElement);
      return new XmlSchemaComplexType
      {
        Particle = xmlSchemaSequence
      };
    }

    /// <summary>
    /// BaseType here is the CLR base of the wrapped type, not BaseTypeData. An included base
    /// supplies its schema type, but a simple type gives null; an excluded base defers to its own
    /// BaseSchemaType, so the walk reaches the nearest included ancestor.
    /// </summary>
    private XmlSchemaType GetBaseSchemaType()
    {
      var typeData = GetTypeData(BaseType);
      if (typeData == null)
      {
        return null;
      }
      if (typeData.IncludeInSchema)
      {
        var schemaType = typeData.SchemaType;
        if (schemaType is XmlSchemaSimpleType)
        {
          return null;
        }

        return schemaType;
      }

      return typeData.BaseSchemaType;
    }

    private XmlSchemaType BaseSchemaType
    {
      get
      {
        // A null result is not cached, so a type without a schema base repeats the walk on each
        // access.
        if (cacheBaseSchemaType == null)
        {
          cacheBaseSchemaType = GetBaseSchemaType();
        }
        return cacheBaseSchemaType;
      }
    }

    private XmlSchemaSequence GetSchemaFieldSequence()
    {
      var xmlSchemaSequence = new XmlSchemaSequence();
      // Elements come from the non-attribute schema fields in dictionary order, and fields that
      // yield no element are skipped.
      foreach (var schemaNonAttributeField in SchemaNonAttributeFields)
      {
        var schemaElement = schemaNonAttributeField.Value.GetSchemaElement();
        if (schemaElement != null)
        {
          xmlSchemaSequence.Items.Add(schemaElement);
        }
      }
      return xmlSchemaSequence;
    }

    private static XmlSchemaComplexContentExtension GetComplexContentExtension(XmlSchemaComplexType complexType)
    {
      if (complexType.ContentModel is XmlSchemaComplexContent xmlSchemaComplexContent)
      {
        return xmlSchemaComplexContent.Content as XmlSchemaComplexContentExtension;
      }
      return null;
    }

    private void SetSchemaFieldsAndAttributes(XmlSchemaComplexType complexType)
    {
      if (expandedFieldsAndAttributes)
      {
        return;
      }
      // The flag is set before the fields are walked, so a recursive request for this type's
      // schema during the walk returns without adding the fields twice.
      expandedFieldsAndAttributes = true;
      var complexContentExtension = GetComplexContentExtension(complexType);
      var schemaFieldSequence = GetSchemaFieldSequence();
      // An empty sequence is not attached, which leaves the type or extension without a particle.
      if (schemaFieldSequence != null && schemaFieldSequence.Items.Count > 0)
      {
        if (complexContentExtension == null)
        {
          complexType.Particle = schemaFieldSequence;
        }
        else
        {
          complexContentExtension.Particle = schemaFieldSequence;
        }
      }
      // Attributes go on the extension when the type derives from a schema base, otherwise on the
      // complex type itself. Each one is typed as string.
      var xmlSchemaObjectCollection = ((complexContentExtension == null) ? complexType.Attributes : complexContentExtension.Attributes);
      foreach (var schemaAttributeField in SchemaAttributeFields)
      {
        var xmlSchemaAttribute = new XmlSchemaAttribute();
        xmlSchemaAttribute.Name = schemaAttributeField.Value.Name;
        xmlSchemaAttribute.SchemaTypeName = XmlSchemaHelper.StringQualifiedName;
        xmlSchemaObjectCollection.Add(xmlSchemaAttribute);
      }
    }

    private XmlSchemaType GetSchemaComplexType()
    {
      // Interfaces get a wildcard type. Other types get a complex type that is marked abstract
      // when it is not creatable and extends the base schema type when one exists.
      if (IsInterface)
      {
        return XmlSerializableWorld.Instance.GetWildcardSchemaType(typeImpl);
      }
      var xmlSchemaComplexType = new XmlSchemaComplexType();
      if (!TypeHelper.IsCreatableType(typeImpl))
      {
        xmlSchemaComplexType.IsAbstract = true;
      }
      XmlSchemaType baseSchemaType = BaseSchemaType;
      if (baseSchemaType != null)
      {
        var xmlSchemaComplexContentExtension = new XmlSchemaComplexContentExtension();
        xmlSchemaComplexContentExtension.BaseTypeName = XmlSerializableWorld.Instance.GetQualifiedName(baseSchemaType);
        var xmlSchemaComplexContent = new XmlSchemaComplexContent();
        xmlSchemaComplexContent.Content = xmlSchemaComplexContentExtension;
        xmlSchemaComplexType.ContentModel = xmlSchemaComplexContent;
      }
      // In quick mode the fields are left out, so only the type shell and its base link are
      // produced.
      if (!IsGettingQuickSchemaType() && HasOwnSchemaFields)
      {
        SetSchemaFieldsAndAttributes(xmlSchemaComplexType);
      }
      return xmlSchemaComplexType;
    }

    /// <summary>
    /// Adds fields afterwards to a type first built in quick mode; only complex types with own
    /// schema fields are expanded.
    /// </summary>
    private void ExpandSchemaType(XmlSchemaType schemaType)
    {
      if (!HasOwnSchemaFields)
      {
        return;
      }
      if (!(schemaType is XmlSchemaComplexType xmlSchemaComplexType))
      {
        return;
      }
      SetSchemaFieldsAndAttributes(xmlSchemaComplexType);
    }

    /// <summary>
    /// Chooses in order: a list sequence, a built-in type for generic parameters, the schema of an
    /// ExtensibleEnum's argument, the generic definition's schema for other closed generics, null
    /// when the type is left out of the schema, and finally a simple or complex type.
    /// </summary>
    private XmlSchemaType GetSchemaType()
    {
      if (HasElementType)
      {
        return GetSchemaElementSequenceType();
      }
      if (typeImpl.IsGenericParameter)
      {
        return GetBuiltInSchemaType();
      }
      XmlSchemaType xmlSchemaType;
      if (typeImpl.IsGenericType)
      {
        Type extensibleEnumType = GetExtensibleEnumType();
        if (extensibleEnumType != null)
        {
          return GetSchemaType(extensibleEnumType);
        }
        Type genericTypeDefinition = typeImpl.GetGenericTypeDefinition();
        if (genericTypeDefinition != typeImpl)
        {
          // Marked as expanded so SchemaType never adds this closed type's fields to the schema
          // type it shares with the generic definition.
          expandedFieldsAndAttributes = true;
          xmlSchemaType = GetSchemaType(genericTypeDefinition);
          return xmlSchemaType;
        }
      }
      if (!IncludeInSchema)
      {
        return null;
      }
      xmlSchemaType = (IsSimpleType ? GetSchemaSimpleType() : GetSchemaComplexType());
      // Only new unnamed types are named and registered; built-in simple types already have a name
      // and are not registered again.
      if (xmlSchemaType != null && string.IsNullOrEmpty(xmlSchemaType.Name))
      {
        SetSchemaTypeName(xmlSchemaType);
        XmlSerializableWorld.Instance.RegisterSchemaType(typeImpl, xmlSchemaType, gettingQuickSchemaTypeNamespace);
      }
      return xmlSchemaType;
    }

    public XmlSchemaType SchemaType
    {
      get
      {
        if (cacheSchemaType == null)
        {
          cacheSchemaType = GetSchemaType();
        }
        // A schema type cached during quick mode is expanded on the first later access outside
        // quick mode.
        if (!IsGettingQuickSchemaType() && !expandedFieldsAndAttributes)
        {
          ExpandSchemaType(cacheSchemaType);
        }
        return cacheSchemaType;
      }
    }

    public static XmlSchemaType GetSchemaType(Type type)
    {
      var typeData = GetTypeData(type);
      if (typeData != null)
      {
        return typeData.SchemaType;
      }
      return null;
    }

    private static bool IsGettingQuickSchemaType()
    {
      return !string.IsNullOrEmpty(gettingQuickSchemaTypeNamespace);
    }

    internal static XmlSchemaType GetQuickSchemaType(Type type, string ns)
    {
      // The namespace is cleared in finally, so quick mode ends even when schema generation
      // throws.
      gettingQuickSchemaTypeNamespace = ns;
      try
      {
        return GetSchemaType(type);
      }
      finally
      {
        gettingQuickSchemaTypeNamespace = null;
      }
    }

    /// <summary>
    /// Sealed types count as leaves, as do types that XmlSerializableWorld does not report as a
    /// derivation base.
    /// </summary>
    private bool IsSchemaLeafType => IsSealed || !XmlSerializableWorld.Instance.IsDerivationBase(typeImpl);

    /// <summary>
    /// An XmlType attribute decides outright. Otherwise an unsealed derivation base that has no own
    /// schema fields and is not simple or an interface is the case left out.
    /// </summary>
    private bool GetIncludeInSchema()
    {
      var xmlTypeAttribute = XmlAttributes.XmlType;
      if (xmlTypeAttribute != null)
      {
        return xmlTypeAttribute.IncludeInSchema;
      }
      return IsBuiltInSimpleType || IsSimpleType || IsInterface || HasOwnSchemaFields || IsSchemaLeafType;
    }

    public bool IncludeInSchema
    {
      get
      {
        if (!cacheIncludeInSchema.HasValue)
        {
          cacheIncludeInSchema = GetIncludeInSchema();
        }
        return cacheIncludeInSchema.Value;
      }
    }

    private IEnumerable<KeyValuePair<string, XmlFieldData>> WalkEntries(Predicate<KeyValuePair<string, XmlFieldData>> pred,
      bool recursive)
    {
      // Only when recursive and proxy based do the base descriptor's entries come first. Service
      // entries are always skipped, and pred filters the rest.
      if (recursive && IsProxyBased)
      {
        // The base walk is not recursive, so base entries come from one level only.
        foreach (var item in BaseTypeData.WalkEntries(pred))
        {
          yield return item;
        }
      }
      foreach (var kv in FieldDictionary)
      {
        if (!FieldEntryHelper.IsServiceEntry(kv) && Predicates.Evaluate(pred, kv))
        {
          yield return kv;
        }
      }
    }

    internal IEnumerable<KeyValuePair<string, XmlFieldData>> WalkEntries(
      Predicate<KeyValuePair<string, XmlFieldData>> pred)
    {
      return WalkEntries(pred, recursive: false);
    }

    public IEnumerable<KeyValuePair<string, XmlFieldData>> WalkXmlFields(
      Predicate<KeyValuePair<string, XmlFieldData>> pred)
    {
      return WalkEntries(Predicates.Operation<KeyValuePair<string, XmlFieldData>>.And(Predicates.XmlFieldPredicate, pred));
    }

    private IEnumerable<KeyValuePair<string, XmlFieldData>> WalkSerializedFields(
      Predicate<KeyValuePair<string, XmlFieldData>> pred)
    {
      return WalkEntries(Predicates.Operation<KeyValuePair<string, XmlFieldData>>.And(Predicates.IsSerializedField, pred));
    }

    /// <summary>
    /// Pairs each entry of this proxy with the entry of the same name in other, and only paired
    /// entries are yielded, filtered by pred after merging.
    /// </summary>
    private IEnumerable<KeyValuePair<string, XmlFieldData>> WalkMergedFields(
      Predicate<KeyValuePair<string, XmlFieldData>> pred, XmlTypeData other)
    {
      foreach (var item in WalkEntries(null))
      {
        bool addArray = true;
        string fieldName = FieldEntryHelper.GetName(item);
        // Names ending in _Keys or _Values are matched by their stem with addArray false, so
        // Items_Keys and Items_Values both merge with Items.
        if (!string.IsNullOrEmpty(fieldName) && (fieldName.EndsWith("_Keys") || fieldName.EndsWith("_Values")))
        {
          // Cuts at the last underscore, so A_B_Keys becomes A_B.
          fieldName = fieldName.Substring(0, fieldName.LastIndexOf('_'));
          addArray = false;
        }
        var kv = other.GetFieldEntry(fieldName);
        if (kv.HasValue)
        {
          var merged = FieldEntryHelper.MergeFieldEntries(item, kv.Value, addArray);
          if (Predicates.Evaluate(pred, merged))
          {
            yield return merged;
          }
        }
      }
    }

    /// <summary>
    /// Non-proxy types accept every entry. On proxy types only internal (assembly-visible) fields
    /// count, so properties and other fields are left out.
    /// </summary>
    private bool IsSchemaField(KeyValuePair<string, XmlFieldData> entry)
    {
      if (!IsProxyType)
      {
        return true;
      }
      var xmlFieldData = FieldEntryHelper.GetXmlFieldData(entry);
      var fieldInfo = (xmlFieldData == null) ? null : xmlFieldData.FieldInfo;
      return fieldInfo != null && fieldInfo.IsAssembly;
    }

    private IEnumerable<KeyValuePair<string, XmlFieldData>> WalkSchemaFields(
      Predicate<KeyValuePair<string, XmlFieldData>> pred)
    {
      // Schema fields must be XML fields and pass IsSchemaField in addition to pred.
      pred = Predicates.Operation<KeyValuePair<string, XmlFieldData>>.And(Predicates.XmlFieldPredicate, IsSchemaField, pred);
      var proxyType = GetProxyType();
      if (proxyType != null)
      {
        // With a proxy, its entries merged with this type's entries are used, so the proxy decides
        // which fields appear.
        return proxyType.WalkMergedFields(pred, this);
      }
      if (BaseSchemaType != null)
      {
        // When a schema base exists, inherited fields are left to the base type's schema and only
        // own fields are kept.
        pred = Predicates.Operation<KeyValuePair<string, XmlFieldData>>.And(IsOwnField, pred);
      }
      return WalkEntries(pred);
    }

    private bool IsOwnField(KeyValuePair<string, XmlFieldData> entry)
    {
      // Fields declared on this type or on its proxy type count as own.
      var declaringType = entry.Value.MemberInfo.DeclaringType;
      if (declaringType == typeImpl)
      {
        return true;
      }
      var proxyType = GetProxyType();
      if (proxyType != null && proxyType.UnderlyingSystemType == declaringType)
      {
        return true;
      }
      return false;
    }

    private bool GetHasOwnSchemaFields()
    {
      // Returns true at the first own schema field, without walking the rest.
      foreach (var item in WalkSchemaFields(IsOwnField))
      {
        return true;
      }

      return false;
    }

    private bool HasOwnSchemaFields
    {
      get
      {
        if (!cacheHasOwnSchemaFields.HasValue)
        {
          cacheHasOwnSchemaFields = GetHasOwnSchemaFields();
        }
        return cacheHasOwnSchemaFields.Value;
      }
    }

    /// <summary>
    /// These enumerations are lazy; each enumeration runs WalkSchemaFields again over the field
    /// dictionary.
    /// </summary>
    internal IEnumerable<KeyValuePair<string, XmlFieldData>> SchemaAttributeFields =>
      WalkSchemaFields(Predicates.IsXmlAttributeField);

    internal IEnumerable<KeyValuePair<string, XmlFieldData>> SchemaNonAttributeFields =>
      WalkSchemaFields(Predicates.IsNonXmlAttributeField);

    public IEnumerable<KeyValuePair<string, XmlFieldData>> SerializedFields => WalkSerializedFields(null);

    public IEnumerable<KeyValuePair<string, XmlFieldData>> XmlFields => WalkXmlFields(null);

    public IEnumerable<KeyValuePair<string, XmlFieldData>> WalkAttributes(
      Predicate<KeyValuePair<string, XmlFieldData>> pred)
    {
      return WalkXmlFields(Predicates.Operation<KeyValuePair<string, XmlFieldData>>.And(Predicates.IsXmlAttributeField, pred));
    }

    public IEnumerable<KeyValuePair<string, XmlFieldData>> WalkNonAttributes(
      Predicate<KeyValuePair<string, XmlFieldData>> pred)
    {
      return WalkXmlFields(Predicates.Operation<KeyValuePair<string, XmlFieldData>>.And(Predicates.IsNonXmlAttributeField, pred));
    }

    public IEnumerable<KeyValuePair<string, XmlFieldData>> AttributeFields => WalkAttributes(null);

    public IEnumerable<KeyValuePair<string, XmlFieldData>> NonAttributeFields => WalkNonAttributes(null);

    /// <summary>
    /// Returns null instead of throwing when the name is absent. GetField and GetFieldXmlAttributes
    /// pass that result on to FieldEntryHelper.
    /// </summary>
    public KeyValuePair<string, XmlFieldData>? GetFieldEntry(string name)
    {
      if (FieldDictionary.TryGetValue(name, out var value))
      {
        return new KeyValuePair<string, XmlFieldData>(name, value);
      }
      return null;
    }

    private MemberInfo GetField(string name)
    {
      return FieldEntryHelper.GetFieldMemberInfo(GetFieldEntry(name));
    }

    public XmlAttributes GetFieldXmlAttributes(string name)
    {
      return FieldEntryHelper.GetXmlAttributes(GetFieldEntry(name));
    }
  }
}
