/*
 * Runs scripts outside the interactive console. The constructor builds an interpreter for the
 * given API context, and the output and recording hooks are overridden to do nothing. The two file
 * methods open the file into this environment through the session's ScriptFileManager, optionally
 * pass arguments to the interpreter, then start the script.
 */
using InterpreterContracts.Results;
using ScriptingContext.Api;
using OblaLio;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Melmedex.HistoryTracking.Scripting
{
    public sealed class StandAloneEnvironment : ScriptEnvironment, IStandAloneScriptEnvironment
    {
        public StandAloneEnvironment(IApiContext api)
        {
            CreateNewInterpreter(api);
        }

        public override void ClearOutput()
        {
        }

        public override void WarningMessage(string message)
        {
        }

        public override void ErrorMessage(string message)
        {
        }

        public override void InformationMessage(string message)
        {
        }

        public override void OnRecord(IScripter scripter)
        {
        }

        public override void OnEscape()
        {
        }

        /// <summary>
        /// Variables are set after the file is opened and before RunScript, so the script can read
        /// args as a list and argsDict as a map. A null argument leaves that variable unset.
        /// </summary>
        public IScriptResult RunScriptFromFile(string path, List<string> args = null, Dictionary<string, object> argMap = null)
        {
            Session.Current.ScriptingContext.ScriptFileManager.OpenFile(path, out _, this);
            if (args != null)
            {
                Interpreter.TrySetVariable("args", args);
            }
            if (argMap != null)
            {
                Interpreter.TrySetVariable("argsDict", argMap);
            }
            return RunScript();
        }

        /// <summary>
        /// Same steps, but it ends with DebugScript and returns its task instead of a finished
        /// result.
        /// </summary>
        public Task<IScriptResult> RunScriptAsyncFromFile(string path, List<string> args = null, Dictionary<string, object> argMap = null)
        {
            Session.Current.ScriptingContext.ScriptFileManager.OpenFile(path, out _, this);
            if (args != null)
            {
                Interpreter.TrySetVariable("args", args);
            }
            if (argMap != null)
            {
                Interpreter.TrySetVariable("argsDict", argMap);
            }
            return DebugScript();
        }
    }

}
