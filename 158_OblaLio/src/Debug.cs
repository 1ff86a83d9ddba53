/*
 * Static debugging helpers: reflection-based dumps of object graphs, caller method names read from
 * stack frames, exception formatting, a startup message buffer flushed to Trace, and reporting of
 * failed assertions. Defining TRACE here keeps every Trace call in this file compiled in. Members
 * marked Conditional("DEBUG") vanish from callers built without DEBUG, and so does the evaluation
 * of their arguments. A failed Assert or Fail reaches ReportFailure, which counts the failure and
 * stops early when doReportFailure is off; otherwise it flushes Trace and holds an AssertLock on
 * typeof(Debug), which raises assertCount and may throw AssertAsException.
 */
#define TRACE

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using OblaLio.Collections;

namespace OblaLio
{
    public static class Debug
    {
        #region API

        #region Dump

        [Conditional("DEBUG")]
        public static void Dump(object obj)
        {
        }

        [Conditional("DEBUG")]
        public static void Dump(object obj, int levels)
        {
        }

        [Conditional("DEBUG")]
        public static void Dump(string name, object value)
        {
        }

        [Conditional("DEBUG")]
        public static void Dump(string name, object value, int levels)
        {
        }

        /// <summary>
        /// Writes "name = " only for a non-empty name, then the value's dump. levels limits how
        /// deep properties and elements are expanded: with 0, an object gives a single summary line
        /// and its members are not visited.
        /// </summary>
        public static string DumpToString(string name, object value, int levels)
        {
            IndentableStringBuilder builder = new IndentableStringBuilder();
            if (!String.IsNullOrEmpty(name))
                builder.Append(name + " = ");
            // A new stack per call, so cycle tracking never carries over from an earlier dump.
            DumpToBuilder(value, new Stack<object>(), builder, levels);
            return builder.ToString();
        }

