using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using InterpreterContracts.Interpreter;
using ScriptEditorContracts.ViewModels;
using ScriptingContext.Api;

namespace ScriptEditorViewModels.ViewModels
{
    /// <summary>
    /// One tab of the workbench's document or console strip: wraps the document or console shown in
    /// it, or, for the add entry at the end of the strip, nothing.
    /// </summary>
    public class TabItemWrapperViewModel : ViewModelBase, IConsoleTabViewModel
    {
        private bool _isClosed;
        private bool _enabled = true;
        private string _hint;

        public TabItemWrapperViewModel(ITabDataViewModel dataObject, ICommand closeCommand, bool isAdd = false)
        {
            DataObject = dataObject;
            CloseCommand = closeCommand;
            IsAdd = isAdd;
            LastLinkedTab = new Dictionary<Tuple<IApiVersion, IInterpreterVersion>, ITabItemWrapperViewModel>();
            if (dataObject != null)
            {
                dataObject.PropertyChanged += DataObjectOnPropertyChanged;
            }
        }

        public bool IsClosed
        {
            get => _isClosed;
            set
            {
                if (_isClosed == value)
                {
                    return;
                }
                _isClosed = value;
                OnPropertyChanged();
            }
        }

        public bool CanClose => !IsAdd;

        public bool IsAdd { get; }

        public ICommand CloseCommand { get; }

        public ITabDataViewModel DataObject { get; }

        public IConsoleViewModel Console => DataObject as IConsoleViewModel;

        public bool IsModified => (DataObject as IDocumentEditorViewModel)?.IsModified ?? false;

        public string Name => IsAdd ? "+" : DataObject?.Name;

        public string TabName => IsModified ? Name + "*" : Name;

        public bool Enabled
        {
            get => _enabled;
            set
            {
                if (_enabled == value)
                {
                    return;
                }
                _enabled = value;
                OnPropertyChanged();
            }
        }

        public string Hint
        {
            get => _hint;
            set
            {
                if (_hint == value)
                {
                    return;
                }
                _hint = value;
                OnPropertyChanged();
            }
        }

        public IDictionary<Tuple<IApiVersion, IInterpreterVersion>, ITabItemWrapperViewModel> LastLinkedTab { get; }

        private void DataObjectOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ITabDataViewModel.Name) || e.PropertyName == nameof(IDocumentEditorViewModel.IsModified))
            {
                OnPropertyChanged(nameof(Name));
                OnPropertyChanged(nameof(IsModified));
                OnPropertyChanged(nameof(TabName));
            }
        }
    }
}
