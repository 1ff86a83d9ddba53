using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Diagnostics;
using OblaLio.Collections;

namespace OblaLio {
    public static class StringHelper {
		private const string nullPointerString = " (null pointer)";
		
		public static bool IsSignificant(this string text) {
			return ! string.IsNullOrEmpty(text);
		}
		
		public static bool IsInvariantCulture(CultureInfo cultureInfo) {
			// Reference check first so the common case skips the null test and the name lookup.
			if (cultureInfo == CultureInfo.InvariantCulture) return true;
			if (cultureInfo == null) return false;
			// Any culture whose three-letter language name matches the invariant one counts as
			// invariant as well.
			return cultureInfo.ThreeLetterISOLanguageName == CultureInfo.InvariantCulture.ThreeLetterISOLanguageName;
		}

        #region HTML stuff
        public static string StripHtml(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            // Line breaks become spaces before tags are dropped so words on either side stay
            // apart; the entities are decoded last so decoded brackets are not taken for tags.
            return Regex.Replace(text.Replace("<br/>"," "), "<(.|\\n)*?>", string.Empty).Replace("&lt;", "<").Replace("&gt;", ">");
        }
        
        #endregion

		public static string ProcessEscapes(string str) {
			// Only these two escapes are turned into characters; a null input throws.
			str = str.Replace("\\n", "\n");		//process new lines escapes
			str = str.Replace("\\t", "\t");		//process tab escapes
			return str;
		}

        public static string CreateList(ICollection<string> values) {
            return CreateList(values, ", ");
        }

        public static string CreateList(ICollection<string> values, string separator) {
            // Throws when values is null, unlike the generic overload.
            if (values.Count == 0)
                return string.Empty;
            StringBuilder str = new StringBuilder();
            bool first = true;
            foreach (string val in values) {
                if (first)
                    first = false;
                else
                    str.Append(separator);
                str.Append(val);
            }
            return str.ToString();
        }

		public static string CreateList<T>(IEnumerable<T> items) {
			return CreateList<T>(items, ", ");
		}
		
        public static string CreateList<T>(IEnumerable<T> items, string separator) {
			if (items == null) return string.Empty;
            StringBuilder str = null;
            // Value types can never be null, so the null test is skipped for them.
            bool isVT = typeof(T).IsValueType;
            foreach (T item in items) {
                // The builder is created on the first item, so no separator comes before it and an
                // empty sequence gives an empty string.
                if (str == null) {
                    str = new StringBuilder();
                } else {
                    str.Append(separator);
                }
                if (!isVT && item == null) {
                    str.Append("-null-");
                } else {
                    str.Append(item.ToString());
                }
            }
            if (str != null) {
                return str.ToString();
            } 
            return string.Empty;
        }

        public static IList<string> GetMatches<T>(IEnumerable<T> items, string pattern) {
			return GetMatches<T>(items, pattern, RegexOptions.None);
		}

        public static IList<string> GetMatches<T>(IEnumerable<T> items, string pattern, RegexOptions opts) {
			if( items == null )
				return EmptyArray<string>.Default;
			if( pattern == null )
        		pattern = ".*";
            Regex wc = new Regex(pattern, opts);
            LazyList<string> matches = new LazyList<string>();
			foreach(T item in items) {
				if (!typeof(T).IsValueType && item == null) {
					continue;
				}
				// An item whose ToString or match throws is silently left out.
				try {
					string value = item.ToString();
					if( wc.IsMatch(value) )
						matches.Add(value);
				} catch (Exception) {
				}
			}
			return matches.List;
        }

        // See comments in StandardStringDictionary
        public static void AddStandardStrings<TDictionary>(TDictionary standardStringDictionary, IEnumerable<string> values)
            where TDictionary : class, IDictionary<string, string> {
            if (standardStringDictionary == null || values == null)
                return;
            foreach (string value in values) {
                AddStandardString<TDictionary>(standardStringDictionary, value);
            }
        }

