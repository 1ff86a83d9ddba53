/*
 * Two thin subclasses with no behaviour of their own: they pass their arguments straight to the
 * ReplayCommand and ReplayParameter constructors. They exist as distinct types because
 * ReplayParameter.CreateParameter tests a command with an is check to choose the options parameter
 * kind.
 */
using PythonDerivationContracts.Expressions;
using PythonDerivationContracts.Types;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    using IReplayCommand = OblaLio.Scripting.IReplayCommand;
    public class ReplayOptionsCommand : ReplayCommand, IReplayOptionCommand
    {
        public ReplayOptionsCommand(ICallExpression callExpression, IReflectedMemberInfo method, string name)
            : base(callExpression, method, name)
        {

        }
    }
    public class ReplayOptionsParameter : ReplayParameter, IReplayOptionParameter
    {
        public ReplayOptionsParameter(string name, IReplayCommand command, bool isOutput) : base(name, command, isOutput)
        {
        }
    }
}
