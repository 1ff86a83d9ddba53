/*
 * A single-line syntax editor contract that raises TextChanged with a string and lets callers set
 * or clear its text.
 */
using System;

using System.ComponentModel;


namespace ScriptEditorContracts.ViewModels
{
    public interface ILineEditorViewModel : ISyntaxEditorBaseViewModel, INotifyPropertyChanged
    {
        event EventHandler<string> TextChanged;
        void Clear();
        void SetText(string text);
    }
}
