/*
 * Adapts an Actipro data store to the contract interface and tolerates a null inner store.
 */
using ScriptEditorContracts.ViewModels;
using actipro = ActiproSoftware.Windows.Controls.SyntaxEditor;

namespace ScriptEditorControls.ActiproExtensions
{
    public class DataStore : IDataStore
    {
        private readonly actipro.IDataStore _dataStore;

        public DataStore(actipro.IDataStore dataStore)
        {
            _dataStore = dataStore;
        }

        /// <summary>
        /// With a null inner store the call does nothing and stores nothing.
        /// </summary>
        public void SetData(string format, object data, bool autoConvert)
        {
            _dataStore?.SetData(format, data, autoConvert);
        }

        public bool TryGetData(string format, out object value)
        {
            value = null;

            // Checking presence first separates a missing format (false) from a format that is
            // present with a null value (true, value null).
            if (_dataStore == null || !_dataStore.GetDataPresent(format)) {
                return false;
            }

            value = _dataStore.GetData(format);

            return true;
        }
    }
}
