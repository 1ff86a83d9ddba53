using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ScriptEditorViewModels.ViewModels
{
    /// <summary>
    /// Base of the script editor's view models: raises <see cref="PropertyChanged"/> for the properties they set.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises <see cref="PropertyChanged"/> for the named property.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
