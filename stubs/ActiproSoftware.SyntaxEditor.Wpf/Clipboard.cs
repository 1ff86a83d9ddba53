// Stand-in for the WPF syntax editor's clipboard and drag-drop arguments: what is being cut, copied or pasted, and
// the data store that carries it.
using System;
using System.Windows;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
    public enum CutCopyDragAction
    {
        None,
        Copy,
        Cut
    }

    public enum PasteDragDropAction
    {
        None,
        Delete,
        Insert,
        InsertOvertype,
        Overtype,
        Replace
    }

    public interface IDataStore
    {
        void SetData(string format, object data, bool autoConvert);
        bool GetDataPresent(string format);
        object GetData(string format);
    }

    /// <summary>A data store over a WPF data object.</summary>
    internal sealed class DataStore : IDataStore
    {
        private readonly DataObject _data;

        public DataStore(DataObject data)
        {
            _data = data ?? new DataObject();
        }

        public void SetData(string format, object data, bool autoConvert) => _data.SetData(format, data, autoConvert);
        public bool GetDataPresent(string format) => _data.GetDataPresent(format);
        public object GetData(string format) => _data.GetData(format);
    }

    public class CutCopyDragEventArgs : EventArgs
    {
        public CutCopyDragEventArgs(CutCopyDragAction action, IDataStore dataStore)
        {
            Action = action;
            DataStore = dataStore;
        }

        public CutCopyDragAction Action { get; }
        public IDataStore DataStore { get; }
        public bool Handled { get; set; }
    }

    public class PasteDragDropEventArgs : EventArgs
    {
        public PasteDragDropEventArgs(PasteDragDropAction action, IDataStore dataStore, string text)
        {
            Action = action;
            DataStore = dataStore;
            Text = text;
        }

        public PasteDragDropAction Action { get; }
        public IDataStore DataStore { get; }
        public string Text { get; set; }
    }
}
