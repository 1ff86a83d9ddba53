/*
 * Turns reflection types into C#-style names and runtime values into C#-literal text.
 * CSharpType.GetFullName and GetName recurse through generic arguments and rebuild each generic
 * name as "Root<Arg, Arg>". GetName also maps object, string, arrays and several primitives to
 * their keyword spellings. CSharpValue.ToString renders null, bool and string the way they would
 * be written in source, and falls back to the value's own ToString for everything else.
 */
using System;
using System.Linq;

namespace Interpreter
{
    public static class CSharpType
    {
        #region Method: GetFullName

        /// <summary>
        /// Uses namespace-qualified names. For example, Dictionary&lt;string, int&gt; becomes
        /// "System.Collections.Generic.Dictionary&lt;System.String, System.Int32&gt;", and each
        /// argument is expanded by the same method.
        /// </summary>
        public static string GetFullName(Type type)
        {
            var genericParameterTypes = type.GetGenericArguments();
            if (genericParameterTypes.Length == 0)
            {
                return type.FullName;
            }
            // FullName of a constructed generic type carries its arguments in brackets after the
            // backtick, so only the part before the backtick is kept and the arguments are rebuilt
            // from GetGenericArguments.
            return string.Format("{0}<{1}>", GetGenericRootName(type.FullName), string.Join(", ", genericParameterTypes.Select(GetFullName)));
        }

        #endregion

        #region Method: GetName

        /// <summary>
        /// Uses short names with keyword aliases. For example, Dictionary&lt;string, int[]&gt;
        /// becomes "Dictionary&lt;string, int[]&gt;".
        /// </summary>
        public static string GetName(Type type)
        {
            var genericParameterTypes = type.GetGenericArguments();
            if (genericParameterTypes.Length == 0)
            {
                return GetLanguageName(type);
            }
            return string.Format("{0}<{1}>", GetGenericRootName(type.Name), string.Join(", ", genericParameterTypes.Select(GetName)));
        }

        #endregion

        #region Method: GetGenericRootName

        /// <summary>
        /// Expects a name that contains a backtick, as every generic Name or FullName does, and
        /// drops the backtick and everything after it, so "List`1" becomes "List".
        /// </summary>
        private static string GetGenericRootName(string genericName)
        {
            int endName = genericName.IndexOf('`');
            return genericName.Substring(0, endName);
        }

        #endregion

        #region Method: GetLanguageName

        private static string GetLanguageName(Type type)
        {
            // Map types to their C# keyword names.

            if (type == typeof(object))
            {
                return @"object";
            }
            if (type == typeof(string))
            {
                return @"string";
            }
            if (type.IsArray)
            {
                // A rank-2 array gets one comma, so int[,] becomes "int[,]". The element type goes
                // back through GetName, so jagged and generic element types are named recursively.
                return string.Format("{0}[{1}]", GetName(type.GetElementType()), new string(',', type.GetArrayRank() - 1));
            }

            // Not remapped.
            if (!type.IsPrimitive)
            {
                // Non-primitive types such as decimal or DateTime return their CLR short name, for
                // example "Decimal".
                return type.Name;
            }

            if (type == typeof(int))
            {
                return "int";
            }
            if (type == typeof(uint))
            {
                return "uint";
            }
            if (type == typeof(short))
            {
                return "short";
            }
            if (type == typeof(ushort))
            {
                return "ushort";
            }
            if (type == typeof(byte))
            {
                return @"byte";
            }
            if (type == typeof(bool))
            {
                return "bool";
            }
            if (type == typeof(double))
            {
                return "double";
            }
            if (type == typeof(float))
            {
                return "float";
            }
            if (type == typeof(char))
            {
                return "char";
            }
            // Primitives not listed above, such as long, ulong, sbyte and IntPtr, keep their CLR
            // name, for example "Int64".
            return type.Name;
        }

        #endregion
    }

    public static class CSharpValue
    {
        #region Method: ToString

        /// <summary>
        /// Strings come back escaped and quoted, so a"b becomes "a\"b" including the outer quotes.
        /// Booleans are lowercased to match C# keywords.
        /// </summary>
        public static string ToString(object value)
        {
            if (value == null)
            {
                return "null";
            }
            if (value is bool)
            {
                return ((bool)value) ? "true" : "false";
            }
            string str = value as string;
            if (str != null)
            {
                // Escapes special characters inside the string, then quotes it.
                return Escape(str).Quote();
            }
            return value.ToString();
        }

        private static string Escape(string str)
        {
            var sb = new System.Text.StringBuilder(str.Length);
            foreach (char c in str)
            {
                switch (c)
                {
                    case '\\': sb.Append(@"\\"); break;
                    case '"': sb.Append("\\\""); break;
                    case '\n': sb.Append(@"\n"); break;
                    case '\r': sb.Append(@"\r"); break;
                    case '\t': sb.Append(@"\t"); break;
                    case '\0': sb.Append(@"\0"); break;
                    default:
                        if (char.IsControl(c) || c == '\u2028' || c == '\u2029')
                        {
                            sb.AppendFormat("\\u{0:x4}", (int)c);
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }
            return sb.ToString();
        }

        #endregion
    }
}