        // See comments in StandardStringDictionary
        public static void AddStandardString<TDictionary>(TDictionary standardStringDictionary, string value)
            where TDictionary : class, IDictionary<string, string> {
            if (standardStringDictionary == null || value == null)
                return;
            // AddStandardString is called by GetStandardString while already under the lock - 
            // don't retake the lock (it's recursive, so would work, but code clearer without)
            if (!standardStringDictionary.ContainsKey(value)) { 
                standardStringDictionary[value] = value;
            }
        }

        // See comments in StandardStringDictionary
        public static string GetStandardString<TDictionary>(TDictionary standardStringDictionary, string value)
            where TDictionary : class, IDictionary<string, string> {
            try {
                if (value == null)
                    return null;
                if (standardStringDictionary == null)
                    return value;
                // Locks on the dictionary itself, so other code touching it must lock the same
                // object.
                ThreadHelper.Monitor.Enter(standardStringDictionary);
                try {
                    string standardString;
                    if (standardStringDictionary.TryGetValue(value, out standardString)) {
                        return standardString;
                    } else {
                        // ohh, don't call AddStandardString - it will take the lock again - just do it here
                        standardStringDictionary[value] = value;
                        return value;
                    }
                } finally {
                    ThreadHelper.Monitor.Exit(standardStringDictionary);
                }
            } catch (Exception) {
                // Any failure, including in locking, falls back to the caller's own string.
                return value;   // safely return to avoid pipe breakage
            }
        }

        public static string[] Tokenize(string str, params char[] separators) {
            if (string.IsNullOrEmpty(str))
                return EmptyArray<string>.Default;
            if (separators == null)
                separators = " ".ToCharArray();
            // Runs of separators yield no empty tokens; "a  b" with a space gives two items.
            return str.Split(separators, StringSplitOptions.RemoveEmptyEntries);
        }

        // converts object to culture invariant string
        // Exceptions: If obj is null, ArgumentNullException is thrown.
        static public string ConvertToString(object obj, bool invariant) {
			// Throws for null, so a null result below means only that no converter was found.
			Argument.IsNotNull("obj", obj);
            Type type = obj.GetType();
            
            // Whether a null converter is ever returned depends on SerializationHelper.
            TypeConverter tc = SerializationHelper.GetConverter(type);
            if (tc == null) {
                return null;
            }
            if (!invariant) {
                return tc.ConvertToString(obj);
            } else {
                return tc.ConvertToInvariantString(obj);
            }
        }

        // converts object to culture-dependent, "local" string
        // Exceptions: If obj is null, ArgumentNullException is thrown.
        static public string ConvertToString(this object obj) {
            return ConvertToString(obj, false);
        }

        // converts object to culture invariant string
        // Exceptions: If obj is null, ArgumentNullException is thrown.
        static public string ConvertToInvariantString(this object obj) {
            return ConvertToString(obj, true);
        }

        // converts a string to the type defined by hint
        // returns null in case of failure
        static public object ConvertFromString(Type type, string value, bool invariant) {
			Argument.IsNotNull("type", type);
            TypeConverter tc = SerializationHelper.GetConverter(type);
            if (tc == null) {
                return null;
            }

            object obj;
            if (!invariant) {
                // Unlike ConvertToString, a conversion failure here is expected to throw from the
                // converter, not return null.
                obj = tc.ConvertFromString(value);
            } else {
                obj = tc.ConvertFromInvariantString(value);
            }
            
            return obj;
        }

        // converts a string to the type defined by hint
        // returns null in case of failure
        static public object ConvertFromString(Type type, string value) {
            return ConvertFromString(type, value, false);
        }

        // converts a string to the type defined by hint
        // returns null in case of failure
        static public object ConvertFromInvariantString(Type type, string value) {
            return ConvertFromString(type, value, true);
        }

        // converts a string to the type specified
        // throws an exception in case of failure
        static public T ConvertFromStringTo<T>(string value, bool invariant) {
            // A null result throws on the cast for value types and passes through as null for
            // reference types.
            T type = (T)ConvertFromString(typeof(T), value, invariant);
            return type;
        }

