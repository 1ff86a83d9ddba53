using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using ScriptingContext.Api;
using InterpreterContracts.Events;
using InterpreterContracts.Results;
using TypeDerivationContracts.Namespace;
using OblaLio;
using OblaLio.Journal.Validation;
using OblaLio.Scripting;
using OblaLio.Scripting.Legacy;
using OblaLio.UserInterface;
using Melmedex.HistoryTracking.Managers;

namespace Melmedex.HistoryTracking.Scripting
{

    /// <summary>
    /// Provides a default implementation of the <see cref="IScriptEnvironment"/> interface.
    /// </summary>
    /// <remarks>
    /// <p/>This class provides the default implementation of the <see cref="IScriptEnvironment"/> interface. This class can be sub-classed to provide
    /// a way to set the API and serves as a base class for the <see cref="IScriptEnvironment"/> interface throughout OblaLio.
    /// </remarks>
    public abstract class ScriptEnvironment : Disposable, IScriptEnvironment
    {
        /// <summary>
        /// Every constructed environment is registered here and never removed, so GetEnvironment
        /// can find any instance by Id.
        /// </summary>
        static readonly Dictionary<Guid, IScriptEnvironment> EnvironmentIdMap = new Dictionary<Guid, IScriptEnvironment>();
        #region Public API Properties
        /// <summary>
        /// Clears the output of the auxiliary window. 
        /// </summary>
        /// <remarks>
        /// <p/>
        /// Clears console output. In OblaLio environments, the auxiliary 
        /// window is cleared.
        /// </remarks>
        public abstract void ClearOutput();

        /// <summary>
        /// Shows an error message to the user.
        /// </summary>
        /// <param name="message">The message to show.</param>
        public abstract void ErrorMessage(string message);

        /// <summary>
        /// Shows an information message to the user.
        /// </summary>
        /// <param name="message">The message to show.</param>
        public abstract void InformationMessage(string message);

        /// <summary>
        /// Called when the user presses escape.
        /// </summary>
        public abstract void OnEscape();

        /// <summary>
        /// Called when a command is recorded.
        /// </summary>
        /// <param name="scripter">The scripter that recorded the command.</param>
        public abstract void OnRecord(IScripter scripter);

        /// <summary>
        /// Shows a warning message to the user.
        /// </summary>
        /// <param name="message">The message to show.</param>
        public abstract void WarningMessage(string message);

        /// <summary>
        /// Gets the assembly that contains the data model API.
        /// </summary>
        /// <remarks>
        /// <p/>
        /// In most cases this is OblaLio.Api.V19.dll.
        /// </remarks>
        public Assembly ApiAssembly =>  ScriptGeneratorManager.Instance.GetApiAssembly(ApiVersion);

        /// <summary>
        /// Gets the API context.
        /// </summary>
        /// <remarks>
        /// <p/>
        /// The API context provides access to the applications data model.
        /// </remarks>
        public IApiContext ApiContext => Interpreter?.ApiContext;

        /// <summary>
        /// Gets the assembly that contains the scripting API.
        /// </summary>
        /// <remarks>
        /// <p/>
        /// In most cases this is OblaLio.Api.V19.Scripting.dll.
        /// </remarks>
        public Assembly ApiScriptingAssembly => ScriptGeneratorManager.Instance.GetScriptApiAssembly(ApiVersion);

        /// <summary>
        /// Determines whether the script environment is being used by machine
        /// learning during a temporary execution change.
        /// </summary>
        public bool TempExecuting { get; set; }

        /// <summary>
        /// Gets the version number of the API.
        /// </summary>
        /// <remarks>
        /// <p/>
        /// In most cases this is 19.
        /// </remarks>
        public int ApiVersion => ScriptApiHelper.VersionId(ApiContext);

        IOblaLioInterpreter interpreter;

