/*
 * Extends IScriptEnvironment with running a script loaded from a file path, either synchronously
 * or as a Task; the positional args list and the named argMap are optional and default to null.
 */
using System.Collections.Generic;
using InterpreterContracts.Results;
using System.Threading.Tasks;

namespace OblaLio.UserInterface
{
    public interface IStandAloneScriptEnvironment : IScriptEnvironment
    {
        //should be standalone specific
        IScriptResult RunScriptFromFile(string path, List<string> args = null, Dictionary<string, object> argMap = null);
        Task<IScriptResult> RunScriptAsyncFromFile(string path, List<string> args = null, Dictionary<string, object> argMap = null);
    }
}
