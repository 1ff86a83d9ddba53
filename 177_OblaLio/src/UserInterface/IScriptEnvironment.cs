/*
 * Adds an interpreter, a script document, a smart variable version number and a way to run script
 * text without a command on top of the base environment.
 */
using InterpreterContracts.Results;
using OblaLio.Scripting;
using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Script enviornment methods
    /// </summary>
    public interface IScriptEnvironment : IScriptEnvironmentBase, IDisposable
    {
        IOblaLioInterpreter Interpreter { get; }
        IScriptDocument Document { get; }

        int SmartVariableVersion { get; }

        IScriptResult RunScriptNoCommand(string script);

    }
}