        /// <summary>
        /// Gets the interpreter associated with this script environment.
        /// </summary>
        public virtual IOblaLioInterpreter Interpreter
        {
            get
            {
                return interpreter;
            }
            set
            {
                // The handler is moved from the old interpreter to the new one, so a replaced
                // interpreter no longer writes to the output file.
                if (interpreter != null)
                {
                    interpreter.OutputGeneratedEvent -= InterpreterOnOutputGeneratedEvent;
                }
                interpreter = value;
                if (interpreter != null)
                {
                    interpreter.OutputGeneratedEvent += InterpreterOnOutputGeneratedEvent;
                }
            }
        }

        /// <summary>
        /// Output and errors are appended only when a script output path is set on the command
        /// line. Any IO failure is swallowed so that script execution is not interrupted.
        /// </summary>
        void InterpreterOnOutputGeneratedEvent(object sender, OutputGeneratedEventArgs e)
        {
            try
            {
                if (String.IsNullOrEmpty(CommandLine.Instance.ScriptOutput))
                {
                    return;
                }
                if (!File.Exists(CommandLine.Instance.ScriptOutput))
                {
                    // The file is created empty even when the event carries no text.
                    File.Create(CommandLine.Instance.ScriptOutput).Close();
                }
                if (!string.IsNullOrEmpty(e.Output))
                {
                    File.AppendAllText(CommandLine.Instance.ScriptOutput, e.Output);
                }
                if (!string.IsNullOrEmpty(e.Error))
                {
                    File.AppendAllText(CommandLine.Instance.ScriptOutput, e.Error);
                }
            }
            catch
            {
                // ignored
            }
        }

        ScriptDocument document;

        /// <summary>
        /// Gets the script document associated with this script environment.
        /// </summary>
        /// <remarks>
        /// <p/>
        /// The script document contains the users script commands in a Scope object. If the 
        /// document has not been set, a default document will be created.
        /// </remarks>
        public virtual IScriptDocument Document
        {
            get
            {
                // A document is created lazily on first access, so Document never returns null
                // here.
                return document ?? (document = new ScriptDocument());
            }
        }

        /// <summary>
        /// Gets the smart variable version number for the environment
        /// </summary>
        public int SmartVariableVersion
        {
            get
            {
                var objects = Document?.Manager?.GetAllScriptObjects();
                // If there are no non-null script objects, the version comes from the API.
                if ((objects?.FirstOrDefault(o => o != null) == null) || objects.Count == 0)
                {
                    return GetSmartVariableVersionFromAPI();
                }
                // The version is read from the first object's type namespace. For example, a
                // namespace containing "V2" gives 2. If no "V<digits>" match is found, the
                // API-based rule applies.
                var match = Regex.Match(objects.First(o => o != null).GetType().Namespace, @"V\d+");
                if (match.Success && int.TryParse(match.Value.Substring(1), out int smartVariableVersion))
                {
                    return smartVariableVersion;
                }
                return GetSmartVariableVersionFromAPI();
            }
        }

        /// <summary>
        /// Returns 1 for API versions below 19 and 2 otherwise.
        /// </summary>
        int GetSmartVariableVersionFromAPI()
        {
            // Smart variables are available as Delegates starting from API version 19.
            // Smart variables version should be 1 if API version is less than 19.
            if (ApiVersion < 19)
            {
                return 1;
            }
            return 2;
        }

        /// <summary>
        /// Gets the script environment id. This id is always local to the current OblaLio session or script engine.
        /// </summary>
        public Guid Id { get; }

        string filePath;

        /// <summary>
        /// Gets or sets the file path from where the scripts were loaded. This will also set the <see cref="CanUseMetaData"/> property based on the 
        /// file extension (if .py is true -- else false)
        /// </summary>
        public virtual string FilePath
        {
            get
            {
                return filePath;
            }
            set
            {
                filePath = value;
                // Setting the path recomputes CanUseMetaData and overwrites any value set earlier.
                // The extension comparison is case-sensitive, so ".PY" gives false.
                CanUseMetaData = Path.GetExtension(filePath) == ".py";
            }
        }

