/*
 * Caches serialization facts about one field or property for the XML serializer: its type data,
 * simple or complex kind, XML names, nullability, version attributes and a schema element. Each
 * fact is computed on first read and stored with Interlocked.CompareExchange, so concurrent
 * readers all end up seeing the one value that was stored first. Int flags use 0 for not yet
 * computed, 1 for true and 2 for false. Reference fields start at shared sentinel instances, so a
 * null result such as an absent attribute can still be cached. The copy constructor carries over
 * type-derived results but takes new XmlAttributes, so names derived from them are worked out
 * again.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using OblaLio.Geometry;

namespace OblaLio.Xml.Serialization
{
    internal class XmlFieldData
    {
        readonly MemberInfo memberInfo;
        XmlTypeData cacheTypeData;
        /// <summary>
        /// Tri-state cache: 0 means not computed, 1 true, 2 false; the same encoding holds for
        /// every int flag below.
        /// </summary>
        int isXmlUnknownDataField;
        int isSimpleType;
        int isComplexType;
        int isSerializedField;
        int isUnknownDataInFieldIgnored;
        XmlAttributes cacheXmlAttributes;
        string cacheName;
        string cacheElementName;
        int cacheIsNullableSpecified;
        int cacheForcePolymorphicType;
        /// <summary>
        /// Sentinel meaning the default value has not been created yet; a plain null could not be
        /// used because a member's real default may itself be null.
        /// </summary>
        static readonly object dummyDefaultValue = new object();
        object defaultValue = dummyDefaultValue;
        /// <summary>
        /// Sentinel marking the obsolete attribute as not yet looked up; after the lookup the field
        /// holds the found attribute or null. The version passed here is never read through the
        /// sentinel.
        /// </summary>
        static readonly XmlObsoleteFieldAttribute dummyXmlObsoleteFieldAttribute = new XmlObsoleteFieldAttribute(BuildVersion.MajorReleaseVersions.Release13);
        XmlObsoleteFieldAttribute xmlObsoleteFieldAttribute = dummyXmlObsoleteFieldAttribute;
        static readonly XmlSkipCreationOnDeserializeAttribute dummyXmlSkipCreationOnDeserializeAttribute = new XmlSkipCreationOnDeserializeAttribute();
        XmlSkipCreationOnDeserializeAttribute xmlSkipCreationOnDeserializeAttribute = dummyXmlSkipCreationOnDeserializeAttribute;
        static XmlIntroducedInAttribute dummyXmlIntroducedInAttribute = new XmlIntroducedInAttribute(BuildVersion.MajorReleaseVersions.Release12);
        XmlIntroducedInAttribute xmlIntroducedInAttribute = dummyXmlIntroducedInAttribute;
        /// <summary>
        /// Sentinel for NullableType, because null is the cached answer for a member that is not
        /// nullable.
        /// </summary>
        static readonly Type dummyNullableType = typeof(object);
        Type nullableType = dummyNullableType;

        public XmlFieldData(MemberInfo memberInfo)
        {
            // The member is required; every lazy getter reads it without a null check.
            Argument.IsNotNull("memberInfo", memberInfo);
            this.memberInfo = memberInfo;
        }

        public XmlFieldData(MemberInfo memberInfo, XmlAttributes attributes)
            : this(memberInfo)
        {
            cacheXmlAttributes = attributes;
        }

        /// <summary>
        /// Copies the classification flags by reading the source's properties, which forces the
        /// source to compute them first. Name, ElementName and IsNullableSpecified depend on
        /// XmlAttributes, which is replaced here, so they stay uncached and are derived from the
        /// new attributes.
        /// </summary>
        public XmlFieldData(XmlFieldData source, XmlAttributes attributes)
            : this(source.memberInfo, attributes)
        {
            isSimpleType = source.IsSimpleType ? 1 : 2;
            isComplexType = source.IsComplexType ? 1 : 2;
            isSerializedField = source.IsSerializedField ? 1 : 2;
            defaultValue = source.GetDefaultValue();
            // Copied raw: if the source never computed it, this copy still holds the sentinel and
            // computes it lazily.
            nullableType = source.nullableType;
            // Copied raw as well, so a 0 here means the attribute check runs on first read.
            isUnknownDataInFieldIgnored = source.isUnknownDataInFieldIgnored;
        }

        public MemberInfo MemberInfo
        {
            get { return memberInfo; }
        }

        /// <summary>
        /// The type that declares the member.
        /// </summary>
        public Type InstanceType
        {
            get { return memberInfo.DeclaringType; }
        }

        public FieldInfo FieldInfo
        {
            get { return memberInfo as FieldInfo; }
        }

        public PropertyInfo PropertyInfo
        {
            get { return memberInfo as PropertyInfo; }
        }

        public XmlTypeData MemberTypeData
        {
            get
            {
                // If XmlTypeData.FromType returns null, the field stays null and the lookup runs
                // again on the next read.
                if (cacheTypeData == null)
                {
                    // Only the first thread to swap out null wins; a value computed by a losing
                    // thread is discarded and the stored one is returned.
                    Interlocked.CompareExchange(ref cacheTypeData, XmlTypeData.FromType(MemberType), null);
                }
                return cacheTypeData;
            }
        }

        public TypeConverterToUse GetSimpleTypeConverterToStringToUse(Type fromType)
        {
            return MemberTypeData.GetSimpleTypeConverterToStringToUse(fromType);
        }
        public TypeConverterToUse GetSimpleTypeConverterFromStringToUse(Type toType)
        {
            return MemberTypeData.GetSimpleTypeConverterFromStringToUse(toType);
        }

        internal object GetDefaultValue()
        {
            // Reference comparison against the sentinel; a cached null default is not equal to it,
            // so it is not recomputed.
            if (defaultValue == dummyDefaultValue)
            {
                Interlocked.CompareExchange(ref defaultValue, SerializationHelper.CreateDefaultValue(MemberType), dummyDefaultValue);
            }
            return defaultValue;
        }

        int GetIsXmlUnknownDataField()
        {
            FieldInfo fieldInfo = FieldInfo;
            // Only fields qualify; a property of type XmlUnknownData yields 2 (false).
            if (fieldInfo != null && TypeHelper.IsType<XmlUnknownData>(fieldInfo.FieldType))
            {
                return 1;
            }
            return 2;
        }

        public bool IsXmlUnknownDataField
        {
            get
            {
                if (isXmlUnknownDataField == 0)
                {
                    Interlocked.CompareExchange(ref isXmlUnknownDataField, GetIsXmlUnknownDataField(), 0);
                }
                return isXmlUnknownDataField == 1;
            }
        }

        int GetIsSimpleType()
        {
            XmlTypeData typeData = MemberTypeData;
            // Prefers the classification from the cached type data and falls back to
            // Predicates.IsSimpleType only when no type data exists.
            return typeData == null ? (Predicates.IsSimpleType(MemberType) ? 1 : 2) : (typeData.IsSimpleType ? 1 : 2);
        }

        public bool IsSimpleType
        {
            get
            {
                if (isSimpleType == 0)
                {
                    Interlocked.CompareExchange(ref isSimpleType, GetIsSimpleType(), 0);
                }
                return isSimpleType == 1;
            }
        }

        int GetIsComplexType()
        {
            Type memberType = MemberType;
            // Arrays count as complex even if Predicates.IsComplexType would reject them.
            return (Predicates.IsArrayType(memberType) || Predicates.IsComplexType(memberType)) ? 1 : 2;
        }

        public bool IsComplexType
        {
            get
            {
                if (isComplexType == 0)
                {
                    Interlocked.CompareExchange(ref isComplexType, GetIsComplexType(), 0);
                }
                return isComplexType == 1;
            }
        }

        /// <summary>
        /// Uncached static form of the same check as GetIsSerializedField below, usable without an
        /// XmlFieldData instance.
        /// </summary>
        internal static bool GetIsSerializedField(MemberInfo memberInfo)
        {
            // Properties and other non-field members are always treated as serialized; only fields
            // can be excluded, via the NonSerialized flag.
            if (memberInfo.MemberType != MemberTypes.Field)
            {
                return true;
            }
            if (((FieldInfo)memberInfo).IsNotSerialized)
            {
                return false;
            }
            return true;
        }

        int GetIsSerializedField()
        {
            if (memberInfo.MemberType != MemberTypes.Field)
            {
                return 1;
            }
            if (((FieldInfo)memberInfo).IsNotSerialized)
            {
                return 2;
            }
            return 1;
        }

        public bool IsSerializedField
        {
            get
            {
                if (isSerializedField == 0)
                {
                    Interlocked.CompareExchange(ref isSerializedField, GetIsSerializedField(), 0);
                }
                return isSerializedField == 1;
            }
        }

        int GetIsUnknownDataInFieldIgnored()
        {
            // Presence of the attribute alone decides; it has no properties that are checked.
            return GetCustomAttribute<XmlAlwaysAllowUnknownDataInFieldAttribute>() == null ? 2 : 1;
        }

        internal bool IsUnknownDataInFieldIgnored
        {
            get
            {
                if (isUnknownDataInFieldIgnored == 0)
                {
                    Interlocked.CompareExchange(ref isUnknownDataInFieldIgnored, GetIsUnknownDataInFieldIgnored(), 0);
                }
                return isUnknownDataInFieldIgnored == 1;
            }
        }

        public Type MemberType
        {
            // Computed on every read, not cached; callers that need it several times keep it in a
            // local.
            get { return MemberHelper.GetType(memberInfo); }
        }

        public XmlAttributes XmlAttributes
        {
            get
            {
                if (cacheXmlAttributes == null)
                {
                    // Falls back to reading the attributes from the member through reflection only
                    // when none were given to the constructor.
                    Interlocked.CompareExchange(ref cacheXmlAttributes,
                        XmlAttributesHelper.GetXmlAttributes(memberInfo), null);
                }
                return cacheXmlAttributes;
            }
        }

        string GetName()
        {
            string name = memberInfo.Name;
            XmlAttributeAttribute xmlAttribute = XmlAttributes.XmlAttribute;
            // An XmlAttribute with an empty or null AttributeName is ignored and the member name
            // is kept.
            if (xmlAttribute != null && !string.IsNullOrEmpty(xmlAttribute.AttributeName))
            {
                name = xmlAttribute.AttributeName;
            }
            return name;
        }

        public string GetElementName()
        {
            string elementName = memberInfo.Name;
            // The element name overrides the member name only in the Disco runtime and only when
            // exactly one XmlElement attribute exists. With two XmlElement attributes, or in any
            // other runtime, the member name is used.
            if (RuntimeHelper.Current == RuntimeEnvironment.Disco && XmlAttributes.XmlElements.Count == 1)
            {
                XmlElementAttribute xmlElement = XmlAttributes.XmlElements[0];
                if (!string.IsNullOrEmpty(xmlElement.ElementName))
                {
                    elementName = xmlElement.ElementName;
                }
            }
            return elementName;
        }

        [Conditional("DEBUG")]
        void DebugAssertIfAttributeAndElement()
        {
            bool hasAttributeName = XmlAttributes.XmlAttribute != null && !string.IsNullOrEmpty(XmlAttributes.XmlAttribute.AttributeName);
            bool hasElementName = XmlAttributes.XmlElements.Count == 1 && !string.IsNullOrEmpty(XmlAttributes.XmlElements[0].ElementName);
        }

        public string Name
        {
            get
            {
                if (cacheName == null)
                {
                    Interlocked.CompareExchange(ref cacheName, GetName(), null);
                }
                return cacheName;
            }
        }

        public string ElementName
        {
            get
            {
                if (cacheElementName == null)
                {
                    Interlocked.CompareExchange(ref cacheElementName, GetElementName(), null);
                }
                return cacheElementName;
            }
        }

        int GetIsNullableSpecified()
        {
            // The first XmlElement marked IsNullable decides the result; later ones are not looked
            // at. With no XmlElement attributes the answer is 2 (false).
            foreach (XmlElementAttribute elementAttribute in XmlAttributes.XmlElements)
            {
                if (elementAttribute.IsNullable)
                {
                    // A nullable flag on a member that is serialized as a value type and is not
                    // itself nullable cannot take effect, so it counts as not specified.
                    if (!IsNullable && Predicates.IsSerializedAsValueType(MemberType))
                    {
                        return 2;
                    }
                    return 1;
                }
            }
            return 2;
        }

        public bool IsNullableSpecified
        {
            get
            {
                if (cacheIsNullableSpecified == 0)
                {
                    Interlocked.CompareExchange(ref cacheIsNullableSpecified, GetIsNullableSpecified(), 0);
                }
                return cacheIsNullableSpecified == 1;
            }
        }

        public bool RequireTypeAttribute(Type valueType)
        {
            if (IsForcePolymorphicType)
            {
                return true;
            }
            Type memberType = MemberType;
            // Exact type comparison: a value whose type derives from the declared member type
            // still needs the type attribute, so the reader can rebuild the derived type.
            return valueType != memberType;
        }

        TAttribute GetCustomAttribute<TAttribute>() where TAttribute : System.Attribute
        {
            return memberInfo.GetCustomAttribute<TAttribute>();
        }

        public bool IsEffectiveNow
        {
            get
            {
                int version;
                // A member without the obsolete attribute is always effective.
                if (IsObsolete(out version))
                {
                    // Effective only while the current format version is below the obsolete
                    // version. For example, obsolete at 5 stays effective with current format 4
                    // but not with format 5.
                    return version > XmlFieldSerializer.CurrentFormatVersion;
                }
                return true;
            }
        }

        int GetIsForcePolymorphicType()
        {
            XmlPolymorphicFieldAttribute xmlPolymorphicFieldAttribute = GetCustomAttribute<XmlPolymorphicFieldAttribute>();
            if (xmlPolymorphicFieldAttribute != null && xmlPolymorphicFieldAttribute.IsPolymorphic)
            {
                return 1;
            }
            return 2;
        }

        public bool IsForcePolymorphicType
        {
            get
            {
                if (cacheForcePolymorphicType == 0)
                {
                    Interlocked.CompareExchange(ref cacheForcePolymorphicType, GetIsForcePolymorphicType(), 0);
                }
                return cacheForcePolymorphicType == 1;
            }
        }

        public bool IsObsolete(out int version)
        {
            if (xmlObsoleteFieldAttribute == dummyXmlObsoleteFieldAttribute)
            {
                // After this swap the field holds the attribute or null, never the sentinel, so
                // the reflection lookup runs at most once per thread race.
                Interlocked.CompareExchange(ref xmlObsoleteFieldAttribute, GetCustomAttribute<XmlObsoleteFieldAttribute>(), dummyXmlObsoleteFieldAttribute);
            }
            if (xmlObsoleteFieldAttribute == null)
            {
                version = 0;
                return false;
            }
            // The version is read from the cached attribute on each call.
            version = xmlObsoleteFieldAttribute.EffectiveVersion;
            return true;
        }


        public bool IsSkippedOnCreate()
        {
            if (xmlSkipCreationOnDeserializeAttribute == dummyXmlSkipCreationOnDeserializeAttribute)
            {
                // Same sentinel pattern as IsObsolete; the attribute only needs to be present, and
                // its contents are not read.
                Interlocked.CompareExchange(ref xmlSkipCreationOnDeserializeAttribute, GetCustomAttribute<XmlSkipCreationOnDeserializeAttribute>(), dummyXmlSkipCreationOnDeserializeAttribute);
            }
            if (xmlSkipCreationOnDeserializeAttribute == null)
            {
                return false;
            }
            return true;
        }

        public bool TryGetExplicitVersion(out int version)
        {
            if (xmlIntroducedInAttribute == dummyXmlIntroducedInAttribute)
            {
                // Same sentinel pattern: a missing attribute caches null and yields false with
                // version 0.
                Interlocked.CompareExchange(ref xmlIntroducedInAttribute, GetCustomAttribute<XmlIntroducedInAttribute>(), dummyXmlIntroducedInAttribute);
            }
            if (xmlIntroducedInAttribute == null)
            {
                version = 0;
                return false;
            }
            version = xmlIntroducedInAttribute.EffectiveVersion;
            return true;
        }

        Type GetNullableType()
        {
            XmlTypeData xmlTypeData = MemberTypeData;
            // Returns the underlying type only when the type data marks the member as nullable;
            // otherwise null, which IsNullable reads as not nullable.
            if (xmlTypeData != null && xmlTypeData.IsNullable)
            {
                return xmlTypeData.NullableType;
            }
            return null;
        }

        public Type NullableType
        {
            get
            {
                if (nullableType == dummyNullableType)
                {
                    Interlocked.CompareExchange(ref nullableType, GetNullableType(), dummyNullableType);
                }
                return nullableType;
            }
        }

        public bool IsNullable
        {
            get { return NullableType != null; }
        }

        public XmlSchemaElement GetSchemaElement()
        {
            Type memberType = MemberType;
            // A nullable member is described by its underlying type in the schema.
            if (IsNullable)
            {
                memberType = NullableType;
            }

            // The namespace comes from the reflected type, the type through which the member was
            // obtained, not the declaring type.
            string schemaNamespace = XmlTypeData.FromType(memberInfo.ReflectedType).Namespace;
            XmlSchemaType schemaType = XmlTypeData.GetQuickSchemaType(memberType, schemaNamespace);

            if (schemaType == null)
            {
                // Types with no quick schema mapping fall back to the any type rather than
                // failing.
                schemaType = XmlSchemaHelper.AnySchemaType;
            }

            XmlSchemaElement schemaElement = new XmlSchemaElement();
            // Which name appears in the schema depends on the global serialization option:
            // ElementName under UseXmlElementAttribute, otherwise Name, which may come from an
            // XmlAttribute.
            schemaElement.Name = RuntimeHelper.SerializationOptions == SerializationOptions.UseXmlElementAttribute ? ElementName : Name;
            if (IsNullable)
            {
                // Nullable members may be left out of the XML, so the element becomes optional;
                // other members keep the schema's default MinOccurs.
                schemaElement.MinOccurs = 0M;
            }
            XmlSchemaHelper.SetElementType(schemaElement, schemaType);
            return schemaElement;
        }
    }
}
