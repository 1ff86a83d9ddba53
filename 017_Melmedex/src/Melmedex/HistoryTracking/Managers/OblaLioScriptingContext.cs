/*
 * Supplies IronPython interpreters for the OblaLio scripting session. The overriding
 * CreateNewInterpreter takes the environment from the session's scripting context and defers to
 * the three-argument form. That form finds the API version and creates an OblaLioInterpreter. For
 * IronPython API contexts, it also adds search paths and assemblies and runs the set-up script.
 * TempDocument wraps that script text so the interpreter can compile it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Melmedex.HistoryTracking.Scripting;
using InterpreterContracts.Interpreter;
using InterpreterContracts.Results;
using IronPythonScriptingContext;
using IronPythonScriptingContext.Api;
using ScriptingContext.Api;
using ScriptFoundation.Document;
using ScriptFoundation.Source;
using OblaLio;
using OblaLio.UserInterface;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;
using IDocument = ScriptFoundation.Document.IDocument;

namespace Melmedex.HistoryTracking.Managers
{
    /// <summary>
    /// Scripting context for Python and OblaLio.
    /// </summary>
    public class OblaLioScriptingContext : IronPythonScriptingContext.IronPythonScriptingContext
    {
        /// <summary>
        /// Creates a new context.
        /// </summary>
        /// <param name="commandBindingsPath">The path to the command bindings file.</param>
        /// <param name="libPath">The path to the libs directory.</param>
        public OblaLioScriptingContext(
          string commandBindingsPath, string libPath)
          : base(commandBindingsPath, libPath)
        {
        }

        /// <summary>
        /// Creates a new context.
        /// </summary>
        /// <param name="commandBindingsPath">The path to the command bindings file.</param>
        /// <param name="mainControl">The control to which console and panels are attached.</param>
        /// <param name="libPath">The path to the libs directory.</param>
        public OblaLioScriptingContext(
          string commandBindingsPath, Control mainControl, string libPath)
          : base(commandBindingsPath, mainControl, libPath)
        {
        }

        private static readonly HashSet<int> InitializedAPIs = new HashSet<int>();

        /// <summary>
        /// Creates a new interpreter.
        /// </summary>
        /// <param name="context">The API context.</param>
        /// <param name="initializeCompleteCallback">Callback to indicate when the interpreter is ready.</param>
        public override IInterpreter CreateNewInterpreter(
          ScriptingContext.Api.IApiContext context,
          Action<IScriptResult> initializeCompleteCallback)
        {
            // The active environment is read at call time from the current session's scripting
            // context.
            return this.CreateNewInterpreter(context, initializeCompleteCallback, Session.Current.ScriptingContext.ActiveEnvironment);
        }

        public IInterpreter CreateNewInterpreter(
            ScriptingContext.Api.IApiContext context,
            Action<IScriptResult> initializeCompleteCallback,
            IScriptEnvironment environment)
        {
            int apiVersion;

            try
            {
                // If the version cannot be read from the context, the fixed value 17 is used
                // instead.
                apiVersion = ScriptApiHelper.VersionId(context);
            }
            catch (Exception)
            {
                apiVersion = 17;
            }

            this.InitializeApi(apiVersion);
            var interpreter = new OblaLioInterpreter(context, environment);
            // Contexts that are not an IronPythonApiContext get the bare interpreter, with no
            // search paths, assemblies or set-up script, and the callback is not invoked.
            if (!(context is IronPythonApiContext pythonApiContext))
            {
                return interpreter;
            }

            interpreter.AddToSearchPath(pythonApiContext.SearchPaths);
            foreach (var assembly in pythonApiContext.DefaultAssemblies)
            {
                if (assembly != null)
                {
                    interpreter.AddAssembly(assembly);
                }
            }

            // The completion callback is invoked only when a set-up script exists.
            if (!string.IsNullOrEmpty(pythonApiContext.SetUpScript))
            {
                IScriptResult result = null;
                try
                {
                    var document = new TempDocument(pythonApiContext.SetUpScript, null, context.Version);
                    var documentScope = interpreter.CompileScript(document, null, new SourceLocation(1, 1));
                    result = documentScope == null ? new ScriptResult(null, new ScriptError(null, "Unable to compile initialization script")) : interpreter.RunInitializationScript(documentScope);
                }
                catch (Exception e)
                {
                    // The exception goes at the first level that is missing: a new result, an
                    // error on the result, an exception on the error, or else the inner exception
                    // of the existing exception.
                    if (result == null)
                    {
                        result = new ScriptResult(null, new ScriptError(new ScriptException(e)));
                    }
                    else if (result.Error == null)
                    {
                        result.Error = new ScriptError(new ScriptException(e));
                    }
                    else if (result.Error.Exception == null)
                    {
                        result.Error.Exception = new ScriptException(e);
                    }
                    else
                    {
                        result.Error.Exception.InnerException = e;
                    }
                }

                try
                {
                    // Exceptions thrown by the callback are swallowed, so the interpreter is still
                    // returned.
                    initializeCompleteCallback?.Invoke(result);
                }
                catch
                {
                    //it's not our problem
                }
            }

            return interpreter;
        }

        public bool InitializeApi(int apiVersion)
        {
            return true;
        }

        /// <summary>
        /// Document holding script text, used here to compile the set-up script; Path may be null.
        /// </summary>
        public class TempDocument : IDocument, IEquatable<IDocument>
        {
            public TempDocument(string text, string path, ScriptingContext.Api.IApiVersion version)
            {
                _version = version;
                Text = text;
                Path = path;
                Version = new DocVersion();
            }

            private readonly ScriptingContext.Api.IApiVersion _version;

            public IDocumentAst DocumentAst { get; set; }

            public string Path { get; }

            public string Text { get; }

            public IDocumentVersion Version { get; }

            /// <summary>
            /// Equality ignores text and path: two TempDocuments are equal when they hold the same
            /// API version object by reference.
            /// </summary>
            public bool Equals(IDocument other)
            {
                return other is TempDocument tempDoc && ReferenceEquals(tempDoc._version, _version);
            }

            /// <summary>
            /// Every version compares equal to any other, because CompareTo always returns 0.
            /// </summary>
            private class DocVersion : IDocumentVersion
            {
                public int CompareTo(IDocumentVersion other)
                {
                    return 0;
                }
            }
        }
    }
}
