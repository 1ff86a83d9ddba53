/*
 * Makes OblaLio interpreters for the IronPython scripting host. Each interpreter gets the API
 * version read from its context, falling back to 17 when that read fails. That version is
 * initialized once per process through a static set. For IronPython API contexts, the interpreter
 * also gets the search paths and the non-null default assemblies. Any setup script then runs on a
 * new thread, and its result goes to the callback. For other contexts, or when there is no setup
 * script, the interpreter is returned and the callback is never called.
 */
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using InterpreterContracts.Interpreter;
using InterpreterContracts.Results;
using ScriptEditorContracts.ViewModels;
using ScriptFoundation.Document;
using ScriptingContext.Api;
using System;
using System.Collections.Generic;
using System.Threading;
using TypeDerivationContracts.Types;
using OblaLioInterpreter = Melmedex.HistoryTracking.Scripting.OblaLioInterpreter;

namespace OblaLio.ViewModels.Script
{
    /// <summary>
    /// IronPython scripting context that readies the matching OblaLio API version before making
    /// interpreters.
    /// </summary>
    public class OblaLioScriptingContext :  IronPythonScriptingContext.IronPythonScriptingContext
    {

        public OblaLioScriptingContext(string commandBindingsPath, string libPath) : base(commandBindingsPath, libPath) { }

        public OblaLioScriptingContext(string commandBindingsPath, System.Windows.Forms.Control mainControl, string libPath) : base(commandBindingsPath, mainControl, libPath) { }

        public override IInterpreter CreateNewInterpreter(IApiContext context, Action<IScriptResult> initializeCompleteCallback)
        {

            // The environment is read from the session's ScriptingContext when the call is made,
            // so the interpreter is bound to whichever environment is active at that moment.
            return this.CreateNewInterpreter(context, initializeCompleteCallback, OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment);
        }

        public IInterpreter CreateNewInterpreter(IApiContext context, Action<IScriptResult> initializeCompleteCallback, OblaLio.UserInterface.IScriptEnvironment environment)
        {
            int apiVersion;
            try
            {
                apiVersion = ScriptApiHelper.VersionId(context);
            }
            catch (Exception)
            {
                // Any exception while reading the version falls back to 17, which is one of the
                // versions InitializeApi sets up.
                apiVersion = 17;
            }
            // This runs before the interpreter is constructed, and its result is not checked.
            InitializeApi(apiVersion);
            OblaLioInterpreter interpreter = new OblaLioInterpreter(context, environment);
            if (!(context is IronPythonScriptingContext.Api.IronPythonApiContext pythonContext))
                return (OblaLioInterpreter)interpreter;
            interpreter.AddToSearchPath((ICollection<string>)pythonContext.SearchPaths);
            foreach (System.Reflection.Assembly defaultAssembly in pythonContext.DefaultAssemblies)
            {
                // Null entries in DefaultAssemblies are skipped.
                if (defaultAssembly != (System.Reflection.Assembly)null)
                    interpreter.AddAssembly(defaultAssembly);
            }
            if (!string.IsNullOrEmpty(pythonContext.SetUpScript))
            {
                // The setup script runs on a new foreground thread and the interpreter is returned
                // before it finishes, so callers can use the interpreter while setup is still
                // running. The callback also runs on that new thread.
                Thread thread = new Thread((ThreadStart)(() =>
                {
                    IScriptResult result1 = (IScriptResult)null;
                    try
                    {
                        TempDocument document = new TempDocument(pythonContext.SetUpScript, (string)null, context.Version);
                        TypeDerivationContracts.Namespace.IDocumentScope documentScope = interpreter.CompileScript((ScriptFoundation.Document.IDocument)document, (IDictionary<ITypeCastKey, ITypeCast>)null, (ScriptFoundation.Source.ISourceLocation)new ScriptFoundation.Source.SourceLocation(1, 1), (string)null);
                        // When compiling yields no scope, the result is an error result with a
                        // fixed message, and no exception is thrown.
                        IScriptResult result2 = documentScope != null ? (IScriptResult)interpreter.RunInitializationScript(documentScope) : (IScriptResult)new InterpreterContracts.Results.ScriptResult((TypeDerivationContracts.Namespace.IDocumentScope)null, (IScriptError)new InterpreterContracts.Results.ScriptError((ScriptFoundation.Source.ISourceSpan)null, "Unable to compile initialization script"), (object)null);
                        result1 = result2;
                    }
                    catch (Exception ex)
                    {
                        // result1 is set only as the last step of the try block, so an exception
                        // thrown inside it leaves result1 null and takes this first branch. The
                        // other branches fold the exception into a result that already exists.
                        if (result1 == null)
                            result1 = (IScriptResult)new InterpreterContracts.Results.ScriptResult((TypeDerivationContracts.Namespace.IDocumentScope)null, (IScriptError)new InterpreterContracts.Results.ScriptError(new InterpreterContracts.Results.ScriptException(ex)), (object)null);
                        else if (result1.Error == null)
                        {
                            result1.Error = (IScriptError)new InterpreterContracts.Results.ScriptError(new InterpreterContracts.Results.ScriptException(ex));
                        }
                        else
                        {
                            if (result1.Error.Exception == null)
                                result1.Error.Exception = (IScriptException)new InterpreterContracts.Results.ScriptException(ex);
                            else
                                result1.Error.Exception.InnerException = ex;
                        }
                    }
                    // Whether setup succeeded or failed, the callback gets exactly one result,
                    // unless the callback is null.
                    Action<IScriptResult> action = initializeCompleteCallback;
                    if (action == null)
                        return;
                    action(result1);
                }));
                thread.Start();
            }
            return (IInterpreter)interpreter;
        }

