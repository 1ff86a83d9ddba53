/*
 * Data for a cut, copy or drag: the action, a data store, and a settable Handled flag.
 */
namespace ScriptEditorContracts.ViewModels
{
    public interface ICutCopyDragEventArgs
    {
        CutCopyDragAction Action { get; }
        IDataStore DataStore { get; }
        bool Handled { get; set; }
    }
}
