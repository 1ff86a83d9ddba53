/*
 * A lookup of WPF commands by name that lists the names it knows and hands back a command through
 * a Try-style out parameter.
 */
using System.Collections.Generic;
using System.Windows.Input;

namespace ScriptEditorContracts.ViewModels
{
    public interface IEditorCommandCollection
    {
        IEnumerable<string> CommandNames { get; }
        bool TryGetCommand(string name, out ICommand command);
    }
}
