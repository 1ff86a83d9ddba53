/*
 * Reads the type, name, declaring type name and value of a reflected member, treating fields and
 * properties alike so callers need not branch on which kind they hold. Each method checks the
 * member's kind with a cast or with MemberType, and for any other kind, such as a method or event,
 * it calls UnexpectedMember and then returns null or does nothing. Fields of type XmlUnknownData,
 * and XmlFieldData entries flagged as unknown data, are named "#data" instead of by their own
 * name.
 */
using System;
using System.Reflection;

namespace OblaLio.Xml.Serialization
{
    internal static class MemberHelper
    {
        private static void UnexpectedMember(MemberInfo member)
        {
        }

        public static string GetDeclaringTypeName(MemberInfo member)
        {
            // A null member and a member with no declaring type both yield "global".
            Type declaringType = member == null ? null : member.DeclaringType;
            return (declaringType != null ? declaringType.Name : "global");
        }

        public static Type GetType(MemberInfo member)
        {
            // A null member maps to MemberTypes.All, which matches neither case below, so null
            // reaches the default branch and returns null instead of throwing.
            switch (member == null ? MemberTypes.All : member.MemberType)
            {
                case MemberTypes.Field:
                    return ((FieldInfo)member).FieldType;
                case MemberTypes.Property:
                    return ((PropertyInfo)member).PropertyType;
                default:
                    UnexpectedMember(member);
                    return null;
            }
        }

        public static string GetName(XmlFieldData member)
        {
            if (member == null)
                return string.Empty;
            else if (member.IsXmlUnknownDataField)
                return "#data";
            else
                return member.MemberInfo.Name;
        }

        public static string GetName(MemberInfo member)
        {
            if (member == null)
                return string.Empty;
            // Only fields get the unknown-data check, so a property of type XmlUnknownData keeps
            // its own name.
            FieldInfo fieldInfo = member as FieldInfo;
            if (fieldInfo != null && TypeHelper.IsType<XmlUnknownData>(fieldInfo.FieldType))
                return "#data";
            return member.Name;
        }

        public static object GetValue(object obj, MemberInfo member)
        {
            FieldInfo fieldInfo = member as FieldInfo;
            if (fieldInfo != null)
                return fieldInfo.GetValue(obj);
            PropertyInfo propertyInfo = member as PropertyInfo;
            if (propertyInfo != null)
                return propertyInfo.GetValue(obj, null);
            UnexpectedMember(member);
            return null;
        }

        public static void SetValue(object obj, MemberInfo member, object value)
        {
            FieldInfo fieldInfo = member as FieldInfo;
            if (fieldInfo != null)
            {
                // When obj is a boxed struct the change lands in that box, so the caller must keep
                // using the same boxed object to see it.
                fieldInfo.SetValue(obj, value);
                return;
            }
            PropertyInfo propertyInfo = member as PropertyInfo;
            if (propertyInfo != null)
            {
                propertyInfo.SetValue(obj, value, null);
                return;
            }
            UnexpectedMember(member);
        }
    }
}
