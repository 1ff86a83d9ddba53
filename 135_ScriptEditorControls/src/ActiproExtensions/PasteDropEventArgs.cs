/*
 * Exposes an Actipro paste/drop event through the contract interface, with a lazily wrapped data
 * store and a Text property that writes through to the underlying args.
 */
using ScriptEditorContracts.ViewModels;
using actipro = ActiproSoftware.Windows.Controls.SyntaxEditor;

namespace ScriptEditorControls.ActiproExtensions {
    public class PasteDropEventArgs : IPasteDropEventArgs {
        private readonly actipro.PasteDragDropEventArgs _args;
        private IDataStore _dataStore;

        public PasteDropEventArgs(actipro.PasteDragDropEventArgs args) {
            _args = args;
        }

        public PasteDragDropAction Action => _args.Action.GetExternal();

        /// <summary>
        /// Created once on first access and then reused for every later read.
        /// </summary>
        public IDataStore DataStore => _dataStore ?? (_dataStore = new DataStore(_args.DataStore));

        public string Text {
            get { return _args.Text; }
            set { _args.Text = value; }
        }
    }
}
