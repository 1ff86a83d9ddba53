/*
 * Provides an IScriptEnvironment with no interpreter and no script text, whose only working part
 * is a document holding a new ScriptObjectManager. The constructor resolves an API context for the
 * given version through ScriptAPIContextManager. It leaves both assemblies and Interpreter null
 * and Id as Guid.Empty. Message, record and setup methods do nothing, and text-processing methods
 * hand back their input. GetScript returns an empty string, and the parse, run and XML-load
 * methods return null. Callers can reach Document.Manager through it but must not expect scripts
 * to execute.
 */
using Melmedex.HistoryTracking.Managers;
using InterpreterContracts.Interpreter;
using InterpreterContracts.Results;
using ScriptingContext.Api;
using OblaLio;
using OblaLio.Scripting.Legacy;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using TypeDerivationContracts.Namespace;

namespace Melmedex.HistoryTracking.Scripting
{
    public sealed class ScriptObjectOnlyScriptEnvironment : IScriptEnvironment
    {
        /// <summary>
        /// apiVersion is passed straight to ScriptAPIContextManager.GetContext, and the result is
        /// stored without a check.
        /// </summary>
        public ScriptObjectOnlyScriptEnvironment(int apiVersion)
        {
            ApiVersion = apiVersion;
            ApiContext = ScriptAPIContextManager.GetContext(apiVersion);
            ApiAssembly = null;
            ApiScriptingAssembly = null;
            Interpreter = null;

            Document = new ScriptObjectDocumentOnly();
            Id = Guid.Empty;
        }

        /// <summary>
        /// Document stub: Scope and Manager_Legacy are null and HasLegacyManager is false. Id is
        /// never assigned, so it reads Guid.Empty.
        /// </summary>
        private class ScriptObjectDocumentOnly : IScriptDocument
        {
            public ScriptObjectDocumentOnly()
            {
                Scope = null;
                Manager = new Managers.ScriptObjectManager();
                Manager_Legacy = null;
                HasLegacyManager = false;
            }

            public Guid Id { get; }
            public IDocumentScope Scope { get; }
            public IScriptObjectManager Manager { get; }
            public IScriptObjectManager_Legacy Manager_Legacy { get; }
            public bool HasRecordedSketch { get; set; }
            public bool HasLegacyManager { get; }

            /// <summary>
            /// Every name counts as free, so this document never reports a naming clash.
            /// </summary>
            public bool IsNameFree(string name)
            {
                return true;
            }

            public void CreateLegacyScriptObjectManager()
            {
                // No legacy manager is created, so HasLegacyManager stays false after this call.
                return;
            }

            /// <summary>
            /// The ref script is left untouched here, unlike the legacy overload, which sets it to
            /// null.
            /// </summary>
            public ICollection<IScriptObject> LoadScriptObjectXML(ICollection<string> xmls, ref string script)
            {
                return null;
            }

            /// <summary>
            /// nameChanges comes back null rather than empty, so callers must check before reading
            /// it.
            /// </summary>
            public ICollection<IScriptObject> LoadScriptObjectXML(ICollection<string> xmls, out Dictionary<string, string> nameChanges)
            {
                nameChanges = null;
                return null;
            }

            public void LoadInternalObjectsXML(ICollection<string> xmls)
            {
            }

            public void LoadInternalObjectsXML_Legacy(ICollection<string> xmls)
            {
            }

            public ICollection<IScriptObject_Legacy> LoadScriptObjectXML_Legacy(ICollection<string> xmls, ref string script)
            {
                script = null;
                return null;
            }
        }


        public void Dispose()
        {
            return;
        }

        public bool TempExecuting { get; set; }
        public Guid Id { get; }
        public int ApiVersion { get; }
        public IApiContext ApiContext { get; }
        public Assembly ApiAssembly { get; }
        public Assembly ApiScriptingAssembly { get; }
        /// <summary>
        /// Defaults to 1 and is only stored; nothing in this class reads it.
        /// </summary>
        public int SmartVariableVersion { get; set; } = 1;
        public string FilePath { get; set; }
        public bool RecordEnabled { get; set; }
        public bool CanUseMetaData { get; set; }

        public void ClearOutput()
        {
        }

        public void WarningMessage(string message)
        {
        }

        public void ErrorMessage(string message)
        {
        }

        public void InformationMessage(string message)
        {
        }

        public void SetApi(int version)
        {
        }

        public void SetApi(IApiContext version)
        {
        }

        public void CreateNewInterpreter(IApiContext api = null)
        {
        }

        public void CreateNewDocument()
        {
        }

        public void OnRecord(IScripter scripter)
        {
        }

        public void OnEscape()
        {
        }

        /// <summary>
        /// Copy, paste and indent processing return the data unchanged, null included.
        /// </summary>
        public string ProcessCopy(string data)
        {
            return data;
        }

        public string ProcessPaste(string data)
        {
            return data;
        }

        public string ProcessIndent(string data)
        {
            return data;
        }

        public string GetScript()
        {
            return string.Empty;
        }

        public void SetScript(string script)
        {
        }

        public IDocumentScope ParseScript(string script)
        {
            return null;
        }

        /// <summary>
        /// The run methods return null instead of a result object, so callers must null-check.
        /// </summary>
        public IScriptResult RunCommand(string command)
        {
            return null;
        }

        public IScriptResult RunScript()
        {
            return null;
        }

        public IScriptResult RunScriptNoCommand()
        {
            return null;
        }

        /// <summary>
        /// Returns a null Task, not a completed one, so awaiting it throws NullReferenceException.
        /// </summary>
        public Task<IScriptResult> DebugScript()
        {
            return null;
        }

        public void LoadScriptObjects()
        {
        }

        public void AddScriptObject(IScriptObject obj)
        {
        }

        public IOblaLioInterpreter Interpreter { get; }
        public IScriptDocument Document { get; }

        /// <summary>
        /// Interpreter is always null in this class, so this call returns null.
        /// </summary>
        public IScriptResult RunScriptNoCommand(string script)
        {
            return Interpreter?.RunCommandNoTrace(script);
        }
    }
}