        // converts a string to the type specified
        // throws an exception in case of failure
        static public T ConvertFromStringTo<T>(this string value) {
            return ConvertFromStringTo<T>(value, false);
        }

        // converts a string to the type specified
        // throws an exception in case of failure
        static public T ConvertFromInvariantStringTo<T>(this string value) {
            return ConvertFromStringTo<T>(value, true);
        }

        /// <summary>
        /// The string as a composite format filled with the arguments (string.Format in extension form).
        /// </summary>
        public static string FormatString(this string format, params object[] args) {
            return string.Format(format, args);
        }

        public static string Quote(this string value) {
            // Quotes already inside the value are not escaped.
            return string.Format("\"{0}\"", value);
        }

        // These two reduce the clutter in string concatenations when dealing with values we know might contain spaces,
        // since we don't like command lines like this: OblaLio.exe /NewInstance /ImportThis c:\This is A bad command line.SCDoc
        public static string QuoteIfContainsWhiteSpaces(this string str) {
            if (string.IsNullOrEmpty(str))
                return str;
            // Greater than zero, so text whose only whitespace is its first character stays
            // unquoted.
            if (str.IndexOfAny(new char[] { ' ', '\t' }) > 0)
                return "\"" + str + "\"";
            return str;
        }

        public static string RemovePrefix(string value, string prefix) {
            // Plain StartsWith follows the current culture.
            if (!value.StartsWith(prefix))
                return value;
            return value.Substring(prefix.Length);
        }

        /// <summary>
        /// Length of the common prefix; "abc" and "abd" give 2, and equal strings give their
        /// length.
        /// </summary>
        public static int IndexOfDifference(string a, string b) {
            int i = 0;
            while (i != a.Length && i != b.Length && a[i] == b[i])
                ++i;
            return i;
        }

        #region Culture debugging

        // Debugging code to validate the the currently-set culture is set up properly
        // can run without error
        public static void ValidateCurrentCulture() {
            try {
                foreach (CultureInfo ci in Walk.Over<CultureInfo>(
                                            CultureInfo.CurrentUICulture,
                                            CultureInfo.CurrentCulture,
                                            CultureInfo.InvariantCulture)) {
                    try {
                        // Parsing "0" in each culture shows quickly whether its number format data
                        // is broken.
                        int.Parse("0", ci);
                    } catch (Exception e) {
                        LogSevereConversionError("0", typeof(int), ci, e);
                    }
                } // for each culture
            } catch (Exception e) {
                Trace.WriteLine("Caught exception trying to validate current cultures " + e.Message);
            }
        } // ValidateCurrentCulture

        public static string DebugDumpPropertiesToString(object obj) {
            if (obj == null) {
                return nullPointerString;
            }
            StringBuilder sb = new StringBuilder();
            sb.Append(string.Format("Dump of properties for {0}", obj));
            DebugAppendProperties(sb, obj, "");
            return sb.ToString();
        } // DebugDumpPropertiesToString

        private static void DebugWriteLine(string line) {
        }

        private static void TraceWriteLine(string line) {
            Trace.WriteLine(line);
        }

        private static void TraceIndent() { Trace.Indent(); }
        private static void TraceUnindent() { Trace.Unindent(); }
        private static void DebugIndent() { }
        /// <summary>
        /// Both helpers are deliberately empty, so the Debug side writes nothing.
        /// </summary>
        private static void DebugUnindent() { }                 // Debug's version doesn't do anything

        // Logs our message about a severe conversion error. This is our canned message to use
        // so we can locate these in the log file. Output it to the
        // debug console as well as the trace file/window.
        public static void LogSevereConversionError(object value, Type toType, CultureInfo culture, Exception e) {
            // Same message goes to two sinks with separate indent helpers.
            LogSevereConversionError(value, toType, culture, e, new SetValue<string>(DebugWriteLine), new Task(DebugIndent), new Task(DebugUnindent));
            LogSevereConversionError(value, toType, culture, e, new SetValue<string>(TraceWriteLine), new Task(TraceIndent), new Task(TraceUnindent));
        }