        /// <summary>
        /// Gets or sets whether the command manager is recording the script changes in the journal for undo/redo.
        /// </summary>
        public virtual bool RecordEnabled { get; set; }

        /// <summary>
        /// Runs a script in this environment.
        /// </summary>
        /// <param name="script"> The string script to execute</param>
        public IScriptResult RunScriptNoCommand(string script)
        {
            return Interpreter.RunCommandNoTrace(script);
        }


        /// <summary>
        /// Gets the script environment with the specified ID.
        /// </summary>
        /// <param name="id">The id to for which to get a IScriptEnvironment object.</param>
        /// <returns>An IScriptEnvironment if it exists for the given id, or null if not.</returns>
        public static IScriptEnvironment GetEnvironment(Guid id)
        {
            return EnvironmentIdMap.TryGetValue(id, out IScriptEnvironment env) ? env : null;
        }

        #endregion
        #region Protected members

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptEnvironment"/> class. This will be called by sub-classes.
        /// </summary>
        protected ScriptEnvironment()
        {
            Id = Guid.NewGuid();
            // Registration happens in the base constructor, before subclass constructors run.
            EnvironmentIdMap[Id] = this;
        }

        #endregion

        /// <summary>
        /// Gets a flag to determine if this script environment supports meta data. 
        /// </summary>
        /// <remarks>
        /// <p/>
        /// Meta data is questions asked at the beginning of a script, in the format: <see cref="MetaDataManager"/>.
        /// Meta data is only valid in Standalone Python scripts.
        /// </remarks>
        public bool CanUseMetaData { get; set; } = !ApplicationHelper.Instance.IsEmbedded ||
                                                   ApplicationHelper.Instance.IsDisco;

        #region Instance Methods

        /// <summary>
        /// Sets the interpreter to a new clean interpreter. This will abort any running scripts and clear out
        /// all variables.
        /// </summary>
        /// <param name="api"> The <see cref="IApiContext"/> to use for the new interpreter</param>
        /// <remarks>
        /// <p/>The API context is the default API context used by ASM Standalone.
        /// </remarks>
        public virtual void CreateNewInterpreter(IApiContext api = null)
        {
            // A null argument falls back to the default API context.
            api = api ?? ScriptAPIContextManager.Instance.Context.DefaultApiContext;
            Interpreter =
                ScriptAPIContextManager.Instance.Context.CreateNewInterpreter(api, null, this) as IOblaLioInterpreter;
        }

        /// <summary>
        /// Sets the document to  new clean document. This assumes that the prior document has been saved or that there
        /// is no need to save it.
        /// </summary>
        public virtual void CreateNewDocument()
        {
            document = new ScriptDocument();
        }


        /// <summary>
        /// Gets the string body of the last script to be recorded to the undo/redo system.
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// <p/>
        /// This value will be updated every time a user 'finishes' typing a command (for instance presses enter
        /// in OblaLio)
        /// </remarks>
        public string GetScript()
        {
            return Document?.Scope?.Text;
        }

        /// <summary>
        /// Sets the writable string body of the last commands recorded to the undo/redo system.
        /// </summary>
        /// <param name="script">The string that is to be the current command.</param>
        public virtual void SetScript(string script)
        {
            // Only a ScriptDocument can take a new scope. Other IScriptDocument implementations
            // ignore the call.
            if (Document is ScriptDocument doc)
            {
                doc.Scope = Interpreter.CompileScript(script);
            }
        }


