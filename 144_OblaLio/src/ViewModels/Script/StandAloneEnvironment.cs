/*
 * A script environment that shows no output: messages, clearing, recording and escape do nothing.
 * It builds its interpreter from the given API context at construction. Each entry point opens a
 * script file into this environment, sets optional args and argsDict variables, then runs the
 * script directly or starts it through DebugScript.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ScriptingContext.Api;
using TypeDerivationContracts.Namespace;
using OblaLio.UserInterface;
using OblaLio.Scripting.Legacy;

namespace OblaLio.ViewModels.Script
{
    /// <summary>
    /// The running script environment for a standalone script
    /// </summary>
    public sealed class StandAloneEnvironment : ScriptEnvironment, IStandAloneScriptEnvironment
    {
        public StandAloneEnvironment(IApiContext api)
        {
            // Runs after the base constructor has already given this environment its Id and put it
            // in the map.
            CreateNewInterpreter(api);
        }

        #region IScriptEnvironment interface

        public override void ClearOutput()
        {
            //do nothing
        }

        public override void WarningMessage(string message)
        {
            //do nothing
        }

        public override void ErrorMessage(string message)
        {
            //do nothing
        }

        public override void InformationMessage(string message)
        {
            //do nothing
        }

        public override void OnRecord(IScripter scripter)
        {
            //do nothing
        }

        public override void OnEscape()
        {
            //do nothing
        }

        #endregion

        #region IStandAloneScriptEnvironment Implementation
        public InterpreterContracts.Results.IScriptResult RunScriptFromFile(string path, List<string> args = null, Dictionary<string, object> argMap = null)
        {
            Dictionary<string, object> legacyScriptObjects;
            // this method loads everything for us
            Session.Current.ScriptingContext.ScriptFileManager.OpenFile(path, out legacyScriptObjects, this);
            // Set after OpenFile and before running, so the script can read args as a list and
            // argsDict as a map; a null argument is skipped.
            if (args != null) Interpreter.TrySetVariable("args", args);
            if (argMap != null) Interpreter.TrySetVariable("argsDict", argMap);
            // RunScript loads the document's script objects as variables before running.
            return RunScript();
        }

        public Task<InterpreterContracts.Results.IScriptResult> RunScriptAsyncFromFile(string path, List<string> args = null, Dictionary<string, object> argMap = null)
        {
            Dictionary<string, object> legacyScriptObjects;
            // this method loads everything for us
            Session.Current.ScriptingContext.ScriptFileManager.OpenFile(path, out legacyScriptObjects, this);
            if (args != null) Interpreter.TrySetVariable("args", args);
            if (argMap != null) Interpreter.TrySetVariable("argsDict", argMap);
            // DebugScript does not load script objects first, unlike RunScript, and the task is
            // returned to the caller without being awaited.
            return DebugScript();
        }
        #endregion
    }
}
