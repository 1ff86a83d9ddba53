/*
 * One keyboard binding: a WPF key plus modifier combination tied to a command name, with a Type
 * string.
 */
using System.Windows.Input;

namespace ScriptEditorContracts.ViewModels
{
    public interface ICommandBinding
    {
        string CommandName { get; set; }
        Key Key { get; set; }
        ModifierKeys ModifierKeys { get; set; }
        string Type { get; set; }
    }
}
