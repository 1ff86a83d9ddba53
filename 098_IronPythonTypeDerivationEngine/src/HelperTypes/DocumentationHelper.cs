/*
 * Finds the XML documentation entry for a reflected member. GetCommentFromName gathers the member,
 * its base definition and same-named interface members, and expands each into candidate
 * documentation names. It then filters the documentation of the declaring assembly, obtained from
 * AssemblyManager, down to entries whose member name is one of the candidates. Among those it
 * picks the entry whose name is closest to the member's ToString text by edit distance, adding a
 * heavy penalty for each differing parameter. GetDocumentation wraps the result in a ScriptComment
 * and uses a comment built from null when nothing is found.
 */
using IronPythonTypeDerivationEngine.Documentation;
using IronPythonTypeDerivationEngine.Namespace;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace IronPythonTypeDerivationEngine.HelperTypes
{
    public static class DocumentationHelper
    {
        /// <summary>
        /// Never returns null: a null member, no match, or a match with empty text each yield a
        /// ScriptComment built from null.
        /// </summary>
        public static IScriptComment GetDocumentation(this MemberInfo member)
        {
            if (member == null)
            {
                return new ScriptComment(null);
            }
            DocMember info = GetCommentFromName(member);
            if (string.IsNullOrEmpty(info?.ToString()))
            {
                return new ScriptComment(null);
            }
            return new ScriptComment(info);
        }

        /// <summary>
        /// For a property, the first accessor, public or not, stands in for it. If that accessor
        /// overrides nothing, its base definition is itself and null is returned. Otherwise the
        /// property with the same name, type and index parameter types is looked up on the base
        /// declaring type. Events and all other members yield null.
        /// </summary>
        private static MemberInfo GetBaseDefinition(MemberInfo info)
        {
            if (info is MethodInfo method)
            {
                return method.GetBaseDefinition();
            }

            if (!(info is PropertyInfo property))
            {
                return null;
            }

            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

            MethodInfo accessor = property.GetAccessors(true)[0];
            if (accessor == null)
            {
                return null;
            }

            MethodInfo baseMethod = accessor.GetBaseDefinition();
            if (baseMethod == accessor)
            {
                return null;
            }

            Type[] parameters = property.GetIndexParameters().Select(p => p?.ParameterType).ToArray();
            return baseMethod?.DeclaringType?.GetProperty(property.Name, flags, null, property.PropertyType, parameters, null);
        }

        private static DocMember GetCommentFromName(MemberInfo info)
        {
            ICollection<MemberInfo> infos = GetInfosHierarchy(info);
            HashSet<string> names = new HashSet<string>();
            foreach (MemberInfo element in infos)
            {
                names.UnionWith(GetFullQualifiedNames(element));
            }
            if (!names.Any())
            {
                return null;
            }

            // Documentation comes from the assembly of the type itself when info is a Type, and
            // otherwise from its declaring or reflected type.
            if (!(info is Type type))
            {
                type = info.DeclaringType ?? info.ReflectedType;
            }

            if (type == null)
            {
                return null;
            }

            IEnumerable<DocMember> members = AssemblyManager.Instance.GetDocumentation(type.Assembly)?.members?.Where(c => c != null && names.Contains(c.MemberName));
            if (members == null)
            {
                return null;
            }

            // The lowest score wins and ties keep the earlier entry. Example: with a 20-character
            // member text, a candidate at edit distance 8 with the same parameter count scores 8,
            // and one at distance 3 with one extra parameter scores 3 + 20 = 23, so the first
            // wins.
            int min = int.MaxValue;
            DocMember result = null;
            string @in = info.ToString();

            foreach (DocMember memberInfo in members)
            {
                if (memberInfo != null)
                {
                    int paramDiff = GetParameterDifference(@in, memberInfo.name);
                    int distance = GetEditDistance(memberInfo.name, @in) + @in.Length * paramDiff;
                    if (distance < min)
                    {
                        min = distance;
                        result = memberInfo;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Computes the Levenshtein distance with a full dynamic-programming table, where cell
        /// [i,j] is the fewest single-character inserts, deletes and substitutions that turn the
        /// first i characters of first into the first j characters of second. For "kitten" and
        /// "sitting" it returns 3. A null argument returns int.MaxValue, and an empty one returns
        /// the other string's length.
        /// </summary>
        private static int GetEditDistance(string first, string second)
        {
            if (first == null || second == null)
            {
                return int.MaxValue;
            }

            int length = first.Length;
            int length1 = second.Length;
            int[,] result = new int[length + 1, length1 + 1];

            if (length == 0)
            {
                return length1;
            }

            if (length1 == 0)
            {
                return length;
            }

            // Base row and column: turning a prefix into the empty string costs its length.
            for (int s = 0; s <= length; result[s, 0] = s++) ;
            for (int s = 0; s <= length1; result[0, s] = s++) ;

            for (int i = 1; i <= length; i++)
            {
                for (int j = 1; j <= length1; j++)
                {
                    int cost = second[j - 1] == first[i - 1] ? 0 : 1;
                    result[i, j] = Math.Min(Math.Min(result[i - 1, j] + 1, result[i, j - 1] + 1), result[i - 1, j - 1] + cost);
                }
            }

            return result[length, length1];
        }

        /// <summary>
        /// Builds the spellings a documentation entry might use for the member. A generic method
        /// definition gets a ``N suffix from its generic argument count, names are qualified by
        /// both the declaring and the reflected type, and a Type adds its own full name.
        /// </summary>
        private static HashSet<string> GetFullQualifiedNames(MemberInfo member)
        {
            HashSet<string> names = new HashSet<string>();
            if (member is MethodInfo method && method.IsGenericMethodDefinition)
            {
                string name = member.DeclaringType?.FullName + "." + member.Name;
                Type[] arguments = method.GetGenericArguments();
                name += "``" + arguments.Length;
                names.Add(name);
            }

            if (member?.DeclaringType != null)
            {
                names.Add(member.DeclaringType.FullName + "." + member.Name);
            }

            if (member?.ReflectedType != null)
            {
                names.Add(member.ReflectedType.FullName + "." + member.Name);
            }

            if (member is Type type && type.FullName != null)
                names.Add(type.FullName);

            // The loop runs over a copy because the set gains entries inside it. A nested-type '+'
            // becomes '.', and bracket groups are rewritten: for "X<A><B>" the first pass gives
            // "X``1``1" and the second turns that six-character run into "X``2".
            foreach (string name in new List<string>(names))
            {
                if (name != null)
                {
                    string nameWithDot = name.Replace("+", ".");
                    names.Add(name);
                    names.Add(nameWithDot);

                    // Each <...> or [...] group becomes ``1, and then runs of ``1 are meant to
                    // collapse to ``n (length/3). The second pass matches against the rewritten
                    // name.
                    Match match = Regex.Match(nameWithDot, @"(\<.*?\>|\[.*?\])");
                    while (!string.IsNullOrEmpty(match.Value))
                    {
                        nameWithDot = nameWithDot.Replace(match.Value, "``1");
                        match = match.NextMatch();
                    }

                    match = Regex.Match(nameWithDot, "(``1)+");
                    while (!string.IsNullOrEmpty(match.Value))
                    {
                        nameWithDot = nameWithDot.Replace(match.Value, "``" + match.Value.Length / 3);
                        match = match.NextMatch();
                    }
                    names.Add(nameWithDot);
                }
            }

            return names;
        }

        /// <summary>
        /// Only properties, methods and events gain extra entries. Interface members are matched by
        /// name alone, so every overload with that name is included and the later scoring chooses
        /// among them.
        /// </summary>
        private static ICollection<MemberInfo> GetInfosHierarchy(MemberInfo info)
        {
            List<MemberInfo> results = new List<MemberInfo> { info };
            switch (info)
            {
                case PropertyInfo _:
                case MethodInfo _:
                case EventInfo _:
                    MemberInfo baseDefinition = GetBaseDefinition(info);
                    if (baseDefinition != null)
                    {
                        results.Add(baseDefinition);
                    }
                    Type type = GetType(info);
                    if (type == null)
                    {
                        return results;
                    }
                    foreach (Type interfaceType in type.GetInterfaces())
                    {
                        foreach (MemberInfo part in interfaceType.GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.FlattenHierarchy))
                        {
                            if (part.Name == info.Name)
                            {
                                results.Add(part);
                            }
                        }
                    }
                    break;
            }

            return results;
        }

        /// <summary>
        /// Counts the comma-separated pieces between the first '(' and the last ')' of each string,
        /// counting zero when there are no parentheses, and returns the absolute difference. A null
        /// second string returns the length of first.
        /// </summary>
        private static int GetParameterDifference(string first, string second)
        {
            Match firstMatch = Regex.Match(first, @"\(.*\)");

            if (second == null)
            {
                return first.Length;
            }

            Match secondMatch = Regex.Match(second, @"\(.*\)");

            int firstLength = firstMatch.Success ? firstMatch.Value.Split(',').Length : 0;
            int secondLength = secondMatch.Success ? secondMatch.Value.Split(',').Length : 0;
            return Math.Abs(firstLength - secondLength);
        }

        /// <summary>
        /// Returns the declaring type for methods, constructors, properties, events and fields, the
        /// type itself for a Type, and null for anything else.
        /// </summary>
        private static Type GetType(MemberInfo info)
        {
            switch (info)
            {
                case MethodBase method:
                    return method.DeclaringType;
                case PropertyInfo prop:
                    return prop.DeclaringType;
                case EventInfo _event:
                    return _event.DeclaringType;
                case FieldInfo field:
                    return field.DeclaringType;
                case Type type:
                    return type;
            }
            return null;
        }
    }
}
