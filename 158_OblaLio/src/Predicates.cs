using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Type and field tests shared by the serializer and the schema provider, and helpers to
    /// evaluate and combine predicates where a null predicate stands for "accept everything".
    /// </summary>
    internal static class Predicates
    {
        /// <summary>
        /// A null predicate accepts every value.
        /// </summary>
        public static bool Evaluate<T>(Predicate<T> predicate, T value)
        {
            return predicate == null || predicate(value);
        }

        public static class Operation<T>
        {
            /// <summary>
            /// True when every given predicate holds; null predicates are skipped.
            /// </summary>
            public static Predicate<T> And(params Predicate<T>[] predicates)
            {
                return delegate (T value)
                {
                    foreach (Predicate<T> predicate in predicates)
                    {
                        if (!Evaluate(predicate, value))
                            return false;
                    }
                    return true;
                };
            }
        }

        /// <summary>
        /// A field that is serialized and not marked XmlIgnore.
        /// </summary>
        public static bool XmlFieldPredicate(KeyValuePair<string, XmlFieldData> entry)
        {
            return IsSerializedField(entry) && !IsXmlIgnore(entry.Value.XmlAttributes);
        }

        public static bool IsSerializedField(KeyValuePair<string, XmlFieldData> entry)
        {
            return entry.Value != null && entry.Value.IsSerializedField;
        }

        /// <summary>
        /// A field written as an XML attribute rather than as a child element.
        /// </summary>
        public static bool IsXmlAttributeField(KeyValuePair<string, XmlFieldData> entry)
        {
            return entry.Value != null && entry.Value.XmlAttributes.XmlAttribute != null;
        }

        public static bool IsNonXmlAttributeField(KeyValuePair<string, XmlFieldData> entry)
        {
            return !IsXmlAttributeField(entry);
        }

        public static bool IsSimpleEntry(KeyValuePair<string, XmlFieldData> entry)
        {
            return entry.Value != null && entry.Value.IsSimpleType;
        }

        public static bool IsXmlIgnore(XmlAttributes attributes)
        {
            return attributes != null && attributes.XmlIgnore;
        }

        /// <summary>
        /// Types written as a single text value: primitives, enums, strings and the common
        /// value types that have an invariant text form.
        /// </summary>
        public static bool IsSimpleType(Type type)
        {
            if (type == null)
                return false;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) ||
                type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid);
        }

        public static bool IsArrayType(Type type)
        {
            return type != null && type.IsArray;
        }

        /// <summary>
        /// Types written with child fields, i.e. anything that is not a simple type.
        /// </summary>
        public static bool IsComplexType(Type type)
        {
            return type != null && !IsSimpleType(type);
        }

        /// <summary>
        /// A CLR value type, or a class marked with XmlValueTypeAttribute.
        /// </summary>
        public static bool IsSerializedAsValueType(Type type)
        {
            return type != null && (type.IsValueType || type.IsDefined(typeof(XmlValueTypeAttribute), false));
        }

        /// <summary>
        /// True when type is a construction of the generic definition, e.g. int? for Nullable&lt;&gt;.
        /// </summary>
        public static bool IsGenericType(Type type, Type genericTypeDefinition)
        {
            return type != null && type.IsGenericType && type.GetGenericTypeDefinition() == genericTypeDefinition;
        }

        /// <summary>
        /// Marked Serializable and serialized at run time through ISerializable.
        /// </summary>
        public static bool IsRunTimeSerializable(Type type)
        {
            return type != null && type.IsSerializable && typeof(ISerializable).IsAssignableFrom(type);
        }

        public static bool IsDeserializationProxyType(Type type)
        {
            return type != null && type.IsClass && !type.IsAbstract && typeof(IDeserializationProxy).IsAssignableFrom(type);
        }

        /// <summary>
        /// The wrappers that DeserializationProxy builds around proxy types.
        /// </summary>
        public static bool IsDeserializationProxyWrapperType(Type type)
        {
            return IsGenericType(type, typeof(ProxyWrapper<>)) || IsGenericType(type, typeof(DerivedProxyWrapper<,>));
        }

        public static bool IsToStringOverridden(Type type)
        {
            if (type == null)
                return false;
            var method = type.GetMethod("ToString", Type.EmptyTypes);
            return method != null && method.DeclaringType != typeof(object) && method.DeclaringType != typeof(ValueType);
        }
    }
}
