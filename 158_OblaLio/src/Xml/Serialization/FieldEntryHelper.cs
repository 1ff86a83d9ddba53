/*
 * Helpers for entries that map a name to XmlFieldData. The overloads that take a nullable entry
 * return null when the entry is absent. The plain overloads read the entry directly. Merging two
 * entries keeps the first entry's name and combines their XmlAttributes. The merged settings
 * ignore the member if either entry does, and take the first XmlAttribute unless it is null. An
 * input is reused when it already holds the merged settings. Otherwise a new XmlAttributes is
 * built holding both element lists.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;

namespace OblaLio.Xml.Serialization
{
    internal static class FieldEntryHelper
    {
        /// <summary>
        /// An entry whose key equals this name is treated as a service entry by IsServiceEntry.
        /// </summary>
        internal const string UnknownDataName = "#data";

        public static string GetName(KeyValuePair<string, XmlFieldData>? entry)
        {
            return entry.HasValue ? entry.Value.Key : null;
        }

        public static string GetName(this KeyValuePair<string, XmlFieldData> entry)
        {
            return entry.Key;
        }

        public static XmlFieldData GetXmlFieldData(KeyValuePair<string, XmlFieldData>? entry)
        {
            return entry.HasValue ? entry.Value.Value : null;
        }

        public static XmlFieldData GetXmlFieldData(KeyValuePair<string, XmlFieldData> entry)
        {
            return entry.Value;
        }

        public static Type GetFieldType(KeyValuePair<string, XmlFieldData>? entry)
        {
            var data = GetXmlFieldData(entry);
            return (data != null) ? data.MemberType : null;
        }

        public static Type GetFieldType(this KeyValuePair<string, XmlFieldData> entry)
        {
            return entry.Value.MemberType;
        }

        public static MemberInfo GetFieldMemberInfo(KeyValuePair<string, XmlFieldData>? entry)
        {
            var data = GetXmlFieldData(entry);
            return (data != null) ? data.MemberInfo : null;
        }

        public static MemberInfo GetFieldMemberInfo(this KeyValuePair<string, XmlFieldData> entry)
        {
            return entry.Value.MemberInfo;
        }

        public static XmlAttributes GetXmlAttributes(KeyValuePair<string, XmlFieldData>? entry)
        {
            var data = GetXmlFieldData(entry);
            return (data != null) ? data.XmlAttributes : null;
        }

        public static XmlAttributes GetXmlAttributes(KeyValuePair<string, XmlFieldData> entry)
        {
            return entry.Value.XmlAttributes;
        }

        /// <summary>
        /// Both arguments must be non-null, since their properties are read without checks.
        /// </summary>
        private static XmlAttributes MergeXmlAttributes(XmlAttributes first, XmlAttributes second)
        {
            XmlAttributeAttribute firstAttribute = first.XmlAttribute;
            bool firstIgnore = first.XmlIgnore;

            XmlAttributeAttribute secondAttribute = second.XmlAttribute;
            bool secondIgnore = second.XmlIgnore;

            bool ignore = firstIgnore || secondIgnore;
            XmlAttributeAttribute attribute = firstAttribute ?? secondAttribute;

            // When first already carries the merged settings, it is returned unchanged and
            // second's XmlElements are not added. The same holds for second in the next check.
            if (attribute == firstAttribute && ignore == firstIgnore)
                return first;

            if (attribute == secondAttribute && ignore == secondIgnore)
                return second;

            // Example: first has XmlIgnore false and an XmlAttribute, while second has XmlIgnore
            // true. Neither input matches the merged settings, so the result is new, with ignore
            // true, first's attribute and the elements of both. Only XmlIgnore, XmlAttribute and
            // XmlElements are set on the new object.
            XmlAttributes result = new XmlAttributes();
            result.XmlIgnore = ignore;
            result.XmlAttribute = attribute;

            foreach (XmlElementAttribute element in first.XmlElements)
                result.XmlElements.Add(element);

            foreach (XmlElementAttribute element in second.XmlElements)
                result.XmlElements.Add(element);

            return result;
        }

        internal static KeyValuePair<string, XmlFieldData> MergeFieldEntries(KeyValuePair<string, XmlFieldData> first, KeyValuePair<string, XmlFieldData> second, bool checkName)
        {
            XmlAttributes attributes = GetXmlAttributes(first);
            XmlAttributes mergedAttributes = MergeXmlAttributes(attributes, GetXmlAttributes(second));

            // A reference comparison: when merging reused first's attributes, the first entry is
            // returned as it is.
            if (mergedAttributes == attributes)
                return first;

            // The new data is built from the first entry's data and the merged attributes, under
            // the first entry's name.
            XmlFieldData merged = new XmlFieldData(first.Value, mergedAttributes);
            return new KeyValuePair<string,XmlFieldData>(GetName(first), merged);
        }

        internal static KeyValuePair<string, XmlFieldData> MergeFieldEntries(KeyValuePair<string, XmlFieldData> first, KeyValuePair<string, XmlFieldData> second)
        {
            return MergeFieldEntries(first, second, true);
        }

        internal static bool IsServiceEntry(KeyValuePair<string, XmlFieldData> entry)
        {
            return entry.Key == UnknownDataName;
        }
    }
}
