using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Text;

namespace OblaLio {
    /// <summary>
    /// The debug keys that are set in this session, each with its value (true, false, a text such as
    /// "all" or "traceback", or any object). A key turns on the debug output or check of its name
    /// while it is set; the journal sets and removes keys.
    /// </summary>
    public static class DebugKeys {
        private static readonly ConcurrentDictionary<string, object> keys = new ConcurrentDictionary<string, object>(StringComparer.Ordinal);

        /// <summary>
        /// The value (or the start of the value, followed by "[first-last]" limits) that asks for a
        /// stack traceback along with the output of a key. Callers compare it with the lowered value.
        /// </summary>
        public const string KeyValueIncludeTraceback = "traceback";

        public const string DebugAssertNoWrongEdgeParenting = "DebugAssertNoWrongEdgeParenting";
        public const string DebugAssertOnGetPartSceneBodyBox = "DebugAssertOnGetPartSceneBodyBox";
        public const string DebugCancel = "DebugCancel";
        public const string DebugDisableSessionUpdate = "DebugDisableSessionUpdate";
        public const string DebugDoNotLogTimes = "DebugDoNotLogTimes";
        public const string DebugGlobalUpdateStateTracker = "DebugGlobalUpdateStateTracker";
        public const string DebugLogBodiesWithTolerantVerticesOnly = "DebugLogBodiesWithTolerantVerticesOnly";
        public const string DebugLogBodyChecks = "DebugLogBodyChecks";
        public const string DebugLogChangeTracebacks = "DebugLogChangeTracebacks";
        public const string DebugLogProjectionChanges = "DebugLogProjectionChanges";
        public const string DebugLogToleranceReport = "DebugLogToleranceReport";
        public const string DebugPickBox = "DebugPickBox";
        public const string DebugPullAction = "DebugPullAction";
        public const string DebugRecoveryPoint = "DebugRecoveryPoint";
        public const string DebugRecoveryPointActions = "DebugRecoveryPointActions";
        public const string DebugResizeWindow = "DebugResizeWindow";
        public const string DebugTrackSessionUpdates = "DebugTrackSessionUpdates";
        public const string DebugTreatAllFilesWithUnknownDataAsFutureFiles = "DebugTreatAllFilesWithUnknownDataAsFutureFiles";

        public static bool ContainsKey(string key) {
            return key != null && keys.ContainsKey(key);
        }

        /// <summary>
        /// Sets the key to the value (the journal's debug-key lines set true or false); a key set again takes the new value.
        /// </summary>
        public static void Set(string key, object value) {
            if (key != null)
                keys[key] = value;
        }

        public static bool Remove(string key) {
            object value;
            return key != null && keys.TryRemove(key, out value);
        }

        /// <summary>
        /// The key that turns on the debug output of a type: "Debug" and the type's name
        /// ("DebugBeam" for Beam).
        /// </summary>
        public static string GetDebugKeyName(Type type) {
            return "Debug" + type.Name;
        }

        /// <summary>
        /// True when the key is set to the given value; text values compare without regard to case.
        /// </summary>
        public static bool TestKey(string key, object value) {
            object keyValue;
            if (key == null || !keys.TryGetValue(key, out keyValue))
                return false;
            string text = keyValue as string;
            if (text != null && value is string)
                return string.Equals(text, (string)value, StringComparison.OrdinalIgnoreCase);
            return Equals(keyValue, value);
        }

        /// <summary>
        /// The value the key is set to, or the default of T when the key is not set or holds a value of another type.
        /// </summary>
        public static T KeyValue<T>(string key) {
            object keyValue;
            if (key != null && keys.TryGetValue(key, out keyValue) && keyValue is T)
                return (T)keyValue;
            return default(T);
        }

        /// <summary>
        /// Appends the current stack, one frame a line after the indent, when the key asks for a traceback.
        /// </summary>
        public static void CheckAddTraceback(string key, string indent, StringBuilder sb) {
            if (!IncludesTraceback(key))
                return;
            foreach (string line in new StackTrace(1, true).ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)) {
                sb.AppendLine();
                sb.Append(indent);
                sb.Append(line.Trim());
            }
        }

        public static void CheckAddTraceback(Type type, string indent, StringBuilder sb) {
            CheckAddTraceback(GetDebugKeyName(type), indent, sb);
        }

        /// <summary>
        /// Writes the current stack to the trace, one frame a line after the indent, when the key asks for a traceback.
        /// </summary>
        public static void CheckWriteTraceback(string key, string indent) {
            if (!IncludesTraceback(key))
                return;
            foreach (string line in new StackTrace(1, true).ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
                Trace.WriteLine(indent + line.Trim());
        }

        private static bool IncludesTraceback(string key) {
            string text = KeyValue<string>(key);
            return text != null && text.ToLowerInvariant().StartsWith(KeyValueIncludeTraceback, StringComparison.Ordinal);
        }
    }
}
