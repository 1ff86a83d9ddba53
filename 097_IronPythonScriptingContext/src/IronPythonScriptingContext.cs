/*
 * Builds IronPython interpreters for a host application. The constructor records the command
 * bindings path, starts with an empty API context and a file-to-API reflector bound to this
 * instance, and installs a module manager for the Python library path unless fast load is on.
 * Callers register API contexts with AddApiContext and can make one of them the default.
 * CreateNewInterpreter configures a fresh interpreter from an IronPythonApiContext's search paths
 * and assemblies. When that context has a set-up script, the script is compiled and run on a
 * background thread, the outcome goes to a callback, and the interpreter is returned at once.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using InterpreterContracts.Interpreter;
using InterpreterContracts.Results;
using IronPythonScriptingContext.Api;
using IronPythonActiproModuleManager;
using IronPythonInterpreter;
using IronPythonInterpreter.Interpreter;
using IronPythonTypeDerivationEngine.Namespace;
using PythonDerivationContracts.Namespace;
using ScriptFoundation.Document;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using ScriptingContext;
using ScriptingContext.Api;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace IronPythonScriptingContext
{
    public class IronPythonScriptingContext : IScriptingContext
    {
        /// <summary>
        /// Backing list for ApiContexts, which returns it directly, so callers can also add to it
        /// without going through AddApiContext.
        /// </summary>
        private readonly List<IApiContext> _contexts = new List<IApiContext>();

        public IronPythonScriptingContext(string commandBindingsPath, string pythonLibPath)
        {
            CommandBindingsPath = commandBindingsPath;
            DefaultApiContext = new EmptyApiContext();
            ApiReflector = new DefaultFileToApiReflector(this);
            // When fast load is on, no module manager is installed here and pythonLibPath is not
            // used.
            if (!LoadManager.Instance.FastLoad)
            {
                ModuleManager.SetInstance(new ActiProModuleManager(pythonLibPath));
            }
        }

        public IronPythonScriptingContext(string commandBindingsPath, Control mainControl, string pythonLibPath)
        {
            // Also stores the main control in the shared ApplicationServices; the rest matches the
            // two-argument constructor.
            ApplicationServices.Control = mainControl;
            CommandBindingsPath = commandBindingsPath;
            DefaultApiContext = new EmptyApiContext();
            ApiReflector = new DefaultFileToApiReflector(this);
            if (!LoadManager.Instance.FastLoad)
            {
                ModuleManager.SetInstance(new ActiProModuleManager(pythonLibPath));
            }
        }

        public IList<IApiContext> ApiContexts => _contexts;

        public IFileToApiReflector ApiReflector { get; set; }

        public string CommandBindingsPath { get; set; }

        public IApiContext DefaultApiContext { get; set; }

        #region IScriptingContext Members

        /// <summary>
        /// Contexts are appended with no duplicate check, and each call with isDefault replaces
        /// DefaultApiContext, so the last default registered wins.
        /// </summary>
        public void AddApiContext(IApiContext context, bool isDefault)
        {
            ApiContexts.Add(context);
            if (isDefault)
            {
                DefaultApiContext = context;
            }
        }

        public void AddCommentPath(string path)
        {
            // Forwards the path to InterpreterContext; nothing is stored on this object.
            InterpreterContext.AddCommentPath(path);
        }

        #endregion

        /// <summary>
        /// The interpreter is returned before any set-up script finishes. For a context that is not
        /// an IronPythonApiContext, or one with an empty set-up script, the interpreter is not
        /// initialized further and the callback is never invoked.
        /// </summary>
        public virtual IInterpreter CreateNewInterpreter(IApiContext context, Action<IScriptResult> initializeCompleteCallback)
        {
            var interpreter = new IronPythonInterpreter.Interpreter.Interpreter();
            if (!(context is IronPythonApiContext pythonContext)) return interpreter;

            interpreter.AddToSearchPath(pythonContext.SearchPaths);

            // Null entries in DefaultAssemblies are skipped.
            foreach (var assembly in pythonContext.DefaultAssemblies)
            {
                if (assembly != null)
                    interpreter.AddAssembly(assembly);
            }

            if (!string.IsNullOrEmpty(pythonContext.SetUpScript))
            {
                // The callback runs on this new thread, not on the caller's thread, and the
                // returned interpreter can be used before initialization has finished.
                var thread = new Thread(() =>
                    {
                        IScriptResult result = null;
                        
                        try
                        {
                            var initializationDocument = new InitializationDocument(pythonContext.SetUpScript, null, context.Version);
                            var documentScope =
                                interpreter.CompileScript(initializationDocument, null, new SourceLocation(1, 1), null);
                            // A null scope is reported as a compile error with no source span, and
                            // the script is not run.
                            if (documentScope == null)
                            {
                                result = new ScriptResult(documentScope,
                                                          new ScriptError(documentScope == null
                                                                              ? null
                                                                              : documentScope.SourceSpan,
                                                                          "Unable to compile initialization script"),
                                                          null);
                            }
                            else
                            {
                                result = interpreter.RunInitializationScript(documentScope);
                            }
                        }
                        catch (Exception ex)
                        {
                            // The exception is merged into any result that already exists. With no
                            // result, a new result is made. With no error, a new error is made.
                            // With no exception on the error, a new exception is set. Otherwise
                            // the exception becomes the inner exception, so earlier error details
                            // are kept.
                            if (result == null)
                            {
                                result = new ScriptResult(null, new ScriptError(new ScriptException(ex)));
                            }
                            else if (result.Error == null)
                            {
                                result.Error = new ScriptError(new ScriptException(ex));
                            }
                            else if (result.Error.Exception == null)
                            {
                                result.Error.Exception = new ScriptException(ex);
                            }
                            else
                            {
                                result.Error.Exception.InnerException = ex;
                            }
                        }

                        // Reached after both success and failure, because exceptions are caught
                        // above.
                        initializeCompleteCallback?.Invoke(result);
                    });
                thread.Start();
            }
            return interpreter;
        }
    }
}
