/*
 * Static helpers for a scripting host: numeric type checks, regex renaming of identifiers in
 * script text, the allowed API version range, script aborts, and routing delegates to the main
 * thread. The abort methods raise ScriptAborting, then, only while a script runs, set the volatile
 * abort flag and abort the scripting context. While FormClosing, which only Reset sets, the
 * main-thread helpers run nothing.
 */
using System;
using System.Collections.Generic;
using InterpreterContracts.Interpreter;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Threading;

namespace OblaLio.UserInterface
{
    public static class ScriptHelper
    {
        /// <summary>
        /// One shared Flag created with false; RunningCoreApiOnAnyThread always returns this same
        /// instance.
        /// </summary>
        private static readonly Flag runningCoreApiOnAnyThread = new Flag(false);

        public static bool IsNumericType(Type type)
        {
            if (type == null)
                return false;
            // Enums are rejected first because their type code is that of their underlying
            // integer; Char and Boolean fall to the default branch.
            if (type.IsEnum)
                return false;
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                case TypeCode.Decimal:
                case TypeCode.Double:
                case TypeCode.Single:
                    return true;
                default:
                    // A nullable has type code Object, so it is unwrapped and retested: int? gives
                    // true, a nullable enum false.
                    return Nullable.GetUnderlyingType(type) != null && IsNumericType(Nullable.GetUnderlyingType(type));
            }
        }

        public static string StartLine
        {
            get
            {
                return "# Python Script, API Version = V";
            }
        }
        /////////////////
        // REFACTORING //
        /// ///////////////

        private static string ReplaceName(string oldName, string newName, Match match)
        {
            // The match includes the boundary character before the name, which this keeps while
            // swapping the name.
            return match.Value.Replace(oldName, newName);
        }

        public static bool ContainsVariable(string varName, string script)
        {
            // The name must follow the text start or a character other than a letter, digit,
            // underscore or dot, and precede a non-word character or the end: for "x", "y = x + 1"
            // matches, "obj.x" and "x2" do not.
            string variableExpression = @"([^a-zA-Z_0-9\.]|^)" + varName + @"(\W|$)";
            return Regex.Match(script, variableExpression).Success;
        }

        public static string RenameVariable(string oldName, string newName, string script)
        {
            // The lookahead leaves the next character unconsumed so it can lead the next match:
            // renaming x to y in "x+x" yields "y+y". A match led by a double quote is returned
            // unchanged.
            string variableExpression = @"([^a-zA-Z_0-9\.]|^)" + oldName + @"(?=\W|$)";
            return Regex.Replace(script, variableExpression,
                m => m.Value.StartsWith("\"") ? m.Value : ReplaceName(oldName, newName, m)
                );
        }
        public static string RenameStandAloneVariable(string oldName, string newName, string script)
        {
            // The next character must exist and be neither a dot nor a word character, with no
            // end-of-text case: in "x.a = x" neither x is renamed.
            string variableExpression = @"([^a-zA-Z_0-9\.]|^)" + oldName + @"(?=[^\.\w])";
            return Regex.Replace(script, variableExpression,
                m => m.Value.StartsWith("\"") ? m.Value : ReplaceName(oldName, newName, m)
                );
        }

        public static int? MaxApiOverride { get; set; }

        public static int MaxStableApiVersion 
        {
            get
            {
                return MaxApiVersion;
            }
        }

        public static int MaxApiVersion
        {
            get
            {
                // A set override replaces the default upper limit, higher or lower;
                // MaxStableApiVersion reports the same value.
                return MaxApiOverride ?? 23;
            }
        }

        public static int MinApiVersion
        {
            get
            {
                switch (RuntimeHelper.Current)
                {
                    case RuntimeEnvironment.ScriptingUI:
                        return 20;
                    case RuntimeEnvironment.AutomationAPI:
                        return 23; // hard coded a new limit for this environment
                    default:
                        return 16;
                }
            }
        }

