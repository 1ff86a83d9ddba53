/*
 * Editor context holding a read-write string value and a request to close the editor.
 */
namespace OblaLio.Api.V19 {
    public interface IPropertyEditorContext {
        string Value { get; set; }
        void CloseEditor();
    }
}
