/*
 * Builds System.Xml.Serialization XmlAttributes objects from the attributes declared directly on a
 * member or a type, and in debug builds checks serialized enum members. The public
 * AssertNotNakedEnum gets the member's type through MemberHelper and unwraps Nullable of an enum.
 * It then hands the enum type to the private overload, which returns early for members that are
 * not serialized, are XmlIgnore, or carry the closed-enumeration marker, and otherwise raises a
 * Debug.Assert with an explanatory message. Both assert methods are Conditional on DEBUG, so their
 * calls are dropped in other builds.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using OblaLio.Collections;

namespace OblaLio.Xml.Serialization
{
    internal static class XmlAttributesHelper
    {
        public static XmlAttributes GetXmlAttributes(MemberInfo field)
        {
            XmlAttributes attributes = new XmlAttributes();
            // GetCustomAttributes(false) leaves out inherited attributes. XmlElement attributes
            // accumulate, so two of them yield two entries; attribute kinds other than the four
            // tested are ignored.
            foreach (System.Attribute attr in field.GetCustomAttributes(false))
            {
                if (attr is XmlIgnoreAttribute)
                    attributes.XmlIgnore = true;
                else if (attr is XmlAttributeAttribute)
                    attributes.XmlAttribute = ((XmlAttributeAttribute)attr);
                else if (attr is XmlAnyAttributeAttribute)
                    attributes.XmlAnyAttribute = ((XmlAnyAttributeAttribute)attr);
                else if (attr is XmlElementAttribute)
                    attributes.XmlElements.Add((XmlElementAttribute)attr);
            }
            return attributes;
        }

        public static XmlAttributes GetXmlAttributes(Type type)
        {
            XmlAttributes attributes = new XmlAttributes();
            // Only XmlTypeAttribute is read from the type, and inherited ones are not considered.
            foreach (System.Attribute attr in type.GetCustomAttributes(false))
            {
                if (attr is XmlTypeAttribute)
                    attributes.XmlType = ((XmlTypeAttribute)attr);
            }
            return attributes;
        }

        [Conditional("DEBUG")]
        private static void AssertNotNakedEnum(MemberInfo memberInfo, Type memberType)
        {
            // Any exception raised while checking or while building the message, for example from
            // a null DeclaringType, is discarded, so the debug check does not interrupt
            // serialization.
            try
            {
                if (!XmlFieldData.GetIsSerializedField(memberInfo))
                    return;
                if (Predicates.IsXmlIgnore(GetXmlAttributes(memberInfo)))
                    return;
                // IsDefined with true also looks at inherited attributes, unlike GetXmlAttributes;
                // the marker on either the member or the enum type ends the check.
                if (memberInfo.IsDefined(typeof(XmlImmutableNotExtensibleEnumerationAttribute), true))
                    return;
                if (memberType.IsDefined(typeof(XmlImmutableNotExtensibleEnumerationAttribute), true))
                    return;

                StringBuilder message = new StringBuilder();
                message.AppendFormat("The enum field \"{0}\" of type \"{1}\" in \"{2}\" of module \"{3}\" was neither wrapped in an ExtensibleEnum nor marked with XmlImmutableNotExtensibleEnumerationAttribute.", memberInfo.Name, memberType.FullName, memberInfo.DeclaringType.Name, memberInfo.DeclaringType.Module.Name);
                message.AppendLine();
                message.Append("If this enum will never, ever have new values added, either the field or the enum itself may be marked with XmlImmutableNotExtensibleEnumeration");
                message.AppendLine();
                message.AppendFormat("Otherwise, it should be declared as an ExtensibleEnum<{0}> in both the class and the proxy, if any", memberType.Name);
                // The condition is always false, so reaching this line always reports the message.
                Debug.Assert(false, message.ToString());
            }
            catch (Exception)
            {
            }
        }

        [Conditional("DEBUG")]
        public static void AssertNotNakedEnum(MemberInfo memberInfo)
        {
            Type memberType = MemberHelper.GetType(memberInfo);
            if (memberType == null)
                return;
            // Reference types can be neither enums nor Nullable, so they are skipped early.
            if (!memberType.IsValueType)
                return;
            if (!memberType.IsEnum)
            {
                Type underlyingType;
                // Example: for an int? field the generic argument is int, which is not an enum, so
                // nothing is checked; for a DayOfWeek? field, DayOfWeek goes on to the private
                // check.
                if (Predicates.IsGenericType(memberType, typeof(Nullable<>)) && CollectionHelper.TryGetSingleMember<Type>(memberType.GetGenericArguments(), out underlyingType))
                {
                    if (underlyingType.IsEnum)
                        AssertNotNakedEnum(memberInfo, underlyingType);
                }
            }
            else
                AssertNotNakedEnum(memberInfo, memberType);
        }
    }
}
