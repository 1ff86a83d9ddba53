namespace ScriptEditorContracts.ViewModels
{
    /// <summary>
    /// Format-keyed data exchange used for clipboard and drag-drop payloads.
    /// </summary>
    public interface IDataStore
    {
        /// <summary>
        /// autoConvert follows the WPF DataObject meaning of allowing conversion to other formats;
        /// left out it is true, as in DataObject.SetData(string, object).
        /// </summary>
        void SetData(string format, object data, bool autoConvert = true);
        bool TryGetData(string format, out object value);
    }
}
