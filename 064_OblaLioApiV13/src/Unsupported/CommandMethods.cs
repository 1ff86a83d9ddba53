/*
 * Sets the UsesUpdateState flag of an API Command. The public method passes the call to one lazily
 * created CommandMethodsStatic, which unwraps the command and writes the flag.
 */
using System.Linq;
using System.Threading.Tasks;

namespace OblaLio.Api.V13.Unsupported
{
    public class CommandMethods
    {
        private static CommandMethodsStatic factory;

        private static CommandMethodsStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<CommandMethodsStatic>()); }
        }

        public static void SetUsesUpdateState(Command command, bool value)
        {
            Static.SetUsesUpdateState(command, value);
        }
    }

    internal class CommandMethodsStatic : RemoteStatic
    {
        public void SetUsesUpdateState(Command command, bool value)
        {
            // Unlike the other commands here, this uses PermittedWrite access and any thread. It
            // returns nothing back to the caller.
            RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any,
                delegate { Command.Unwrap(nameof(command), command).UsesUpdateState = value;});
        }
    }
}
