/*
 * Handler signature that receives one IScriptObject and returns void, so several handlers can be
 * combined.
 */
using InterpreterContracts.Events;
using InterpreterContracts.Results;
using ScriptingContext;
using ScriptingContext.Api;
using OblaLio;
using TypeDerivationContracts.Namespace;

namespace OblaLio.UserInterface
{
    public delegate void SmartVariableAddedEvent(IScriptObject smartVariable);
}
