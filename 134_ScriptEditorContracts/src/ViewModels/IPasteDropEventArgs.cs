/*
 * Data for a paste or drop: the action stage, the data store, and text that handlers can read or
 * replace.
 */
namespace ScriptEditorContracts.ViewModels
{
    public interface IPasteDropEventArgs
    {
        PasteDragDropAction Action { get; }
        IDataStore DataStore { get; }
        string Text { get; set; }
    }
}