        /// <summary>
        /// Runs the last script available in the singleton ScriptCommandManager
        /// </summary>
        /// <returns>The result of running the script.</returns>
        public IScriptResult RunScriptNoCommand()
        {
            if (Document?.Scope != null)
            {
                // Script objects are pushed into the interpreter before running, so the script can
                // reference them by name.
                LoadScriptObjects();
                var result = Interpreter?.RunScriptNoCommand(Document.Scope.Text);
                var ex = result?.Error?.Exception?.InnerException;
                // Journal validation failures, and any failure when ScriptThrow is on, are
                // rethrown to the caller instead of being returned in the result.
                if (ex is JournalValidationException ||
                    (ex != null && IncubatorOptions.ScriptThrow))
                {
                    throw ex;
                }
                return result;
            }

            return new ScriptResult(null,
                new ScriptError(null, "Null script"));
        }


        /// <summary>
        /// Runs the last script available in the singleton ScriptCommandManager in debug mode. This will 
        /// be flagged in the script as 'script.debug' in the scripting namespace.
        /// </summary>
        /// <returns>The result of running the script.</returns>
        /// <remarks>
        /// This method is non-blocking and will return immediately after asynchronously starting the
        /// script execution.
        /// </remarks>
        public Task<IScriptResult> DebugScript()
        {
            if (Document?.Scope != null)
            {
                var task = Interpreter?.DebugScript(Document.Scope);
                // The continuation rethrows inside its own task only. The returned task is the
                // original one, so callers awaiting it do not see this exception.
                task?.ContinueWith(r =>
                {
                    var ex = r.Result?.Error?.Exception?.InnerException;
                    if (ex is JournalValidationException ||
                        (ex != null && IncubatorOptions.ScriptThrow))
                    {
                        throw ex;
                    }
                });
                return task;
            }

            // With no script, an already-failed result is returned as a task to keep the async
            // contract.
            return System.Threading.Tasks.Task.Run<IScriptResult>(() => new ScriptResult(null, new ScriptError(null, "Null script")));
        }

        /// <summary>
        /// Parses a string script to an <see cref="IDocumentScope"/> without running it.
        /// </summary>
        /// <param name="script">The script to parse.</param>
        /// <returns>The resulting <see cref="IDocumentScope"/>.</returns>
        public IDocumentScope ParseScript(string script)
        {
            return Interpreter.CompileScript(script);
        }

        /// <summary>
        /// Runs a command in the script environment.
        /// </summary>
        /// <param name="command">The string to execute.</param>
        /// <returns>The results of the command.</returns>
        public IScriptResult RunCommand(string command)
        {
            return Interpreter.RunCommand(command);
        }

        #endregion

        /// <summary>
        /// Runs the last script available in the singleton ScriptCommandManager
        /// </summary>
        /// <returns>The result of running the script.</returns>
        public IScriptResult RunScript()
        {
            if (Document?.Scope != null)
            {
                LoadScriptObjects();

                var result = Interpreter?.RunScript(Document.Scope);
                var ex = result?.Error?.Exception?.InnerException;
                if (ex is JournalValidationException ||
                    (ex != null && IncubatorOptions.ScriptThrow))
                {
                    throw ex;
                }
                return result;
            }

            return new ScriptResult(null,
                new ScriptError(null, "Null script"));

        }


