/*
 * One context menu entry: its header text and the name of its command.
 */
namespace ScriptEditorContracts.ViewModels
{
    public interface IContextMenuItem
    {
        string CommandName { get; }
        string Header { get; }
    }
}
