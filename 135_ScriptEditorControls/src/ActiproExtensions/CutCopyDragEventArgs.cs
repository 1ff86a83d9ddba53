/*
 * Exposes an Actipro cut/copy/drag event through the contract interface, translating the action
 * and wrapping the data store.
 */
using ScriptEditorContracts.ViewModels;
using actipro = ActiproSoftware.Windows.Controls.SyntaxEditor;

namespace ScriptEditorControls.ActiproExtensions
{
    public class CutCopyDragEventArgs : ICutCopyDragEventArgs
    {
        private readonly actipro.CutCopyDragEventArgs _args;
        private IDataStore _dataStore;

        public CutCopyDragEventArgs(actipro.CutCopyDragEventArgs args)
        {
            _args = args;
        }

        public CutCopyDragAction Action => _args.Action.GetExternal();
        /// <summary>
        /// The wrapper is created on first access and reused, so repeated reads return the same
        /// instance over the same inner store.
        /// </summary>
        public IDataStore DataStore => _dataStore ?? (_dataStore = new DataStore(_args.DataStore));
        /// <summary>
        /// Reads and writes go straight to the Actipro args, so setting Handled here is what the
        /// editor itself sees.
        /// </summary>
        public bool Handled
        {
            get => _args.Handled;
            set => _args.Handled = value;
        }
    }
}