        /// <summary>
        /// Appends one value, ending each line it writes with a newline, and recurses into
        /// properties and elements. done holds only the reference objects on the current path from
        /// the root, so an object reached twice through separate branches is dumped both times;
        /// only a path leading back to one of its own ancestors prints "&lt;already dumped&gt;".
        /// Contains uses the default equality comparer, so an overridden Equals can also match a
        /// distinct but equal object.
        /// </summary>
        private static void DumpToBuilder(object obj, Stack<object> done, IndentableStringBuilder builder, int levels)
        {
            if (obj == null)
            {
                builder.AppendLine("null");
                return;
            }
            Type type = obj.GetType();
            // Boxed value types and strings are treated as leaves and never enter the stack.
            bool recursive = !type.IsValueType && !(obj is string);
            if (recursive)
            {
                if (done.Contains(obj))
                {
                    builder.AppendLine("<already dumped>");
                    return;
                }
                else
                {
                    done.Push(obj);
                }
            }
            try
            {
                // char is tested before IsPrimitive, which it would also pass, so it gets the code
                // point form instead of the bare character.
                if (obj is char)
                {
                    builder.AppendLine(ConvertToString((char)obj));
                }
                else if (obj is string)
                {
                    builder.AppendLine(StringHelper.Quote((string)obj));
                }
                else if (type.IsEnum)
                {
                    // Enum.GetName returns null for a value with no single named constant, such as
                    // a combination of flags, so that case prints the type name followed by a bare
                    // dot.
                    builder.AppendLineFormat("{0}.{1}", type.Name, Enum.GetName(type, obj));
                }
                else if (type.IsPrimitive)
                {
                    builder.AppendLine(obj.ToString());
                }
                else
                {
                    // Readable, non-indexed public instance properties are gathered only while
                    // levels is above zero and never for arrays, whose elements are listed below
                    // instead.
                    LazyList<PropertyInfo> properties = new LazyList<PropertyInfo>();
                    if (levels > 0 && !type.IsArray)
                    {
                        foreach (PropertyInfo prop in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                        {
                            // Indexers are left out because they cannot be read without index
                            // arguments.
                            if (prop.CanRead && prop.GetIndexParameters().Length == 0)
                                properties.Add(prop);
                        }
                    }
                    ICollection collection = obj as ICollection;
                    int count = collection != null ? collection.Count : 0;
                    // With no properties to show, a collection prints its short type name and
                    // Count, e.g. a List<int> of three at levels 0 gives "List`1 (Count = 3)"; any
                    // other object uses ToString, with the default full type name swapped for the
                    // short one.
                    if (properties.Count == 0)
                    {
                        if (collection != null)
                        {
                            builder.AppendLineFormat("{0} (Count = {1})", type.Name, count);
                        }
                        else
                        {
                            string objstr = obj.ToString();
                            if (objstr == type.FullName) objstr = type.Name;
                            builder.AppendLine(objstr);
                        }
                    }
                    else
                    {
                        // The type name heads the block and every property follows on its own
                        // indented line; Unindent in finally keeps the builder's indentation
                        // balanced if a nested dump throws.
                        builder.AppendLine(type.Name);
                        builder.Indent();
                        try
                        {
                            foreach (PropertyInfo property in properties)
                            {
                                builder.Append(property.Name + " = ");
                                object value;
                                try
                                {
                                    // Reflection wraps a throwing getter's exception, so the
                                    // message dumped in place of the value is the wrapper's, and
                                    // dumping carries on with the next property.
                                    value = property.GetValue(obj, Collections.EmptyArray<object>.Default);
                                }
                                catch (Exception e)
                                {
                                    value = e.Message;
                                }
                                // Each nesting step lowers levels by one, so properties of a
                                // property stop expanding when it reaches zero.
                                DumpToBuilder(value, done, builder, levels - 1);
                            }
                        }
                        finally
                        {
                            builder.Unindent();
                        }
                    }
                    // Elements follow the properties one indentation deeper, numbered from zero as
                    // "[0] = ", only while levels is above zero; a List<int> of two at levels 1
                    // shows Capacity and Count, then [0] and [1].
                    if (levels > 0 && collection != null && count > 0)
                    {
                        builder.Indent();
                        try
                        {
                            int i = 0;
                            foreach (object value in collection)
                            {
                                builder.AppendFormat("[{0}] = ", i++);
                                DumpToBuilder(value, done, builder, levels - 1);
                            }
                        }
                        finally
                        {
                            builder.Unindent();
                        }
                    }
                }
            }
            finally
            {
                // Popping in finally keeps done equal to the current path even when a nested dump
                // throws.
                if (recursive) done.Pop();
            }
        }

        /// <summary>
        /// Shows the code point as four hex digits and adds the character in quotes unless it is a
        /// control or whitespace character, so the output stays on one line: 'A' gives "U+0041 'A'"
        /// and '\n' gives "U+000A".
        /// </summary>
        private static string ConvertToString(char c)
        {
            int number = Convert.ToInt32(c);
            if (char.IsControl(c) || char.IsWhiteSpace(c))
                return string.Format("U+{0:X4}", number);
            else
                return string.Format("U+{0:X4} '{1}'", number, c);
        }

        #endregion Dump

        #region Logging Methods

        /// <summary>
        /// Read by ReportFailure: when true, a reported failure throws AssertAsException out of the
        /// assert call instead of returning.
        /// </summary>
        public static bool AssertsAsExceptions { get; set; }

        /// <summary>
        /// Buffers messages until DumpStartupLogMessages writes them to Trace and sets this to
        /// null; after that AddStartupLogMessage drops everything it is given.
        /// </summary>
        private static List<string> startupLogMessages = new List<string>();

        public static void AddStartupLogMessage(string message)
        {
            // Null, empty and whitespace-only messages are never buffered.
            if (startupLogMessages != null && !string.IsNullOrWhiteSpace(message))
            {
                startupLogMessages.Add(message);
            }
        }

        public static void DumpStartupLogMessages()
        {
            if (startupLogMessages == null)
            {
                return;
            }
            foreach (string message in startupLogMessages)
            {
                Trace.WriteLine(message);
            }
            // Null marks the buffer as flushed, so a second call writes nothing.
            startupLogMessages = null;
        }

        /// <summary>
        /// assertCount counts live AssertLock instances, that is, failures being reported at this
        /// moment; totalNumberOfFailures counts every failure passed to DoReportFailureBreakpoint,
        /// reported or not; doReportFailure set to false makes ReportFailure stop right after
        /// counting.
        /// </summary>
        private static int assertCount = 0;
        private static int totalNumberOfFailures = 0;
        public static bool AssertingOnException = false;
        private static bool doReportFailure = true;

        /// <summary>
        /// Called on every PrependPrefix and GetMethodNameAndPrefix for text that tags the output;
        /// null or empty text means no tag.
        /// </summary>
        private static GetValue<string> prefixProvider;

        public static void SetPrefixProvider(GetValue<string> prefixProvider)
        {
            // Takes the same monitor that AssertLock holds, so replacing the provider waits until
            // a failure being reported on another thread is done. Reads of the field are not
            // locked.
            lock (typeof(Debug))
            {
                Debug.prefixProvider = prefixProvider;
            }
        }

        /// <summary>
        /// With provider text "T1" and value "x" the result is "T1:: x"; with no provider, or empty
        /// text, the value comes back as the same object, not converted to a string.
        /// </summary>
        private static object PrependPrefix(object value)
        {
            if (prefixProvider != null)
            {
                string prefix = prefixProvider();
                if (!string.IsNullOrEmpty(prefix))
                {
                    return string.Format("{0}:: {1}", prefix, value);
                }
            }
            return value;
        }

        /// <summary>
        /// The failure is counted before the flag is consulted, so failures silenced by
        /// DebugAppendPropertiesAndMembersNoAssert still raise totalNumberOfFailures.
        /// </summary>
        private static bool DoReportFailureBreakpoint()
        {
            totalNumberOfFailures++;
            return doReportFailure;
        }

        #endregion

        #region Assert

        /// <summary>
        /// True only while an AssertLock exists, that is, while some thread is inside
        /// ReportFailure's locked section; it returns to false once reporting ends, also after an
        /// AssertAsException has left it.
        /// </summary>
        public static bool AssertFailed
        {
            get { return assertCount > 0; }
        }

        /// <summary>
        /// The listeners that receive debug output and failed assertions (those of
        /// System.Diagnostics.Debug, shared with Trace).
        /// </summary>
        public static TraceListenerCollection Listeners
        {
            get { return System.Diagnostics.Debug.Listeners; }
        }

        /// <summary>
        /// A call compiled without DEBUG is removed together with the evaluation of its arguments,
        /// so the condition expression does not run at all.
        /// </summary>
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public static void Assert(bool condition)
        {
            if (condition)
                return;
            // The current call stack text becomes the detail message.
            ReportFailure("Assert failed", ThreadHelper.CallstackString());
        }

        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public static void Assert(bool condition, [Localizable(false)] string message)
        {
            if (condition)
                return;

            ReportFailure(message, ThreadHelper.CallstackString());
        }

        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public static void Assert(bool condition, [Localizable(false)] string message, [Localizable(false)] string detailMessage)
        {
            if (condition)
                return;

            // The given detail is passed on as is; no call stack is captured.
            ReportFailure(message, detailMessage);
        }

        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public static void Assert(bool condition, [Localizable(false)] string message, DeferredStringFormat detailMessage)
        {
            if (condition)
                return;

            // The deferred text is converted to a string here, so formatting happens only when the
            // condition is false; a null detailMessage throws NullReferenceException in that
            // conversion.
            ReportFailure(message, detailMessage);
        }

        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public static void Assert<T>(IEnumerable<T> collection, Predicate<T> condition)
        {
            // The predicate runs for every item and each failing item is reported on its own, so
            // three failing items give three reports; with AssertsAsExceptions set, the first
            // failure throws and ends the loop.
            foreach (T item in collection)
                Assert(condition(item));
        }

        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public static void Assert<T>(IEnumerable<T> collection, Predicate<T> condition, [Localizable(false)] string message)
        {
            foreach (T item in collection)
                Assert(condition(item), message);
        }

        /// <summary>
        /// An assert that always fails: the message is reported as Assert reports a false condition.
        /// </summary>
        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public static void Fail([Localizable(false)] string message)
        {
            ReportFailure(message, ThreadHelper.CallstackString());
        }

        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public static void UnexpectedCase()
        {
        }

        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public static void UnexpectedCase([Localizable(false)] string detailMessage)
        {
            // The detail goes to Trace and is also buffered, so it shows up in the startup log if
            // that has not been flushed yet.
            Trace.WriteLine(detailMessage);
            AddStartupLogMessage(detailMessage);
        }

        /// <summary>
        /// Carries no Conditional attribute, so it runs in every build: the detail goes to Trace
        /// and the startup buffer, then doFail receives the fixed message "Unexpected case." and
        /// the detail. A null doFail throws NullReferenceException only after both writes.
        /// </summary>
        public static void UnexpectedCase([Localizable(false)] string detailMessage, Action<string, string> doFail)
        {
            Trace.WriteLine(detailMessage);
            AddStartupLogMessage(detailMessage);
            doFail("Unexpected case.", detailMessage);
        }

        [Conditional("DEBUG")]
        [DebuggerStepThrough]
        public static void UnexpectedEnum(Enum value)
        {
            Type enumType = value.GetType();
            string detailMessage = string.Format("{0}.{1}", enumType.Name, Enum.GetName(enumType, value));
        }

        [Conditional("DEBUG")]
        public static void PushAssertDetailMessage(string format, params object[] args)
        {
        }

        [Conditional("DEBUG")]
        public static void PushAssertDetailMessage(string message)
        {
        }

        [Conditional("DEBUG")]
        public static void PushAssertDetailMessage(DeferredStringFormat message)
        {
        }

        [Conditional("DEBUG")]
        public static void PopAssertDetailMessage()
        {
        }

        public static IDisposable CheckAddAdditionalAssertDetailMessages(ref string detailMessage)
        {
            return null;
        }

        public static string AddAdditionalAssertDetailMessages(string detailMessage)
        {
            return detailMessage;
        }

        private class RemoveExtraMessage : Disposable
        {
            public RemoveExtraMessage() : base() { }
            protected override void Dispose(bool disposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        /// <summary>
        /// Order matters: the failure is counted and the suppression flag checked first, then
        /// pending Trace output is flushed so it precedes the report, with flush errors ignored.
        /// AssertLock then holds the monitor on typeof(Debug), serializing failures from different
        /// threads, and raises assertCount. With AssertsAsExceptions set the thrown text is the
        /// message, a colon and the detail, e.g. "Assert failed:x"; the using blocks release the
        /// lock and lower the count as the exception leaves.
        /// </summary>
        [Conditional("DEBUG")]
        private static void ReportFailure([Localizable(false)] string message, string detailMessage)
        {
            if (DoReportFailureBreakpoint())
            {
                try
                {
                    Trace.Flush();
                }
                catch (Exception) { }
                using (new AssertLock())
                {
                    // A using statement accepts a null resource and then disposes nothing, so the
                    // null returned by CheckAddAdditionalAssertDetailMessages is allowed.
                    using (CheckAddAdditionalAssertDetailMessages(ref detailMessage))
                    {
                        if (AssertsAsExceptions)
                            throw new AssertAsException(message + ":" + detailMessage);
                    }
                }
            }
        }

        private class RemoveExtendedDetailMessage : Disposable
        {
            public RemoveExtendedDetailMessage(string extendedDetailMessage) : base()
            {
                this.extendedDetailMessage = extendedDetailMessage;
            }

            readonly string extendedDetailMessage;

            protected override void Dispose(bool disposing)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        #endregion

        #region Write/WriteLine

        [Conditional("DEBUG")]
        public static void WriteLineFormat(string format, params object[] args)
        {
            // Any exception from string.Format, such as FormatException for a bad placeholder or
            // ArgumentNullException for a null format, is caught, so the call never throws.
            try
            {
                string formatMessage = string.Format(format, args);
            }
            catch (Exception)
            {
                try
                {
                }
                catch (Exception)
                { }
            }
        }

        [Conditional("DEBUG")]
        public static void WriteLineFormatIf(bool condition, string format, params object[] args)
        {
            if (condition)
            {
                try
                {
                    string formatMessage = string.Format(format, args);
                }
                catch (Exception)
                {
                    try
                    {
                    }
                    catch (Exception)
                    { }
                }
            }
        }

        [Conditional("DEBUG")]
        public static void WriteLineIf(bool condition, object value)
        {
        }

        [Conditional("DEBUG")]
        public static void WriteLineIf(bool condition, string text)
        {
        }

        [Conditional("DEBUG")]
        public static void WriteLineIf(bool condition, string text, bool includeMethodName)
        {
            if (condition)
            {
            }
        }

        [Conditional("DEBUG")]
        public static void WriteCollection<T>(string name, ICollection<T> collection)
        {
            WriteCollection(name, collection, 1);
        }

        [Conditional("DEBUG")]
        public static void WriteCollection<T>(string name, ICollection<T> collection, int levelAboveCaller)
        {
            // Every exception, including one raised while enumerating the collection, is caught
            // here; a null collection is skipped.
            try
            {
                if (!string.IsNullOrEmpty(name))
                {
                    string formatMessage = string.Format("{0}: ", name);
                }
                else
                {
                    string formatMessage = string.Empty;
                }

                if (collection != null)
                {
                    try
                    {
                        foreach (T item in collection)
                        {
                        }
                    }
                    finally
                    {
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion Write/WriteLine

        #region WriteLine

        [Conditional("DEBUG")]
        public static void WriteLine(object value)
        {
        }

        [Conditional("DEBUG")]
        public static void WriteLine([Localizable(false)] string text)
        {
        }

        [Conditional("DEBUG")]
        public static void WriteLine(string text, int levelAboveCaller)
        {
        }

        [Conditional("DEBUG")]
        public static void WriteLine(string text, bool includeMethodName)
        {
        }

        [Conditional("DEBUG")]
        public static void WriteLine(object value, string method)
        {
        }

        [Conditional("DEBUG")]
        private static void DoSystemDebugWriteLine(string message, string category)
        {
            // The thread-static counter stays raised for whatever runs inside the try, so
            // TryingToAcquireLock reads true on this thread meanwhile; the finally lowers it even
            // if that code throws.
            DisposableLock.StartTryingToAcquireLock();
            try
            {
            }
            finally
            {
                DisposableLock.DoneTryingToAcquireLock();
            }
        }

        [Conditional("DEBUG")]
        private static void DoSystemDebugWriteLine(object value, string category)
        {
            DisposableLock.StartTryingToAcquireLock();
            try
            {
            }
            finally
            {
                DisposableLock.DoneTryingToAcquireLock();
            }
        }

        [Conditional("DEBUG")]
        private static void DoSystemDebugWriteLine(string message)
        {
            DisposableLock.StartTryingToAcquireLock();
            try
            {
            }
            finally
            {
                DisposableLock.DoneTryingToAcquireLock();
            }
        }

        [Conditional("DEBUG")]
        private static void DoSystemDebugWriteLine(object value)
        {
            DisposableLock.StartTryingToAcquireLock();
            try
            {
            }
            finally
            {
                DisposableLock.DoneTryingToAcquireLock();
            }
        }

        #endregion WriteLine

        #region Write

        [Conditional("DEBUG")]
        public static void Write(string text)
        {
        }

        [Conditional("DEBUG")]
        public static void Write(string text, bool includeMethodName)
        {
        }

        [Conditional("DEBUG")]
        public static void WriteIf(bool condition, string text)
        {
        }

        [Conditional("DEBUG")]
        public static void WriteIf(bool condition, string text, bool includeMethodName)
        {
            if (condition)
            {
            }
        }

        [Conditional("DEBUG")]
        public static void WriteValue<T>(string name, T value)
        {
        }

        #endregion Write

        /// <summary>
        /// Names its own caller. Each wrapper adds one for its own frame and GetStackFrame adds one
        /// more: this passes 1, GetStackFrame gets 2 and reads frame 3, which lies past
        /// GetStackFrame, GetMethodName(int) and GetMethodName().
        /// </summary>
        public static string GetMethodName()
        {
            return GetMethodName(1);
        }

        /// <summary>
        /// stackFrameIndex 0 names the direct caller of this method, 1 that caller's caller, and so
        /// on.
        /// </summary>
        public static string GetMethodName(int stackFrameIndex)
        {
            return GetMethodName(GetStackFrame(stackFrameIndex + 1, false));
        }

        /// <summary>
        /// Same frame indexing as GetMethodName(int). With method "Widget.Run" and provider text
        /// "T1" the result is "Widget.Run: T1:"; without a provider or with empty text it is just
        /// "Widget.Run", with no colon.
        /// </summary>
        public static string GetMethodNameAndPrefix(int stackFrameIndex)
        {
            string method = GetMethodName(GetStackFrame(stackFrameIndex + 1, false));
            if (prefixProvider != null)
            {
                string prefix = prefixProvider();
                if (!string.IsNullOrEmpty(prefix))
                {
                    return string.Format("{0}: {1}:", method, prefix);
                }
            }
            return method;
        }

        /// <summary>
        /// The extra one skips this method's own frame, and no file info is requested.
        /// StackTrace.GetFrame returns null for an index past the bottom of the stack, and
        /// GetMethodName(StackFrame) then fails on that null.
        /// </summary>
        static StackFrame GetStackFrame(int stackFrameIndex, bool wantFileInfo)
        {
            return new StackTrace(wantFileInfo).GetFrame(stackFrameIndex + 1);
        }

        /// <summary>
        /// Builds "Type.member" text from a frame, using short type names.
        /// </summary>
        public static string GetMethodName(StackFrame stackFrame)
        {
            MethodBase method = stackFrame.GetMethod();
            string name = method.Name;

            #region formatting

            // A name starting with '<', such as "<Run>b__0", keeps the text inside the brackets
            // and joins it to the declaring type's name cut after the last '.' and before the last
            // '+': for declaring type "OblaLio.Widget+<>c" the result is
            // "Widget.Run.AnonymousMethod".
            if (name.StartsWith("<"))
            {
                name = name.Substring(1, name.IndexOf(">") - 1);
                string fullName = method.DeclaringType.FullName;
                int spaceIndex = fullName.LastIndexOf(".");
                int plusIndex = fullName.LastIndexOf("+");
                if (plusIndex < 0) plusIndex = fullName.Length;
                fullName = fullName.Substring(spaceIndex + 1, plusIndex - spaceIndex - 1);
                return string.Format("{0}.{1}.AnonymousMethod", fullName, name);
            }

            // A leading "OblaLio." is dropped, e.g. "OblaLio.IFoo.Bar" becomes "IFoo.Bar"; the
            // return value can be ignored because the out value is the input when nothing matched.
            TryRemovePrefix(name, "OblaLio.", out name);
            if (method.IsSpecialName)
            {
                // Accessor names get a readable suffix: "get_Count" becomes "Count (get)" and
                // "IFoo.set_Value" becomes "IFoo.Value (set)". Other special names keep their
                // text.
                if (TryRemovePropertyPrefix(name, "get_", out name))
                {
                    name += " (get)";
                }
                else if (TryRemovePropertyPrefix(name, "set_", out name))
                {
                    name += " (set)";
                }
            }

            string typeName;
            // With a declaring type the result is its short name plus the member, e.g.
            // "Widget.Count (get)".
            if (TryGetDeclaringTypeName(method, out typeName))
                return string.Format("{0}.{1}", typeName, name);

            // Without a declaring type only the text after the first dot is kept: "IFoo.Bar" gives
            // "Bar".
            int indexOfDot = name.IndexOf('.');
            if (indexOfDot >= 0)
                return name.Substring(indexOfDot + 1);
            #endregion formatting
            return name;
        }


        /// <summary>
        /// Uses the label "Exception occurred: " and, through the next overload, a three-space
        /// prefix.
        /// </summary>
        public static string FormatExceptionDebugOutput(this Exception e)
        {
            return FormatExceptionDebugOutput(e, "Exception occurred: ");
        }

        public static string FormatExceptionDebugOutput(this Exception e, string label)
        {
            return FormatExceptionDebugOutput(e, label, "   ");
        }

        /// <summary>
        /// Writes the label, the thread when not on the main thread, the full type name in
        /// parentheses, an ErrorCode for ExternalException types such as COMException or
        /// Win32Exception, and the message, then a line with the prefix and the traceback. With
        /// defaults, an InvalidOperationException "bad" on the main thread starts "Exception
        /// occurred:  (System.InvalidOperationException) bad", with two spaces from the label's
        /// trailing space and the parenthesis' leading one. Null e gives an empty string.
        /// </summary>
        public static string FormatExceptionDebugOutput(this Exception e, string label, string prefix)
        {
            if (e == null)
                return string.Empty;

            StringBuilder builder = new StringBuilder();
            try
            {
                //Formatted StackTrace
                string stackTrace = e.StackTrace != null ? e.StackTrace.Replace(Environment.NewLine, Environment.NewLine + prefix) : string.Empty;

                //Need to do this beause line breaks don't appear to align with StackTrace
                string message = e.Message.Replace(Environment.NewLine, Environment.NewLine + prefix);

                builder.Append(label);

                if (!ThreadHelper.IsMainThread)
                {
                    builder.Append(" (thread: (");
                    builder.Append(ThreadHelper.DebugThreadString());
                    builder.Append("))");
                }

                //Type name
                builder.Append(" (");
                builder.Append(e.GetType().FullName);
                builder.Append(") ");

                ExternalException externalException = e as ExternalException;
                if (externalException != null)
                {
                    builder.Append("ErrorCode=");
                    builder.Append(externalException.ErrorCode);
                    builder.Append(", ");
                }

                //Message                
                builder.Append(message);

                builder.AppendLine();
                builder.Append(prefix);

                //Stack trace
                if (!string.IsNullOrEmpty(stackTrace))
                {
                    builder.Append("Exception Traceback: ");
                    builder.Append(stackTrace);
                }
                // After this line break any inner exception is formatted recursively with the
                // label prefix + "InnerException: " and a prefix three spaces deeper, so each
                // nesting level indents one step further.
                builder.AppendLine();

                //InnerException
                if (e.InnerException != null)
                    builder.Append(FormatExceptionDebugOutput(e.InnerException, prefix + "InnerException: ", prefix + "   "));

                if (e is ReflectionTypeLoadException)
                {
                    ReflectionTypeLoadException typeLoadException = (ReflectionTypeLoadException)e;

                    // Each loader exception's message goes on its own line, without the prefix.
                    builder.AppendLine("ReflectionTypeLoadException.LoaderExceptions:");
                    foreach (Exception loaderException in typeLoadException.LoaderExceptions)
                    {
                        builder.AppendLine(loaderException.Message);
                    }
                }
            }
            catch (Exception)
            {

            }
            // If formatting throws partway, the text built so far is returned instead of an
            // exception.
            return builder.ToString();
        }

        /// <summary>
        /// Clears doReportFailure for the call, so assert failures raised inside it are counted but
        /// not flushed, locked or thrown. The earlier value is restored in finally, also on an
        /// exception, which keeps an outer caller's setting through nested calls. The flag is
        /// static, so failures on other threads are silenced during the call as well.
        /// </summary>
        public static void DebugAppendPropertiesAndMembersNoAssert(StringBuilder sb, object obj, string prefix, bool includeMembers, bool recurse)
        {
            bool doreport = doReportFailure;

            try
            {
                doReportFailure = false;
                StringHelper.DebugAppendPropertiesAndMembers(sb, obj, prefix, includeMembers, recurse);
            }
            finally
            {
                doReportFailure = doreport;
            }
        }

        /// <summary>
        /// Returns the declaring type's short name. For a type named with a leading '&lt;', such as
        /// "&lt;GetItems&gt;d__3" nested in Widget, it gives the outer type's name plus the
        /// bracketed text: "Widget.GetItems". A null DeclaringType gives false, and a null outer
        /// type raises NullReferenceException, which is caught and also turned into false.
        /// </summary>
        static bool TryGetDeclaringTypeName(MethodBase method, out string typeName)
        {
            try
            {
                Type type = method.DeclaringType;
                if (type == null)
                {
                    typeName = string.Empty;
                    return false;
                }

                typeName = type.Name;
                if (typeName.StartsWith("<"))
                {
                    // this is a compiler generated class (which are used to implement
                    // closures and iterators in .NET and its obfuscted a bit).
                    Type outerType = type.DeclaringType;
                    typeName = string.Format("{0}.{1}", outerType.Name, typeName.Substring(1, typeName.IndexOf(">") - 1));
                }

                return true;
            }
            catch (NullReferenceException)
            {
                typeName = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// When the prefix does not match, result is the unchanged text, so callers may use it
        /// without checking the return value.
        /// </summary>
        static bool TryRemovePrefix(string text, string prefix, out string result)
        {
            if (text.StartsWith(prefix))
            {
                result = text.Substring(prefix.Length);
                return true;
            }
            result = text;
            return false;
        }

        /// <summary>
        /// Tries the prefix at the start, then right after the first ".prefix" occurrence: for
        /// "IFoo.get_Count", n is 4, becomes 5 to step past the dot, and the result is "IFoo." plus
        /// "Count".
        /// </summary>
        static bool TryRemovePropertyPrefix(string text, string prefix, out string result)
        {
            if (TryRemovePrefix(text, prefix, out result))
                return true;

            int n = text.IndexOf("." + prefix);
            if (n >= 0)
            {
                n++;
                result = text.Substring(0, n) + text.Substring(n + prefix.Length);
                return true;
            }

            result = text;
            return false;
        }

        #region Indent/Unindent

        [Conditional("DEBUG")]
        public static void Indent()
        {
        }

        [Conditional("DEBUG")]
        public static void Unindent()
        {
        }
        #endregion

        #region Temporal version control (OK)
        [Conditional("DEBUG")]
        public static void ReminderTimeBomb([Localizable(false)] string message, [Localizable(false)] string username, System.DateTime date)
        {
        }
        #endregion

        #region DebugToString & Dump
        /// <summary>
        /// Null gives an empty string. IDebugToString takes precedence over ToString, and if either
        /// throws, the exception's message is returned instead.
        /// </summary>
        public static string DebugToString(object obj)
        {
            if (obj == null)
                return string.Empty;
            try
            {
                IDebugToString toString = obj as IDebugToString;
                if (toString != null)
                    return toString.DebugToString();
                else
                    return obj.ToString();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        public static void DebugWriteFromDump(IDebugPrint item)
        {
            if (item == null)
                return;
            StringBuilder builder = new StringBuilder();
            item.DebugDump(builder, string.Empty, string.Empty);
        }

        #region DebugToStringFromDump

        /// <summary>
        /// Null gives an empty string; otherwise the result is whatever DebugDump appends when
        /// given empty strings for both of its string arguments.
        /// </summary>
        public static string DebugToStringFromDump(IDebugPrint item)
        {
            if (item == null)
            {
                return string.Empty;
            }
            else
            {
                StringBuilder builder = new StringBuilder();
                item.DebugDump(builder, string.Empty, string.Empty);
                return builder.ToString();
            }
        }
        #endregion DebugToStringFromDump

        public static void DebugWriteFromToString(IDebugToString item)
        {
        }

        /// <summary>
        /// Holds the monitor on typeof(Debug), the object SetPrefixProvider also locks, for as long
        /// as it lives, and keeps assertCount raised meanwhile so AssertFailed reads true.
        /// </summary>
        public class AssertLock : DisposableLock
        {
            /// <summary>
            /// The base constructor runs first, so the count rises only once the monitor is held;
            /// if acquiring throws, the count is untouched.
            /// </summary>
            public AssertLock() : base(typeof(Debug)) { ++assertCount; }

            protected override void Dispose(bool disposing)
            {
                try
                {
                    // The count drops before base.Dispose releases the monitor, so every change
                    // this class makes to assertCount happens under the lock.
                    --assertCount;
                }
                catch (Exception)
                {
                }
                finally
                {
                    base.Dispose(disposing);
                }

            }
        }
        #endregion   //End DebugToString & Dump

        #endregion
    }
}
