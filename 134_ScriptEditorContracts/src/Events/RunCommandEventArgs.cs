/*
 * Immutable data pairing a command name with an untyped parameter; unlike InsertTextEventArgs it
 * does not derive from EventArgs.
 */
namespace ScriptEditorContracts.Events
{
    public class RunCommandEventArgs
    {
        public RunCommandEventArgs(string commandName, object parameter)
        {
            CommandName = commandName;
            Parameter = parameter;
        }

        public string CommandName { get; }
        public object Parameter { get; }

    }
}