        public static ICollection<int> ApiRange()
        {
            List<int> result = new List<int>();
            // Both limits are inclusive: ScriptingUI with no override gives 20 to 23,
            // AutomationAPI only 23, and an override below the minimum an empty list.
            for (int v = ScriptHelper.MinApiVersion; v <= ScriptHelper.MaxApiVersion; v++)
            {
                result.Add(v);
            }
            return result;
        }

        public static Flag RunningCoreApiOnAnyThread
        {
            get { return runningCoreApiOnAnyThread; }
        }

        public static bool FormClosing
        {
            get;
            private set;
        }

        public delegate void ScriptAbortingHandler();
        public static event ScriptHelper.ScriptAbortingHandler ScriptAborting;

        public static string UnResponsiveScriptMessage
        {
            get;
            set;
        }

        public static string UnResponsiveScriptCaption
        {
            get;
            set;
        }

        public static void RequestAbortAndWait()
        {
            // With no environment nothing is aborted and ScriptAborting is not raised.
            if (!Session.Current.ScriptingContext.HasEnvironment)
                return;

            RequestAbort();

            // Skipped entirely while FormClosing is true, so neither the direct interpreter abort
            // nor the wait happens.
            ExecuteAllOnMainThread(delegate()
            {
                IOblaLioInterpreter interpreter = Session.Current.ScriptingContext.ActiveEnvironment.Interpreter;
                if (interpreter != null)
                {
                    interpreter.ScriptAbort();
                }

                // some scripts are keeping the script running by sending script updates after we've aborted,
                // so loop until we've actually gotten into abort state
                while (Session.Current.ScriptingContext.ActiveEnvironment.Interpreter?.IsScriptRunning ?? false)
                {
                    Thread.Sleep(10);
                    System.Windows.Forms.Application.DoEvents();
                }
            });
        }

        public static void RequestAbort()
        {
            if (ScriptHelper.ScriptAborting != null)
            {
                ScriptHelper.ScriptAborting();
            }

            // The handlers above run on every call; with nothing running, a stale request is
            // cleared so AbortRequested reads false.
            if (!IsScriptRunning)
            {
                _abortRequested = false;
                return;
            }

            // The modelers and session are signalled before the flag is set and the context
            // aborted.
            Modeler.DefaultModeler.Modeler.SignalAbort();
            Modeler.DefaultModeler.MeshModeler.SignalAbort();
            Session.Current.Interrupt();
            _abortRequested = true;

            Session.Current.ScriptingContext.ScriptAbort();
        }

        /// <summary>
        /// Like RequestAbort but without signalling the modelers or interrupting the session.
        /// </summary>
        public static void SignalAbort()
        {
            if (ScriptHelper.ScriptAborting != null)
            {
                ScriptHelper.ScriptAborting();
            }

            if (!IsScriptRunning)
            {
                _abortRequested = false;
                return;
            }
            _abortRequested = true;

            Session.Current.ScriptingContext.ScriptAbort();
        }

        /// <summary>
        /// Reset is the abort of last resort.
        /// </summary>
        public static void Reset(bool formClosing = false)
        {
            FormClosing = formClosing;
            RequestAbort();
            // Assigned again so the passed value holds even if a nested Reset during the abort
            // changed it.
            FormClosing = formClosing;
            // A script still running gets a direct interpreter abort and keeps FormClosing as
            // passed, so with Reset(true) the main-thread helpers stay inert; once nothing runs,
            // FormClosing is cleared.
            if (IsScriptRunning)
            {
                Session.Current.ScriptingContext.ActiveEnvironment.Interpreter?.ScriptAbort();
            }
            else
            {
                FormClosing = false;
            }
        }

        /// <summary>
        /// volatile so a write on one thread is seen by AbortRequested reads on another.
        /// </summary>
        private static volatile bool _abortRequested = false;
        public static bool AbortRequested
        {
            get
            {
                return _abortRequested;
            }
        }

        public static bool InScriptSelectionTool { get; set; }

        private static bool _inputHelperFlag = false;
        public static bool InInputHelperUITool { get { return _inputHelperFlag; } set { _inputHelperFlag = value; } }
        