        private static void LogSevereConversionError(object value, Type toType, CultureInfo culture, Exception e, SetValue<string> write, Task indent, Task unindent) {
            try {
                // Frame 2 is meant to reach the caller of the public overload, past these two
                // logging methods.
                String prefix, funcName = Debug.GetMethodName(2);

                prefix = string.Format("{0}: Exception when converting {1} (type {2}) to type {3}, culture={4}, Current Culture = {5}:",
                    funcName, 
                    value, 
                    value == null ? "null" : value.GetType().FullName,
                    (toType == null) ? " null toType! " : toType.FullName,
                    culture == null ? "null" : culture.EnglishName, 
                    CultureInfo.CurrentCulture.EnglishName);
                write(prefix);
                indent();
                try {
                    if (e != null) {
                        write(e.Message);
                    }
                    if (culture == null) {
                        write("Incoming culture is null.");
                    } else {
                        // The culture dump gets the trace indent as its own prefix, since it is
                        // multi-line text written in one go.
                        string debugInfo = DebugDumpCultureInfoToString(culture, "".PadLeft(Trace.IndentSize));
                        write("Info for incoming culture:");
                        indent();
                        try {
                            write(debugInfo);
                        } finally {
                            // Each indent is undone in a finally, so a failing write does not
                            // leave the trace shifted.
                            unindent();
                        }
                    }
                } finally {
                    unindent();
                }
            } catch (Exception) {
            } // try
        } // LogSevereConversionError

        // Write an output dump of information about the CultureInfo to the debugger.
        // see http://msdn.microsoft.com/en-us/library/system.globalization.cultureinfo.aspx
        public static string DebugDumpCultureInfo(CultureInfo info) {
            return DebugDumpCultureInfo(info, new SetValue<string>(DebugWriteLine));
        }

        public static string TraceDumpCultureInfo(CultureInfo info, string prefix) {
            string s = DebugDumpCultureInfoToString(info, prefix);
            Trace.WriteLine(s);
            return s;
        }

        // more direct if you only need to write to one debug output
        public static string DebugDumpCultureInfo(CultureInfo info, SetValue<string> writer) {
            string s = DebugDumpCultureInfoToString(info);

            writer(s);

            return s;
        }

        public static string DebugDumpCultureInfoToString(CultureInfo info) {
            return DebugDumpCultureInfoToString(info, string.Empty);
        }

        public static string DebugDumpCultureInfoToString(CultureInfo info, string prefix) {
            if (prefix == null)
                prefix = string.Empty;
            // Returns null, not an empty string, for a null culture.
            if (info == null)
                return null;
            StringBuilder sb = new StringBuilder();
            sb.Append(prefix);
            sb.AppendLine(string.Format("Dump of information for CultureInfo {0}", info));
            DebugAppendProperties(sb, info, prefix + "   ");
            sb.Append(prefix);
            // Number format settings are dumped apart, indented one step deeper than the culture's
            // own properties.
            sb.AppendLine(string.Format("   NumberFormat={0}; properties", info.NumberFormat));
            if (info.NumberFormat != null) {
                DebugAppendProperties(sb, info.NumberFormat, prefix + "      ");
            }
            return sb.ToString();
        } // DebugDumpCultureInfoToString


        // Copy object's properties to output StringBuilder
        public static void DebugAppendProperties(StringBuilder sb, object obj, string prefix) {
            DebugAppendPropertiesAndMembers(sb, obj, prefix, false, false);
        }

        // Copy object's properties and member data to output StringBuilder
        public static void DebugAppendPropertiesAndMembers(this StringBuilder sb, object obj, string prefix, bool includeMembers, bool recurse) {
            // A fresh set per top-level call, so objects already printed in an earlier dump are
            // printed again.
            Set<object> done = new Set<object>();
            DebugAppendPropertiesAndMembers(sb, obj, prefix, includeMembers, recurse, done);
        }

