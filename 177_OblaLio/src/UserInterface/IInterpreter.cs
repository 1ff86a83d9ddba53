using InterpreterContracts.Events;
using InterpreterContracts.Interpreter;
using InterpreterContracts.Results;
using ScriptingContext;
using ScriptingContext.Api;
using OblaLio;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TypeDerivationContracts.Namespace;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Interpreter contract for scripts; JournalWait and JournalContinue pause and resume journal
    /// replay.
    /// </summary>
    public interface IOblaLioInterpreter : IInterpreter
    {
        event EventHandler<IScriptResult> DebugScriptFinished;
        Exception JournalException { get; set; }
        void JournalWait();
        void JournalContinue();
        void ScriptAbort();
        void OnScriptFinished(IScriptResult result);

        IApiContext ApiContext { get; }

        IScriptEnvironment EnvironmentBase { get; }

        void SetVariables(IDictionary<string, object> scriptObjects);
        void RemoveVariable(string name);

        //The set of new Try* functions will be replacing the previous methods where those methods are throwing exceptions
        //from the API, since too much code depends on those being the way they currently work. It is better to give
        //client code the opportunity to use these new methods to avoid throwing exceptions from the API
        bool TryGetVariable(string name, out object value);
        /// <summary>
        /// The Try variants report failure through the returned bool instead of throwing.
        /// </summary>
        bool TryAddVariable(string name, object value);
        bool TrySetVariable(string name, object value);
        bool ContainsVariable(string name);

        bool ContainsInteractiveCode(string code);

        /// <summary>
        /// Runs a script without wrapping it in a named command.
        /// </summary>
        IScriptResult RunScriptNoCommand(string script);
        /// <summary>
        /// Runs a script as a command; feature tracking starts only when startFeatureTracking is
        /// true, and it defaults to false.
        /// </summary>
        IScriptResult RunBlock(string script, string commandName, bool forceUndo,
            bool startFeatureTracking = false);
        /// <summary>
        /// Async form of RunBlock, with no feature-tracking option.
        /// </summary>
        Task<IScriptResult> RunScriptAsync(string script, string commandName, bool forceUndo);
    }

    /// <summary>
    /// Loads a starting file into a feature-track manager, beginning at the given block.
    /// </summary>
    public interface IOblaLioFeatureTrackFileManager
    {
        bool LoadInitialFile(string loadPath,
            object commandData,
            bool prompt,
            RalvoLio.ViewModels.Script.IFeatureTrackManager manager,
            RalvoLio.ViewModels.Script.IFeatureTrackBlockViewModel startBlock);
    }
}