        /// <summary>
        /// For a given iron python script, this will return a version that can be pasted back into
        /// the editor after the script has been copied from some other source. This is done by 
        /// converting all script objects into load methods followed by all smart references to those
        /// objects. This data is all put into a comment that can be processed on paste back into the editor.
        /// The new script will also have a specific header to the start of the file. This ID (something like
        /// '#EndHeader') will be used to parse the shared code back out in a standard way.
        /// </summary>
        /// <param name="data">A string that represents an IronPython script that is to be copied from the application.</param>
        /// <returns>A string that can be copied and pasted into the application.</returns>
        /// <remarks>
        /// <p/> Scripts commands can be recorded to the 
        /// application such that they can be pushed into the Undo/Redo manager and replayed. In order to do this,
        /// the <see cref="IScriptEnvironment.ProcessCopy"/> and <see cref="IScriptEnvironment.ProcessPaste"/> methods
        /// must be employed. The process of recording the commands will cause this to be called when hitting the copy or 
        /// paste buttons in the application.
        /// </remarks>
        public string ProcessCopy(string data)
        {
            // Copy and paste run through TryRunTemporarySwitch with this environment, so Document
            // and the interpreter refer to this environment while the header is built.
            return Session.Current.ScriptingContext.TryRunTemporarySwitch(this, () =>
                {
        		var objs = new List<IScriptObject>(Document.Manager.GetUsedScriptObjects(data));
                    var sb = new StringBuilder();
                    if (objs.Any())
                    {
                        var refObjs = Document.Manager.GetAllReferencedObjects(objs).ToList();
                        sb.AppendLine("###############################################################################################################");
                        sb.AppendLine("# Script Object Data -- be sure to include this header when pasting back into the OblaLio editor");
                        foreach (var o in objs)
                        {
                            // Each object becomes a Python assignment whose string literal is its
                            // XML, with quotes escaped as \". ProcessPaste relies on this escaping
                            // when it splits on quotes.
                            sb.AppendLine(
                                $"{o.Name} = ScriptObjectHelper.LoadScriptObject(\"{o.ToXml().Replace("\"", "\\\"")}\")");
                        }
                        // All referenced objects go into a single LoadReferencedObjects call.
                        // ProcessPaste expects exactly one such call per header.
                        sb.Append("ScriptObjectHelper.LoadReferencedObjects(");
                        bool first = true;
                        foreach (var o in refObjs)
                        {
                            if (!first)
                            {
                                sb.Append(",\n\t");
                            }
                            first = false;
                            sb.AppendFormat("\"{0}\"", o.ToXml().Replace("\"", "\\\""));
                        }
                        sb.AppendLine(")");
                        sb.AppendLine("###############################################################################################################");
                        sb.AppendLine("#EndHeader");
                    }

                    if (Document?.HasLegacyManager ?? false)
                    {
                        var objs_legacy = new List<IScriptObject_Legacy>(Document.Manager_Legacy.GetUsedScriptObjects(data));
                        if (objs_legacy.Any())
                        {
                            sb.AppendLine("###############################################################################################################");
                            sb.AppendLine("# Script Object Data -- be sure to include this header when pasting back into the OblaLio editor");
                            var iSVs_legacy = InternalSmartVariableResolveManager_Legacy.GetAllInternalSmartVariables(objs_legacy, this);
                            foreach (var o in objs_legacy)
                            {
                                sb.AppendLine(
                                    $"{o.Name} = ScriptObjectHelper.LoadScriptObject_Legacy(\"{o.ToXml().Replace("\"", "\\\"")}\")");
                            }
                            sb.Append("ScriptObjectHelper.LoadReferencedObjects_Legacy(");
                            bool first = true;
                            foreach (var o in iSVs_legacy)
                            {
                                if (!first)
                                {
                                    sb.Append(",\n\t");
                                }
                                first = false;
                                sb.AppendFormat("\"{0}\"", o.ToXml().Replace("\"", "\\\""));
                            }
                            sb.AppendLine(")");
                            sb.AppendLine("###############################################################################################################");
                            sb.AppendLine("#EndHeader_Legacy");
                        }
                        // When only legacy objects were found, the script follows the legacy
                        // header directly. The later check would otherwise drop the header built
                        // here.
                        if (objs.Count == 0)
                        {
                            sb.Append(data);
                            return sb.ToString();
                        }
                    }

                    // With no current-format objects and no legacy header, the data is returned
                    // unchanged.
                    if (objs.Count == 0)
                    {
                        return data;
                    }