        // Copy object's properties and member data to output StringBuilder
        // We use a Set to protect against circular references
        private static void DebugAppendPropertiesAndMembers(StringBuilder sb, object obj, string prefix, bool includeMembers, bool recurse, Set<object> done) {
            if (prefix == null)
                prefix = string.Empty;
            if (obj == null)
                return;
            Type type = obj.GetType();
            // Primitives are printed as their value alone, with no property list.
            if (type.IsPrimitive) {        // we must be a primitive and only need to print out ourselves
                sb.Append(prefix);
                sb.Append(obj.ToString());
            } else {
                // Value types are never put in the set, since boxed copies would not match by
                // reference, so they are never reported as already printed.
                if (type.IsValueType) {
                    sb.Append(prefix);
                    sb.Append(obj.ToString());
                    sb.Append(": ");
                } else if (done.Contains(obj)) {
                    sb.Append(prefix);
                    sb.Append(obj.ToString());
                    sb.Append(" (already printed out)");
                    return;
                }

                if (!type.IsValueType) {
                    done.Add(obj);
                }

                // Non-public and inherited instance properties are included too.
                PropertyInfo[] props = type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
                if (props != null) {
                    foreach (PropertyInfo pi in props) {
                        try {               // protect against exceptions from bogus properties' get's
                            if (!pi.CanRead)
                                continue;
                            MethodInfo mi = pi.GetGetMethod();
                            if (mi == null)
                                continue;
                            // Indexers need arguments and cannot be read without them.
                            if (mi.GetParameters().Length != 0)
                                continue;
                            object o;
                            try {
                                o = mi.Invoke(obj, EmptyArray<object>.Default);
                            } catch (Exception) {
                                // A throwing getter is shown as this placeholder text, keeping its
                                // neighbours.
                                o = " -- Could not invoke Get method -- ";
                            }
                            DumpOneValue(sb, prefix, includeMembers, recurse, pi.Name, o, done);
                        } catch (Exception) {
                            // just skip and continue -- never want exceptions here
                        }
                    }
                }
                if (includeMembers) {
                    MemberInfo[] mInfos = type.GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
                    if (mInfos != null) {
                        foreach (MemberInfo mi in mInfos) {
                            if (mi.MemberType == MemberTypes.Field) {
                                object o;
                                try {
                                    // Fields are read by name, so a shadowed field with the same
                                    // name as a base field reads whichever the lookup picks.
                                    o = type.InvokeMember(mi.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy | BindingFlags.GetField, null, obj, EmptyArray<object>.Default);
                                } catch (Exception) {
                                    o = " -- Could not get member value -- ";
                                }
                                DumpOneValue(sb, prefix, includeMembers, recurse, mi.Name, o, done);
                            }
                        }
                    }
                }
            } // not primitive
        }

        // Dumps out one value -- with indirect recursion to the caller until we run out of items
        private static void DumpOneValue(StringBuilder sb, string prefix, bool includeMembers, bool recurse, string propertyName, object value, Set<object> done) {
            // Each value becomes one "name=value" line; list values add a count and their items.
            sb.Append(prefix);
            sb.Append(propertyName);
            sb.Append("=");
            sb.Append((value == null) ? nullPointerString : value.ToString());

            System.Collections.IList ilist = value as System.Collections.IList;
            if (ilist != null) {
                int count = ilist.Count;
                sb.Append("  Count=");
                sb.Append(count.ToString());
                if (count > 0) {
                    sb.Append("  {");
                    sb.AppendLine();
                    string subProps = prefix + "   ";
                    try {
                        foreach (object o in ilist) {
                            sb.Append(subProps);
                            sb.Append((o == null) ? nullPointerString : o.ToString());
                            // Only objects are followed into, and only when the caller asked for
                            // recursion.
                            if (recurse && o != null && !o.GetType().IsValueType) {        // only recurse into classes - printing out an int or bool is not very useful
                                if (!SerializationHelper.IsOblaLioAssembly(o.GetType().Assembly)) {
									// Recursion stops for this item and all later items of the
									// list once an object from an assembly outside OblaLio is
									// met.
									recurse = false;
                                }
                                DebugAppendPropertiesAndMembers(sb, o, subProps, includeMembers, recurse, done);
                            }
                            sb.AppendLine();
                        }
                    } catch (Exception e) {
                        sb.Append(subProps);
                        sb.Append("Caught exception while iterating though list!! " + e.Message);
                        sb.AppendLine();
                    }
                    sb.Append(prefix);
                    sb.Append("}");
                    sb.AppendLine();
                } else {
                    sb.AppendLine();
                }
            } else {
                sb.AppendLine();
            }
        }

