/*
 * Holds a command name and a header string, both fixed at construction and exposed read-only
 * through the contracts interface.
 */
namespace ScriptEditorViewModels.HelperTypes
{
    public class ContextMenuItem : ScriptEditorContracts.ViewModels.IContextMenuItem
    {
        public ContextMenuItem(string commandName, string header)
        {
            CommandName = commandName;
            Header = header;
        }

        public string CommandName { get; }
        public string Header { get; }
    }
}