        public static bool IsRecordEnabled
        {
            get
            {
                // Always off in the automation environment.
                if (RuntimeHelper.Current == RuntimeEnvironment.AutomationAPI)
                    return false;
                return Session.Current.ScriptingContext.ScriptRecordManager.IsRecordEnabled;
            }
        }

        public static bool IsScriptRunning
        {
            get
            {
                if (Session.Current?.ScriptingContext == null)
                {
                    return false;
                }

                if (Session.Current.ScriptingContext.HasEnvironment)
                {
                    if (Session.Current.ScriptingContext?.ActiveEnvironment?.Interpreter != null)
                    {
                        // Also true while the environment is marked TempExecuting.
                        return Session.Current.ScriptingContext.ActiveEnvironment.Interpreter.IsScriptRunning || Session.Current.ScriptingContext.ActiveEnvironment.TempExecuting;
                    }
                }

                return false;
            }
        }

        public static bool OnScriptingThread
        {
            get
            {
                if (Session.Current.ScriptingContext == null)
                {
                    return false;
                }

                if (Session.Current.ScriptingContext.HasEnvironment)
                {
                    if (Session.Current.ScriptingContext?.ActiveEnvironment?.Interpreter?.OnScriptThread() ?? false)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public static bool IsRunningInScript
        {
            get { return ApplicationHelper.Instance.IsEmbedded || OnScriptingThread; }
        }

        public static void ExecuteScriptOnMainThread(Task task)
        {
            if (task == null || FormClosing)
                return;

            // Marshals only when embedded or on the scripting thread and invoke is required; an
            // InvalidAsynchronousStateException drops the task silently.
            if (ApplicationHelper.Instance.IsEmbedded || OnScriptingThread)
            {
                if (InvokeHelper.InvokeRequired)
                {
                    try
                    {
                        InvokeHelper.Invoke(task);
                    }
                    catch (InvalidAsynchronousStateException ex)
                    {
                    }
                    return;
                }
            }
            // Otherwise the task runs inline on the current thread, including when invoke is
            // required but the host is not embedded and the caller is off the scripting thread; on
            // the scripting thread it does not run.
            if (!OnScriptingThread)
            {
                task();
            }
        }

        public static T ExecuteScriptOnMainThread<T>(GetValue<T> task)
        {
            T result;
            if (task == null || FormClosing)
                return default(T);

            // Same routing as the void overload; default(T) is returned whenever the task is
            // skipped or the invoke throws that exception.
            if (ApplicationHelper.Instance.IsEmbedded || OnScriptingThread)
            {
                if (InvokeHelper.InvokeRequired)
                {
                    try
                    {
                        result = (T)InvokeHelper.Invoke(task);
                    }
                    catch (InvalidAsynchronousStateException ex)
                    {
                        return default(T);
                    }
                    return result;
                }
            }
            if (!OnScriptingThread)
            {
                return task();
            }
            return default(T);
        }

        public static void ExecuteAllOnMainThread(Task task)
        {
            if (task == null || FormClosing)
                return;

            // Unlike ExecuteScriptOnMainThread, this marshals whenever invoke is required;
            // otherwise it runs inline except on the scripting thread.
            if (InvokeHelper.InvokeRequired)
            {
                try
                {
                    InvokeHelper.Invoke(task);
                }
                catch (InvalidAsynchronousStateException ex)
                {
                }
            }
            else if (!OnScriptingThread)
            {
                task();
            }
        }

        public static T ExecuteAllOnMainThread<T>(GetValue<T> task)
        {
            T result;
            if (task == null || FormClosing)
                return default(T);

            // Returns default(T) for a null task, while FormClosing, after the invoke exception,
            // and on the scripting thread when no invoke is needed.
            if (InvokeHelper.InvokeRequired)
            {
                try
                {
                    result = (T)InvokeHelper.Invoke(task);
                }
                catch (InvalidAsynchronousStateException ex)
                {
                    return default(T);
                }
                return result;
            }
            else if (!OnScriptingThread)
            {
                return task();
            }
            return default(T);
        }
    }
}