        /// <summary>
        /// This set is static, so one initialization of a version serves every scripting context in
        /// the process.
        /// </summary>
        private static readonly HashSet<int> InitializedAPIs = new HashSet<int>();

        public class TempDocument : ScriptFoundation.Document.IDocument, IEquatable<ScriptFoundation.Document.IDocument>
        {
            private readonly IApiVersion _version;
            public TempDocument(string text, string path, IApiVersion version)
            {
                this._version = version;
                this.Text = text;
                this.Path = path;
                // Each TempDocument gets its own DocVersion, and all DocVersions compare as equal.
                this.Version = (IDocumentVersion)new TempDocument.DocVersion();
            }

            public IDocumentAst DocumentAst { get; set; }

            public string Path { get; }

            public string Text { get; }

            public IDocumentVersion Version { get; }

            public bool Equals(ScriptFoundation.Document.IDocument other)
            {
                // Equality looks only at the API version reference: two TempDocuments with the
                // same version are equal even when their text or path differ.
                return other is TempDocument tempDocument && tempDocument._version == this._version;
            }

            private class DocVersion : IDocumentVersion, IComparable<IDocumentVersion>
            {
                public int CompareTo(IDocumentVersion other)
                {
                    return 0;
                }
            }
        }
        public bool InitializeApi(int apiVersion)
        {
            // A version already in the set returns at once without being initialized again.
            if (OblaLioScriptingContext.InitializedAPIs.Contains(apiVersion))
                return true;
            try
            {
                // Only 16 and 17 are set up; any other version returns true without initializing
                // or being recorded. Neither version holds an Api class of its own; both set up the
                // nearest that does, V19's (all versions are built into this assembly).
                switch (apiVersion)
                {
                    case 16:
                        global::OblaLio.Api.V19.Api.Initialize();
                        if (global::OblaLio.Api.V19.Api.Session == null)
                            global::OblaLio.Api.V19.Api.AttachToSession(global::OblaLio.Api.V19.Session.CurrentProcess);
                        global::OblaLio.Api.V19.Api.AutoKeepAlive = true;
                        // The version is added only after every step has succeeded, so if one of
                        // them throws, the version stays unrecorded and the next call tries again.
                        OblaLioScriptingContext.InitializedAPIs.Add(apiVersion);
                        return true;
                    case 17:
                        global::OblaLio.Api.V19.Api.Initialize();
                        if (global::OblaLio.Api.V19.Api.Session == null)
                            global::OblaLio.Api.V19.Api.AttachToSession(global::OblaLio.Api.V19.Session.CurrentProcess);
                        global::OblaLio.Api.V19.Api.AutoKeepAlive = true;
                        OblaLioScriptingContext.InitializedAPIs.Add(apiVersion);
                        return true;
                }
            }
            catch (Exception ex)
            {
                // A failure is written to trace output and reported as false, rather than thrown.
                System.Diagnostics.Trace.WriteLine(Debug.FormatExceptionDebugOutput(ex, string.Empty));
                return false;
            }
            // Every other version reaches this point, is never added to the set, and so goes
            // through the switch on every call.
            return true;
        }

    }
}
