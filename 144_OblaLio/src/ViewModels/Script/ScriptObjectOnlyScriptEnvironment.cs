/*
 * An IScriptEnvironment whose members do no work: each method returns at once, returns its input,
 * or returns null or an empty string. Its get-only properties are never assigned, so Id,
 * Interpreter, Document and the API members keep their defaults. It does not derive from
 * ScriptEnvironment, so it is never put in the map that GetEnvironment reads. The nested document
 * class loads and stores nothing and holds only its own new ScriptObjectManager.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ScriptingContext.Api;
using TypeDerivationContracts.Namespace;
using OblaLio.UserInterface;
using OblaLio.Scripting.Legacy;

namespace OblaLio.ViewModels.Script
{
    public sealed class ScriptObjectOnlyScriptEnvironment : IScriptEnvironment
    {
        /// <summary>
        /// Disposes the object
        /// </summary>
        public void Dispose()
        {
            //do nothing
        }

        /// <summary>
        /// TempExecuting, FilePath, RecordEnabled and CanUseMetaData only hold what callers set,
        /// and no member here reads them.
        /// </summary>
        public bool TempExecuting { get; set; }

        public Guid Id { get; }

        /// <summary>
        /// Never assigned, so it reads as 0, and ApiContext and both assemblies read as null.
        /// </summary>
        public int ApiVersion { get; }

        public IApiContext ApiContext { get; }

        public Assembly ApiAssembly { get; }

        public Assembly ApiScriptingAssembly { get; }

        public string FilePath { get; set; }

        public bool RecordEnabled { get; set; }

        public bool CanUseMetaData { get; set; }

        /// <summary>
        /// Output and messages are discarded, so nothing reports errors from this environment.
        /// </summary>
        public void ClearOutput()
        {
            //do nothing
        }

        public void WarningMessage(string message)
        {
            //do nothing
        }

        public void ErrorMessage(string message)
        {
            //do nothing
        }

        public void InformationMessage(string message)
        {
            //do nothing
        }

        /// <summary>
        /// Neither overload changes the API or builds an interpreter.
        /// </summary>
        public void SetApi(int version)
        {
            //do nothing
        }

        public void SetApi(IApiContext version)
        {
            //do nothing
        }

        public void CreateNewInterpreter(IApiContext api = null)
        {
            //do nothing
        }

        public void CreateNewDocument()
        {
            //do nothing
        }

        public void OnRecord(IScripter scripter)
        {
            //do nothing
        }

        public void OnEscape()
        {
            //do nothing
        }

        public string ProcessCopy(string data)
        {
            // Copy, paste and indent return the text as given, so no script object header is added
            // or stripped.
            return data; // simply do nothing
        }

        public string ProcessPaste(string data)
        {
            return data; // simply do nothing
        }

        public string ProcessIndent(string data)
        {
            return data; // simply do nothing
        }

        public string GetScript()
        {
            return string.Empty; // simply do nothing
        }

        public void SetScript(string script)
        {
            //do nothing
        }

        public IDocumentScope ParseScript(string script)
        {
            // Parsing and running return null rather than a result carrying an error.
            return null; // simply do nothing
        }

        public InterpreterContracts.Results.IScriptResult RunCommand(string command)
        {
            return null; // simply do nothing
        }

        public InterpreterContracts.Results.IScriptResult RunScript()
        {
            return null;
        }

        /// <summary>
        /// Both RunScriptNoCommand overloads also return null.
        /// </summary>
        public InterpreterContracts.Results.IScriptResult RunScriptNoCommand()
        {
            return null;
        }

        public InterpreterContracts.Results.IScriptResult RunScriptNoCommand(string script)
        {
            return null;
        }

        public System.Threading.Tasks.Task<InterpreterContracts.Results.IScriptResult> DebugScript()
        {
            // Returns null rather than a Task, so there is nothing to await.
            return null;
        }

        public void LoadScriptObjects()
        { }

        public void AddScriptObject(IScriptObject obj)
        { }

        public IOblaLioInterpreter Interpreter { get; }

        public IScriptDocument Document { get; }

        /// <summary>
        /// A plain settable property that defaults to 0, unlike the derived value in
        /// ScriptEnvironment.
        /// </summary>
        public int SmartVariableVersion { get; set; }

        /// <summary>
        /// A document with no scope and no legacy manager that reports every name as free and loads
        /// nothing.
        /// </summary>
        private class ScriptObjectDocumentOnly : IScriptDocument
        {
            public ScriptObjectDocumentOnly()
            {
                Scope = null;
                Manager = new ScriptObjectManager();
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
            /// Every name is reported free because nothing is ever stored to clash with.
            /// </summary>
            public bool IsNameFree(string name)
            {
                return true;
            }

            public void CreateLegacyScriptObjectManager()
            {
                //do nothing
            }

            public ICollection<IScriptObject> LoadScriptObjectXML(ICollection<string> xmls, ref string script)
            {
                // Returns null and leaves the ref script text as it was.
                return null; //do nothing
            }

            public ICollection<IScriptObject> LoadScriptObjectXML(ICollection<string> xmls, out Dictionary<string, string> nameChanges)
            {
                // Sets nameChanges to null as well as returning null, so callers get no rename
                // map.
                nameChanges = null;
                return null; //do nothing
            }

            public void LoadInternalObjectsXML(ICollection<string> xmls)
            {
                //do nothing
            }

            public void LoadInternalObjectsXML_Legacy(ICollection<string> xmls)
            {
                //do nothing
            }

            public ICollection<IScriptObject_Legacy> LoadScriptObjectXML_Legacy(ICollection<string> xmls, ref string script)
            {
                // Unlike the other ref loader, this one sets script to null, so the caller's text
                // is lost.
                script = null;
                return null; //do nothing
            }
        }
    }
}
