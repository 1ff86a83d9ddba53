/*
 * The data side of a tab: a read-only index and an editable name, with property change
 * notification.
 */
using System.ComponentModel;

namespace ScriptEditorContracts.ViewModels
{
    public interface ITabDataViewModel : INotifyPropertyChanged
    {
        int Index { get; }
        string Name { get; set; }
    }
}