                    sb.Append(data);
                    return sb.ToString();
                });
        }

        /// <summary>
        /// Processes the script to indent appropriately (sensitive to code block levels)
        /// </summary>
        /// <param name="data">The script to process</param>
        /// <returns>The same script with proper code block level indentation</returns>
        /// <remarks>Indentation levels are based on replacing tabs by four spaces.
        /// Empty lines are ignored.
        /// Launchpad: SPDM-504</remarks>
        public string ProcessIndent(string data)
        {
            var sb = new StringBuilder();
            try
            {
                // Null, empty and whitespace-only input is returned as is.
                if (String.IsNullOrEmpty(data) || String.IsNullOrEmpty(data.Trim()))
                {
                    return data;
                }
                // Only leading whitespace is rewritten, with each tab becoming four spaces. Both
                // "\n" and "\r\n" split lines, so the output uses Environment.NewLine between
                // lines and adds no trailing newline.
                var lines = data.Split(new[] { "\n", "\r\n" }, StringSplitOptions.None).Select(l => Regex.Replace(l, @"^\s+", ReplaceWithTab)).ToList();
                for (int i = 0; i < lines.Count; i++)
                {
                    var line = lines[i];
                    if (i < lines.Count - 1)
                    {
                        sb.AppendLine(line);
                    }
                    else
                    {
                        sb.Append(line);
                    }
                }
                return sb.ToString();
            }
            catch (Exception)
            {
                // If an error occurs partway through, only the lines already appended are
                // returned.
                return sb.ToString(); //Return the script even if we don't manage to indent it properly
            }
        }

        /// <summary>
        /// For a given string, this will create a python script that will run the code if pasted into the editor.
        /// Any header information containing script objects will be properly parsed and used for the running of the code.
        /// </summary>
        /// <param name="data">A string to process that is the result of a copy command.</param>
        /// <returns>A string that can be used to run to code in the string.</returns>
        /// <remarks>
        /// <p/> Scripts commands can be recorded to the
        /// application such that they can be pushed into the Undo/Redo manager and replayed. In order to do this,
        /// the <see cref="ProcessCopy"/> and <see cref="ProcessPaste"/> methods
        /// must be employed. The process of recording the commands will cause this to be called when hitting the copy or
        /// paste buttons in the application.
        /// </remarks>
        public string ProcessPaste(string data)
        {
            return Session.Current.ScriptingContext.TryRunTemporarySwitch(this, () =>
            {
                // Indentation is normalized first so that the marker and body offsets are computed
                // on the same text that is returned.
                data = ProcessIndent(data);
                // The "\r\n" form is tried first, so scripts copied on Windows and scripts with
                // bare newlines both find the end of the header.
                var endHeader = "#EndHeader\r\n";

                // The marker must sit after at least one character; a marker at index 0 is treated
                // as absent, and the code falls back to the "\n" form and then to the legacy path.
                var headerIx = data.IndexOf(endHeader, StringComparison.Ordinal);
                if (headerIx <= 0)
                {
                    endHeader = "#EndHeader\n";
                    headerIx = data.IndexOf(endHeader, StringComparison.Ordinal);
                    if (headerIx <= 0)
                    {
                        return ProcessPaste_Legacy(data);
                    }
                }

                var header = data.Substring(0, headerIx + endHeader.Length);
                // A header with nothing after it is returned unchanged, with its objects left
                // unloaded.
                if (data.Length <= header.Length)
                {
                    return data;
                }

                var script = data.Substring(header.Length);
                // The script body may also carry a legacy header, which ProcessCopy writes after
                // the current one, so it is passed through the legacy parser too.
                script = ProcessPaste_Legacy(script);

                // The header must contain exactly one LoadReferencedObjects call. With none or
                // several, the split does not give two parts.
                var parts = Regex.Split(header, "ScriptObjectHelper.LoadReferencedObjects");
                if (parts.Length != 2)
                {
                    //Sometime internal smart variables are serialized, but not any other smart variables. When we encouter this
                    //situation, we simply eat off the "Load_ScriptObject..."
                    if (header.Contains("LoadInternalScriptObjects"))
                    {
                        return Process_Legacy(script, header);
                    }
                    ErrorMessage("Smart Variables did not load correctly");
                    return script;
                }

                // Escaped quotes are swapped for a placeholder so that splitting on '"' cuts only
                // at the quotes around each serialized string. The placeholder is then turned back
                // into a plain quote. For example, LoadScriptObject("<a b=\"1\"/>") yields the
                // snippet <a b="1"/>.
                var objectHeader = parts[0].Replace("\\\"", "~~@~~");
                var referenceHeader = parts[1].Replace("\\\"", "~~@~~");

                // Only pieces that contain '<' are kept. This drops the Python text between the
                // quoted strings and leaves just the XML of each object.
                var objectSnippets = objectHeader.Split('"').Where(o => o.Contains("<")).Select(s => s.Replace("~~@~~", "\"")).ToList();
                var referenceSnippets = referenceHeader.Split('"').Where(o => o.Contains("<")).Select(s => s.Replace("~~@~~", "\"")).ToList();

                // Referenced objects are loaded before the script objects, so the objects that
                // point at them can resolve them.
                Document.LoadInternalObjectsXML(referenceSnippets);
                // LoadScriptObjectXML may rewrite the script through the ref argument. A null
                // result means nothing from the header was used, and the paste becomes an empty
                // string.
                var result = Document.LoadScriptObjectXML(objectSnippets, ref script);
                if (result != null)
                {
                    return script;
                }

                return string.Empty;//didn't end up using anything from above
            });
        }

        /// <summary>
        /// For a given legacy smart variable script, this will create a python script that will run the code
        /// if pasted into the editor. Any header information containing script objects will be properly parsed and
        /// used for the running of the code.
        /// </summary>
        /// <param name="data">A string to process that is the result of a copy command.</param>
        /// <remarks>
        /// This search for a specific header format in legacy scripts and will parse the objects and hook everything
        /// up to allow for it to run if pasted back into the editor.
        /// </remarks>
        /// <returns>A string that can be used to run to code in the string.</returns>
        public string ProcessPaste_Legacy(string data)
        {
            var endHeader = "#EndHeader_Legacy\r\n";

            var headerIx = data.IndexOf(endHeader, StringComparison.Ordinal);
            if (headerIx <= 0)
            {
                endHeader = "#EndHeader_Legacy\n";
                headerIx = data.IndexOf(endHeader, StringComparison.Ordinal);
                if (headerIx <= 0)
                {
                    return data;
                }
            }

            var header = data.Substring(0, headerIx + endHeader.Length);
            if (data.Length <= header.Length)
            {
                return data;
            }

            var script = data.Substring(header.Length);
            // The legacy header must hold exactly one LoadReferencedObjects_Legacy call.
            if(Regex.Split(header, "ScriptObjectHelper.LoadReferencedObjects_Legacy").Length != 2)
            {
                    ErrorMessage("Smart Variables did not load correctly");
                    return script;
            }
            return Process_Legacy(script, header);
        }

        /// <summary>
        /// Proceses a legacy script to allow it to work properly in smart variables.
        /// </summary>
        /// <param name="script">The script to process.</param>
        /// <param name="header">The header containing smart variable information.</param>
        /// <returns>The script to return.</returns>
        /// <remarks>
        /// Before retuning this legacy script, it will properly create the smart variables and return a script that
        /// when run will reload the script objects into the document. Most users do not need to worry about this as it
        /// is all handled internally.
        /// </remarks>
        public string Process_Legacy(string script, string header)
        {
            var parts = Regex.Split(header, "ScriptObjectHelper.LoadReferencedObjects_Legacy");
            if (parts.Length != 2)
            {
                // Headers that carry only internal objects are split on LoadInternalScriptObjects
                // instead.
                parts = Regex.Split(header, "ScriptObjectHelper.LoadInternalScriptObjects");
                if (parts.Length != 2)
                {
                    ErrorMessage("Smart Variables did not load correctly");
                    return script;
                }
            }

            var objectHeader = parts[0].Replace("\\\"", "~~@~~");
            var referenceHeader = parts[1].Replace("\\\"", "~~@~~");

            var objectSnippets = objectHeader.Split('"').Where(o => o.Contains("<")).Select(s => s.Replace("~~@~~", "\"")).ToList();
            var referenceSnippets = referenceHeader.Split('"').Where(o => o.Contains("<")).Select(s => s.Replace("~~@~~", "\"")).ToList();
            Document.LoadInternalObjectsXML_Legacy(referenceSnippets);
            // A null result means none of the header was used, so the paste yields an empty
            // string.
            var result = Document.LoadScriptObjectXML_Legacy(objectSnippets, ref script);
            if (result == null)
            {
                return string.Empty;
            }
            return script;

        }

        /// <summary>
        /// Sets the API to the version desired.
        /// </summary>
        /// <param name="version"> The int version number of the API desired.</param>
        /// <remarks>
        /// If this is a script environment that has a <see cref="Document"/>, it will create a new document as the
        /// type structure of the engine has changed.
        /// </remarks>
        public virtual void SetApi(int version)
        {
            // If the requested version is already active, nothing happens, and the interpreter and
            // its variables are kept.
            if ((ApiContext?.Version as OblaLio.Scripting.ApiVersion)?.Id == version)
            {
                return;
            }
            SetApi(ScriptAPIContextManager.GetContext(version));
        }

        /// <summary>
        /// Sets the API to the context given.
        /// </summary>
        /// <param name="context"> The <see cref="IApiContext"/> to set the <see cref="Interpreter"/> to.</param>
        /// <remarks>
        /// If this is a script environment that has a <see cref="Document"/>, it will create a new document as the
        /// type structure of the engine has changed.
        /// </remarks>
        public virtual void SetApi(IApiContext context)
        {
            if (Equals(ApiContext, context))
            {
                return;
            }
            // A different context replaces the interpreter, which drops all its variables and
            // aborts running scripts.
            CreateNewInterpreter(context);
        }

        #region Debug static helpers

        static string ReplaceWithTab(Match m)
        {
            // Regex.Replace passes only successful matches, so this branch only guards direct
            // calls.
            if (!m.Success)
            {
                return String.Empty;
            }

            return m.Value.Replace("\t", "    ");
        }

        /// <summary>
        /// Loads all script objects into the running code. This is needed for running scripts or performing auto complete.
        /// </summary>
        public virtual void LoadScriptObjects()
        {
            var objs = Document?.Manager?.GetAllScriptObjects();
            var varsToSet = new Dictionary<string, object>();
            if (objs != null && Document?.Scope != null)
            {
                foreach (var obj in objs)
                {
                    if (obj != null)
                    {
                        // A later object with the same name overwrites an earlier one. Legacy
                        // objects added after this loop take precedence over current objects with
                        // the same name.
                        varsToSet[obj.Name] = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.WrapObject(obj, Document.Scope.DocumentNamespace, this, ApiVersion);
                    }
                }
            }

            if (Document != null && Document.HasLegacyManager)
            {
                foreach (var obj in Document.Manager_Legacy.ScriptObjects.Values)
                {
                    varsToSet[obj.Name] = obj;
                }
            }
            // The interpreter is left untouched when there is nothing to set.
            if (varsToSet.Count == 0)
            {
                return;
            }
            Interpreter.SetVariables(varsToSet);

        }

        /// <summary>
        /// Adds a script object to this environment creating a running variable.
        /// </summary>
        /// <param name="obj">The <see cref="IScriptObject"/> to add.</param>
        public void AddScriptObject(IScriptObject obj)
        {
            var newuno = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.WrapObject(obj, Document.Scope.DocumentNamespace, this, ApiVersion);
            Interpreter.TrySetVariable(obj.Name, newuno);

        }



        #endregion
    }

}
