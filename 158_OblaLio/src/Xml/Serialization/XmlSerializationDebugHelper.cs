/*
 * Provides debug hooks for XML serialization: a per-thread file name holder, a TypeConverted event
 * that carries a conversion's input, target type, success flag and result, and a text dump of a
 * SerializationInfo. The DEBUG-conditional hooks are removed together with their calls in other
 * builds, while AppendSerializationInfoDump exists in every build. Each hook with a body catches
 * and discards exceptions, so a failing handler or dump lets serialization continue.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Text;

namespace OblaLio.Xml.Serialization
{
    /// <summary>
    /// A read-only snapshot of one conversion attempt; all four values are fixed in the
    /// constructor.
    /// </summary>
    public class OnTypeConvertedEventArgs : EventArgs
    {
        private readonly object valueToConvert;
        private readonly Type resultType;
        private readonly bool wasOk;
        private readonly object convertedResult;

        public OnTypeConvertedEventArgs(object valueToConvert, Type resultType, bool wasOk, object convertedResult)
        {
            this.valueToConvert = valueToConvert;
            this.resultType = resultType;
            this.wasOk = wasOk;
            this.convertedResult = convertedResult;
        }

        public object ValueToConvert { get { return valueToConvert; } }
        public Type ResultType { get { return resultType; } }
        public bool WasOk { get { return wasOk; } }
        public object ConvertedResult { get { return convertedResult; } }
    }

    /// <summary>
    /// Helpers for debugging xml serialization.
    /// </summary>
    public static class XmlSerializationDebugHelper
    {
        /// <summary>
        /// ThreadStatic, so each thread has its own holder.
        /// </summary>
        [ThreadStatic]
        private static StringValue currentDebugSerializationFileName;

        public static StringValue CurrentDebugSerializationFileName
        {
            get
            {
                // Created on first access with an empty string, so the getter never returns null.
                if (currentDebugSerializationFileName == null)
                    currentDebugSerializationFileName = new StringValue(String.Empty);
                return currentDebugSerializationFileName;
            }
        }

        /// <summary>
        /// The event is static, so handlers are shared by all threads and stay attached until they
        /// are removed.
        /// </summary>
        public static event EventHandler<OnTypeConvertedEventArgs> TypeConverted;

        [Conditional("DEBUG")]
        internal static void OnTypeConverted(object valueToConvert, Type resultType, bool wasOk, object convertedResult)
        {
            // If a handler throws, the exception is discarded and any later handlers in the
            // invocation list are skipped for that call.
            try
            {
                // The sender is the class's Type object, because a static class has no instance to
                // pass.
                if (TypeConverted != null)
                    TypeConverted(typeof(XmlSerializationDebugHelper), new OnTypeConvertedEventArgs(valueToConvert, resultType, wasOk, convertedResult));
            }
            catch (Exception)
            {
            }
        }

        [Conditional("DEBUG")]
        internal static void OnSettingValueInSerializationInfo(KeyValuePair<string, XmlFieldData> entry, Type fieldType, System.Reflection.MemberInfo fieldMemberInfo, object value, object inValue)
        {
            try
            {
                if (value == null)
                {
                    if (fieldType.FullName == "OblaLio.ObjectId")
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public static void AppendSerializationInfoDump(StringBuilder sb, SerializationInfo info, string prefix, string label)
        {
            // If info is null or an entry's formatting throws, the dump stops and sb keeps
            // whatever was already appended.
            try
            {
                // A null prefix becomes empty and a null label is skipped, but the line break
                // after the header is always written.
                if (prefix == null)
                    prefix = string.Empty;
                sb.Append(prefix);
                if (label != null)
                    sb.Append(label);
                int index = 0;
                sb.AppendLine();
                // Example with prefix ">" and two entries: the header line, then ">  [0]Name=...,
                // ObjectType=..., Value=..." and ">  [1]...", each followed by a newline.
                foreach (SerializationEntry serializationEntry in info)
                {
                    sb.Append(prefix);
                    sb.Append("  ");
                    sb.AppendFormat("[{0}]", index);
                    sb.AppendFormat("Name={0}, ObjectType={1}, Value={2}", serializationEntry.Name, serializationEntry.ObjectType, serializationEntry.Value);
                    sb.AppendLine();
                    index++;
                }
            }
            catch (Exception)
            {
            }
        }

        [Conditional("DEBUG")]
        internal static void OnNullFieldType(KeyValuePair<string, XmlFieldData> entry, object value)
        {
        }
    }
}