        /// <summary>
        /// This function will invoke ToString on the object, but will cover up any exceptions that might be thrown, 
        /// and will instead return the type name in the event of an exception.
        /// </summary>
        /// <param name="obj">The object to create a string from.</param>
        /// <returns>The create string, or the type name of the object if an exception was thrown when creating the ToString string.</returns>
        public static string SafeToString(object obj) {
            // Null gives an empty string, unlike the dump methods that print " (null pointer)".
            if (obj == null)
                return string.Empty;
            try {
                return obj.ToString();
            } catch (Exception) {
                return obj.GetType().Name;
            }
        }
        #endregion Culture debugging

        #region Line break and quoting control

        // Add an ellipsis to a long string and trucate it
        public static string TruncateString(string text, int charLimit) {
            if (string.IsNullOrEmpty(text))
                return text;
            if (text.Length <= charLimit)
                return text;
            // The result is up to three characters longer than charLimit; a negative limit throws.
            return text.Substring(0, charLimit) + "...";
        }

        /// <summary>
        /// Add line breaks to an already broken string that is too long
        /// based on character count per line.
        /// </summary>
        /// <param name="str"></param>
        /// <param name="limit"></param>
        /// <returns></returns>
        public static string AddLineBreaks(string str, int limit) {
            // Throws when str is null.
            if (str.Length < limit) {
                return str;
            }

            StringBuilder buff = new StringBuilder(str.Length);
            int cnt = 0;
            string[] fields = str.Split(' ');

            int i = 0;
            foreach (string field in fields) {
                int addition = field.Length;
                cnt += addition;
                // Counts word lengths only, not the spaces between them, so lines may run past
                // limit by their word count; a single word longer than limit stays whole on its
                // own line.
                if (cnt < limit) {
                    if (i > 0) {
                        buff.Append(" ");
                    }
                    buff.Append(field);
                } else {
                    // When the very first word is too long the output starts with a newline.
                    buff.Append(System.Environment.NewLine);
                    buff.Append(field);
                    cnt = addition;
                }
                i++;
            }

            return buff.ToString();
        }

        // Apply Quote to a string if it contains a comma or a comment
        public static string QuoteIfContainsCommaOrComment(string str) {
			if (string.IsNullOrEmpty(str))
				return str;
            // A double slash counts as a comment start; quotes already inside are not escaped.
            if (str.Contains(",") || str.Contains("//"))
                return "\"" + str + "\"";
            return str;
        }

        #endregion Line break and quoting control

        #region Escaping

        public static string EscapeNewlines(string text) {
            if (string.IsNullOrEmpty(text))
                return text;
            // Backslashes already in the text are not escaped, so UnescapeNewlines will not always
            // give back the original.
            return text.Replace("\r", "\\r").Replace("\n", "\\n");
        }

        public static string UnescapeNewlines(string text) {
            if( string.IsNullOrEmpty(text) )
                return text;
            return text.Replace("\\r", "\r").Replace("\\n", "\n");
        }

        public static string EscapeAmpersands(string text) {
            if (string.IsNullOrEmpty(text))
                return text;
            // Doubling the ampersand shows it literally where a single one marks a mnemonic key,
            // as in Windows Forms labels.
            return text.Replace("&","&&");
        }

        #endregion
    }
}
