/*
 * Defines data commands and data parameters as their own kinds of replay command and parameter,
 * adding only the option-command and data-parameter interfaces to the base classes.
 */
using PythonDerivationContracts.Expressions;
using PythonDerivationContracts.Types;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    using IReplayCommand = OblaLio.Scripting.IReplayCommand;
    public class ReplayDataCommand : ReplayCommand, IReplayOptionCommand
    {
        public ReplayDataCommand(ICallExpression callExpression, IReflectedMemberInfo method,
            string name)
            : base(callExpression, method, name)
        {
        }
    }

    public class ReplayDataParameter : ReplayParameter, IReplayDataParameter
    {
        /// <summary>
        /// Passes the name, owning command and output flag unchanged to the base parameter.
        /// </summary>
        public ReplayDataParameter(string name, IReplayCommand command, bool isOutput) : base(name, command, isOutput)
        {
        }
    }

}
