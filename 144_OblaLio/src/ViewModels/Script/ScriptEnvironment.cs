/*
 * Base class for script environments. Each instance gets a new Guid and is put in a static map
 * that GetEnvironment reads, and it pairs an interpreter with a script document that is created on
 * first read. SetScript compiles text into the document's scope, and RunScript loads the
 * document's script objects into the interpreter as variables before running that scope. Copy and
 * paste carry script objects between editors as a text header of quoted, escaped XML placed before
 * the script. ProcessCopy writes that header, and ProcessPaste with the legacy helpers strips it,
 * loads its objects into the document and returns the remaining script.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using ScriptingContext.Api;
using ScriptFoundation;
using InterpreterContracts.Results;
using TypeDerivationContracts.Namespace;
using OblaLio.UserInterface;
using OblaLio.Scripting;
using OblaLio.Scripting.Legacy;
using OblaLio.Commands.ScriptObject.Legacy;
using OblaLio.Commands.ScriptObject;

namespace OblaLio.ViewModels.Script
{
    /// <summary>
    /// Base class of a running script environment
    /// </summary>
    /// <remarks>
    /// This class provides the implementation of accessing a running script's interpreter and document
    /// </remarks>
    public abstract class ScriptEnvironment : Disposable, IScriptEnvironment
    {
        /// <summary>
        /// Holds every environment built through this base constructor, keyed by its Id. Entries
        /// are added in the constructor, and nothing in this class removes them.
        /// </summary>
        private static readonly Dictionary<Guid, IScriptEnvironment> EnvironmentIdMap = new Dictionary<Guid, IScriptEnvironment>();

        protected ScriptEnvironment()
        {
            Id = Guid.NewGuid();
            EnvironmentIdMap[Id] = this;
        }


        private string _filePath;
        public abstract void ClearOutput();
        /// <summary>
        /// Looked up from ApiVersion on every read, so it follows the interpreter's current API
        /// context.
        /// </summary>
        public Assembly ApiAssembly => ScriptGeneratorManager.Instance.GetApiAssembly(ApiVersion);
        public IApiContext ApiContext { get { return Interpreter?.ApiContext; } }

        /// <summary>
        /// Gets the script API Assembly for the current API context of the environment
        /// </summary>
        public Assembly ApiScriptingAssembly => ScriptGeneratorManager.Instance.GetScriptApiAssembly(ApiVersion);

        public bool TempExecuting { get; set; } = false;

        /// <summary>
        /// Derived from ApiContext on every read, so it changes when SetApi builds a new
        /// interpreter.
        /// </summary>
        public int ApiVersion => ScriptApiHelper.VersionId(ApiContext);

        /// <summary>
        /// Gets or sets the interpreter of the associated script
        /// </summary>
        public virtual IOblaLioInterpreter Interpreter { get; set; }

        /// <summary>
        /// Gets the document of the associated script
        /// </summary>
        public virtual IScriptDocument Document => _document ?? (_document = new ScriptDocument());

        /// <summary>
        /// Takes the version from the namespace of the first non-null script object. If there is no
        /// such object, no match, or a number that does not parse, it falls back to the API
        /// version.
        /// </summary>
        public int SmartVariableVersion
        {
            get
            {
                ICollection<IScriptObject> scriptObjects = Document?.Manager?.GetAllScriptObjects();
                IScriptObject obj = scriptObjects?.FirstOrDefault(o => o != null);
                if (obj == null || scriptObjects.Count == 0)
                    return GetSmartVariableVersionFromAPI();

                // Only the first V followed by digits counts: a namespace like "A.V3.B" matches
                // "V3", and Substring(1) leaves 3.
                Match match = Regex.Match(obj.GetType().Namespace, @"V\d+");
                return match.Success && int.TryParse(match.Value.Substring(1), out int version)
                    ? version
                    : GetSmartVariableVersionFromAPI();
            }
        }

        private int GetSmartVariableVersionFromAPI()
        {
            int apiV = ApiVersion;
            // API version 19 gives smart variable version 2, and every other version gives 1.
            return apiV == 19 ? 2 : 1;
        }

        private IScriptDocument _document;

        /// <summary>
        /// gets the id associated with to this running script
        /// </summary>
        public Guid Id { get; }

        /// <summary>
        /// Gets or sets the file path associated with this running script
        /// </summary>
        public virtual string FilePath
        {
            get => _filePath;
            set
            {
                // Setting the path also overwrites CanUseMetaData. It is true only for the exact
                // extension ".py", and because the comparison is case-sensitive, ".PY" gives
                // false.
                _filePath = value;
                CanUseMetaData = Path.GetExtension(_filePath) == ".py";
            }
        }

        /// <summary>
        /// gets a value that indicates whether the recording is enabled
        /// </summary>
        public virtual bool RecordEnabled { get; set; }

        /// <summary>
        /// Gets the running script environment by its ID
        /// </summary>
        /// <param name="id">the id associated with the running script</param>
        /// <returns></returns>
        public static IScriptEnvironment GetEnvironment(Guid id)
        {
            // Returns null for an unknown id instead of throwing.
            return EnvironmentIdMap.TryGetValue(id, out IScriptEnvironment environment)
                ? environment
                : null;
        }
        /// <summary>
        /// Gets a boolean indicating whether or not this script environment can use metadata when rendering
        /// </summary>
        public bool CanUseMetaData { get; set; } = !ApplicationHelper.Instance.IsEmbedded;
        
        public abstract void ErrorMessage(string message);
        public abstract void InformationMessage(string message);
        public abstract void OnEscape();
        public abstract void OnRecord(IScripter scripter);
        public abstract void WarningMessage(string message);

        public virtual void CreateNewInterpreter(IApiContext api = null)
        {
            // When no context is given, the default API context is used, and the interpreter is
            // created with this environment attached.
            api = api ?? ScriptAPIContextManager.Instance.Context.DefaultApiContext;
            // The 'as' cast leaves Interpreter null when the created interpreter is not an
            // IOblaLioInterpreter.
            Interpreter = ScriptAPIContextManager.Instance.Context.CreateNewInterpreter(api, environment: this) as IOblaLioInterpreter;
        }

        public virtual void CreateNewDocument()
        {
            // Replaces the document outright, so the old document's scope and script objects are
            // no longer reached through this environment.
            _document = new ScriptDocument();
        }


        public string GetScript()
        {
            // Null while the document has no compiled scope.
            return Document?.Scope?.Text;
        }

        public virtual void SetScript(string script)
        {
            // Only a ScriptDocument takes the compiled scope; when Document returns another type,
            // nothing is stored.
            if (Document is ScriptDocument doc)
            {
                doc.Scope = Interpreter.CompileScript(script);
            }
        }


        public System.Threading.Tasks.Task<IScriptResult> DebugScript()
        {
            // Unlike RunScript, this does not load script objects first. With no scope it returns
            // a task carrying a "Null script" error, and with a scope but no interpreter it
            // returns null instead of a task.
            return Document?.Scope != null
                ? Interpreter?.DebugScript(Document.Scope)
                : System.Threading.Tasks.Task.Run(() => (IScriptResult)new ScriptResult(null, new ScriptError(null, "Null script"), null));
        }

        public IDocumentScope ParseScript(string script)
        {
            return Interpreter.CompileScript(script);
        }

        public IScriptResult RunCommand(string command)
        {
            return Interpreter.RunCommand(command);
        }

        public IScriptResult RunScript() 
        {
            // The document's script objects are set as interpreter variables before each run, so
            // the script sees them by name.
            if (Document?.Scope != null)
                LoadScriptObjects();
            // With no scope, nothing runs and the result carries a "Null script" error.
            return Document?.Scope != null
                ? Interpreter?.RunScript(Document.Scope)
                : new ScriptResult(null, new ScriptError(null, "Null script"), null);
        }

        /// <summary>
        /// Prepends the data of the script objects used by the copied script as a header
        /// </summary>
        public string ProcessCopy(string data)
        {
            // The work runs through TryRunTemporarySwitch with this environment. The header gets
            // one line per used script object that assigns its name from LoadScriptObject with its
            // XML, then a single LoadReferencedObjects call listing the XML of every referenced
            // object, and finally the #EndHeader line.
            return Session.Current.ScriptingContext.TryRunTemporarySwitch(this, () => 
            {
                var foundSOs = new List<IScriptObject>(Document.Manager.GetUsedScriptObjects(data));


                StringBuilder objectsToPaste = new StringBuilder();
                if (foundSOs.Any())
                {
                    IList<IPersistedScriptObject> refObjs = Document.Manager.GetAllReferencedObjects(foundSOs).ToList();
                    objectsToPaste.AppendLine("###############################################################################################################");
                    objectsToPaste.AppendLine("# Script Object Data -- be sure to include this header when pasting back into the OblaLio editor");
                    foreach (IScriptObject so in foundSOs)
                    {
                        // Double quotes in the XML become backslash-quote so the XML fits in one
                        // quoted string: a="1" is written as a=\"1\". ProcessPaste reverses this.
                        objectsToPaste.AppendLine($"{so.Name} = ScriptObjectHelper.LoadScriptObject(\"{so.ToXml().Replace("\"", "\\\"")}\")");
                    }
                    objectsToPaste.Append("ScriptObjectHelper.LoadReferencedObjects(");
                    bool first = true;
                    foreach (IPersistedScriptObject refObj in refObjs)
                    {
                        // Puts a comma, newline and tab between entries but nothing before the
                        // first one; an empty list gives LoadReferencedObjects().
                        if (!first) objectsToPaste.Append(",\n\t");
                        first = false;
                        objectsToPaste.AppendFormat("\"{0}\"", refObj.ToXml().Replace("\"", "\\\""));
                    }

                    objectsToPaste.AppendLine(")");
                    objectsToPaste.AppendLine("###############################################################################################################");
                    objectsToPaste.AppendLine("#EndHeader");
                }

                // The legacy block comes after the new-object block, so #EndHeader comes before
                // #EndHeader_Legacy. ProcessPaste strips them in that same order.
                if (Document?.HasLegacyManager == true)
                {
                    var legacyFoundSObjs = new List<IScriptObject_Legacy>(Document.Manager_Legacy.GetUsedScriptObjects(data));
                    if (legacyFoundSObjs.Any())
                    {
                        objectsToPaste.AppendLine("###############################################################################################################");
                        objectsToPaste.AppendLine("# Script Object Data -- be sure to include this header when pasting back into the OblaLio editor");
                        // The legacy referenced entries come from the internal smart variables of
                        // the used legacy objects, not from the document's manager.
                        var legacyInternalObjs = InternalSmartVariableResolveManager_Legacy.GetAllInternalSmartVariables(legacyFoundSObjs, this);
                        foreach (IScriptObject_Legacy so in legacyFoundSObjs)
                        {
                            objectsToPaste.AppendLine($"{so.Name} = ScriptObjectHelper.LoadScriptObject_Legacy(\"{so.ToXml().Replace("\"", "\\\"")}\")");
                        }
                        objectsToPaste.Append("ScriptObjectHelper.LoadReferencedObjects_Legacy(");
                        bool first = true;
                        foreach (IInternalSmartVariable_Legacy intSV in legacyInternalObjs)
                        {
                            if (!first) objectsToPaste.Append(",\n\t");
                            first = false;
                            objectsToPaste.AppendFormat("\"{0}\"", intSV.ToXml().Replace("\"", "\\\""));
                        }

                        objectsToPaste.AppendLine(")");
                        objectsToPaste.AppendLine("###############################################################################################################");
                        objectsToPaste.AppendLine("#EndHeader_Legacy");
                    }

                    // if the script has no new Objects we can go ahead and return
                    if (!foundSOs.Any())
                    {
                        // With no new objects found, the legacy header, which may be empty, is put
                        // in front of the data here.
                        objectsToPaste.Append(data);
                        return objectsToPaste.ToString();
                    }
                }

                // Reaching here with no objects found means the document has no legacy manager, so
                // the data is returned unchanged.
                if (!foundSOs.Any())
                    return data;

                objectsToPaste.Append(data);
                return objectsToPaste.ToString();
            });
        }

        /// <summary>
        /// Replaces the tab with indent ( 4 spaces) at the start of the data
        /// </summary>
        /// <param name="data">data to be pasted</param>
        /// <returns>tab replaced data</returns>
        public string ProcessIndent(string data)
        {
            // Converts tabs to four spaces only within each line's leading whitespace. Lines are
            // rejoined with Environment.NewLine, and no newline follows the last line. For
            // example, "\tx\n\t\ty" becomes "    x", a newline, then "        y".
            StringBuilder sb = new StringBuilder();

            try
            {
                // Null, empty or whitespace-only input is returned as it is.
                if (string.IsNullOrEmpty(data) || string.IsNullOrEmpty(data.Trim()))
                {
                    return data;
                }

                // A line break is either "\n" or "\r\n", so both kinds of input end up with the
                // same rejoined line endings.
                List<string> lines = data.Split(new[] { "\n", "\r\n" }, StringSplitOptions.None).
                    Select(l => Regex.Replace(l, @"^\s+", ReplaceWithTab)).ToList();
                for (int i = 0; i < lines.Count; i++)
                {
                    string line = lines[i];
                    if (i < lines.Count - 1)
                        sb.AppendLine(line);
                    else
                        sb.Append(line);
                }
                return sb.ToString();
            }
            catch (Exception)
            {
                // On any exception, returns only the lines appended so far, which can be empty
                // instead of the input.
                return sb.ToString();
            }
        }

        /// <summary>
        /// Loads the script objects from the header of the pasted script and returns the script without the header
        /// </summary>
        /// <param name="data">The pasted script data</param>
        public string ProcessPaste(string data)
        {
            // The header runs from the start of the text through the #EndHeader line, which is
            // searched for first with "\r\n" and then with "\n". A marker that is missing or found
            // at index 0 sends the whole text to ProcessPaste_Legacy.
            return Session.Current.ScriptingContext.TryRunTemporarySwitch(this, () =>
            {
                // Indentation is normalised first, which also rewrites every line ending before
                // the marker search.
                data = ProcessIndent(data);

                string endHeader = "#EndHeader\r\n";
                int endHeaderIndex = data.IndexOf(endHeader, StringComparison.Ordinal);

                if (endHeaderIndex <= 0)
                {
                    endHeader = "#EndHeader\n";
                    endHeaderIndex = data.IndexOf(endHeader, StringComparison.Ordinal);
                    if (endHeaderIndex <= 0)
                        return ProcessPaste_Legacy(data);
                }

                string header = data.Substring(0, endHeaderIndex + endHeader.Length);
                // If nothing follows the header, the data is returned with its header still in
                // place and nothing is loaded.
                if (data.Length <= header.Length)
                    return data;

                string script = data.Substring(header.Length);
                // The rest may still start with a legacy header, and that header is stripped and
                // loaded before the new objects are loaded.
                script = ProcessPaste_Legacy(script);

                // The header must split into exactly two pieces around the call name: named
                // objects' XML before it and referenced objects' XML after it. Any other count
                // goes to the fallback.
                string[] splits = Regex.Split(header, "ScriptObjectHelper.LoadReferencedObjects");
                if (splits.Length != 2)
                {
                    if (header.Contains("LoadInternalScriptObjects"))
                    {
                        // A header that uses LoadInternalScriptObjects is parsed by Process_Legacy
                        // with the script already stripped.
                        return Process_Legacy(script, header);
                    }
                    else
                    {
                        ErrorMessage("Smart Variables did not load correctly");
                        return script;
                    }
                }

                // Escaped quotes become a placeholder so that splitting on '"' breaks only at
                // string delimiters. Pieces containing '<' are taken as XML and get their quotes
                // back: LoadScriptObject("<a b=\"1\"/>") yields <a b="1"/>.
                string rightSplits = splits[0].Replace("\\\"", "~~@~~");
                string leftSplits = splits[1].Replace("\\\"", "~~@~~");

                List<string> rObjects = rightSplits.Split('"').Where(o => o.Contains("<")).Select(s => s.Replace("~~@~~", "\"")).ToList();
                List<string> lObjects = leftSplits.Split('"').Where(o => o.Contains("<")).Select(s => s.Replace("~~@~~", "\"")).ToList();


                // Referenced objects load before the named objects. script is passed by ref and
                // may be rewritten, and a null load result makes the paste return an empty string.
                Document.LoadInternalObjectsXML(lObjects);
                return Document.LoadScriptObjectXML(rObjects, ref script) != null ? script : string.Empty;

            });


        }

        /// <summary>
        /// processes the paste from legacy script
        /// </summary>
        /// <param name="data">data from the clipboard</param>
        /// <returns></returns>
        public string ProcessPaste_Legacy(string data)
        {
            // Uses the same marker search as ProcessPaste, but for #EndHeader_Legacy. Without a
            // marker after index 0, the text passes through unchanged.
            string endHeader = "#EndHeader_Legacy\r\n";
            int endHeaderIndex = data.IndexOf(endHeader, StringComparison.Ordinal);

            if (endHeaderIndex <= 0)
            {
                endHeader = "#EndHeader_Legacy\n";
                endHeaderIndex = data.IndexOf(endHeader, StringComparison.Ordinal);
                if (endHeaderIndex <= 0)
                    return data;
            }

            string header = data.Substring(0, endHeaderIndex + endHeader.Length);
            if (data.Length <= header.Length)
                return data;

            string script = data.Substring(header.Length);

            // This split only checks that the header holds exactly one
            // LoadReferencedObjects_Legacy call; Process_Legacy splits it again to pull out the
            // XML.
            string[] splits = Regex.Split(header, "ScriptObjectHelper.LoadReferencedObjects_Legacy");
            if (splits.Length != 2)
            {
                ErrorMessage("Smart Variables did not load correctly");
                return script;
            }

            return Process_Legacy(script, header);

        }

        /// <summary>
        /// Helper method to separate the code from pasting
        /// </summary>
        /// <param name="script">script to be pasted</param>
        /// <param name="header">header for the pasted script</param>
        /// <returns></returns>
        public string Process_Legacy(string script, string header)
        {
            // Either LoadReferencedObjects_Legacy or LoadInternalScriptObjects can divide the
            // named objects' XML, which comes before it, from the internal objects' XML, which
            // comes after it.
            string[] splits = Regex.Split(header, "ScriptObjectHelper.LoadReferencedObjects_Legacy");
            if (splits.Length != 2)
            {
                splits = Regex.Split(header, "ScriptObjectHelper.LoadInternalScriptObjects");
                if (splits.Length != 2)
                {
                    ErrorMessage("Smart Variables did not load correctly");
                    return script;
                }
            }

            string rightSplits = splits[0].Replace("\\\"", "~~@~~");
            string leftSplits = splits[1].Replace("\\\"", "~~@~~");

            var rObjects = rightSplits.Split('"').Where(o => o.Contains("<")).Select(s => s.Replace("~~@~~", "\"")).ToList();
            var lObjects = leftSplits.Split('"').Where(o => o.Contains("<")).Select(s => s.Replace("~~@~~", "\"")).ToList();

            // Internal objects load before the named ones, and a null result from the named load
            // returns an empty string instead of the script.
            Document.LoadInternalObjectsXML_Legacy(lObjects);

            var result = Document.LoadScriptObjectXML_Legacy(rObjects, ref script);

            return result == null ? string.Empty : script;
        }

        public virtual void SetApi(int version)
        {
            // A null context, or a version that is not an ApiVersion, never matches, so the
            // context for the requested version is fetched and applied.
            if ((ApiContext?.Version as ApiVersion)?.Id == version)
                return;
            SetApi(ScriptAPIContextManager.GetContext(version));
        }

        public virtual void SetApi(IApiContext context)
        {
            // A context equal to the current one keeps the interpreter. Otherwise a new
            // interpreter replaces it, and the base CreateNewInterpreter leaves the document as it
            // is.
            if (Equals(ApiContext, context))
                return;
            CreateNewInterpreter(context);
        }
        
        private static string ReplaceWithTab(Match m)
        {
            // Expands each tab in the matched leading run to four spaces and keeps other
            // whitespace as it is.
            return !m.Success ? string.Empty : m.Value.Replace("\t", "    ");
        }

        public virtual void LoadScriptObjects()
        {
            // Builds one map from name to object. New objects are wrapped for the document's
            // namespace and API version, but only when the document has a scope. Legacy objects go
            // in unwrapped and replace a new object of the same name, and an empty map sends
            // nothing to the interpreter.
            ICollection<IScriptObject> scriptObjects = Document?.Manager?.GetAllScriptObjects();
            var dict = new Dictionary<string, object>();
            if (scriptObjects != null && Document?.Scope != null)
            {
                foreach (IScriptObject obj in scriptObjects)
                {
                    if (obj!= null)
                        dict[obj.Name] = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.WrapObject(obj, Document.Scope.DocumentNamespace, ApiVersion);
                }
            }

            if (Document != null && Document.HasLegacyManager)
            {
                foreach (IScriptObject_Legacy oldObj in Document.Manager_Legacy.ScriptObjects.Values)
                {
                    dict[oldObj.Name] = oldObj;
                }
            }

            if (dict.Count == 0) 
                return;
            Interpreter.SetVariables(dict);
        }

        public void AddScriptObject(IScriptObject obj)
        {
            // Wraps the object the same way LoadScriptObjects does, so the document must already
            // have a scope.
            var wrappedObj = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.WrapObject(obj, Document.Scope.DocumentNamespace, ApiVersion);
            Interpreter.TrySetVariable(obj.Name, wrappedObj);
        }
    }
}
