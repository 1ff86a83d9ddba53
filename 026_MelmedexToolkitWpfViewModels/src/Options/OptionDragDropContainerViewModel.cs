/*
 * Describes a container whose child options can be selected, inserted, removed and dropped. It
 * holds one selected option, a collection of selected items, a selection mode and treatment, and
 * outer alignment. The insert, remove and drop actions are supplied from outside as ICommand
 * values; this class stores them and does not run them. Every setter goes through the SetProperty
 * method inherited from OptionBaseViewModel.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Class representing a view model for <see cref="IOptionDragDropContainerViewModel"/>.
    /// </summary>
    public class OptionDragDropContainerViewModel : OptionBaseViewModel, IOptionDragDropContainerViewModel
    {
        /// <summary>
        /// The children collection starts empty and non-null, unlike _selectedOptions, which stays
        /// null until a collection is assigned.
        /// </summary>
        ObservableCollection<IOptionBaseViewModel> _options = new ObservableCollection<IOptionBaseViewModel>();
        /// <summary>
        /// Typed as object rather than IOptionBaseViewModel, so items of any type can be added to
        /// it.
        /// </summary>
        private ObservableCollection<object> _selectedOptions;
        /// <summary>
        /// Selection mode and treatment start at their enums' default values; the outer alignments
        /// start as Stretch.
        /// </summary>
        private OptionSelectionMode _selectionMode;
        private OptionDragDropItemSelectionTreatment _selectionTreatment;
        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Stretch;
        private OptionHorizontalAlignment _horizontalAlignment = OptionHorizontalAlignment.Stretch;
        private ICommand _insertItemCommand;
        private ICommand _removeItemCommand;
        private ICommand _dropItemCommand;
        /// <summary>
        /// SelectedOption and SelectedOptions are stored separately. Setting one does not update
        /// the other, and SelectionMode restricts neither.
        /// </summary>
        private IOptionBaseViewModel _selectedOption;

        /// <summary>
        /// Gets or sets the options.
        /// </summary>
        /// <value>The options.</value>
        public ObservableCollection<IOptionBaseViewModel> Options
        {
            get
            {
                return _options;
            }
            set
            {
                SetProperty(ref _options, value);
            }
        }

        /// <summary>
        /// Assigning replaces the whole collection. Check for null before adding items, since no
        /// default instance is created.
        /// </summary>
        public ObservableCollection<object> SelectedOptions
        {
            get
            {
                return _selectedOptions;
            }
            set
            {
                SetProperty(ref _selectedOptions, value);
            }
        }

        public IOptionBaseViewModel SelectedOption
        {
            get
            {
                return _selectedOption;
            }
            set
            {
                SetProperty(ref _selectedOption, value);
            }
        }

        public OptionSelectionMode SelectionMode
        {
            get
            {
                return _selectionMode;
            }
            set
            {
                SetProperty(ref _selectionMode, value);
            }
        }

        public OptionDragDropItemSelectionTreatment SelectionTreatment
        {
            get
            {
                return _selectionTreatment;
            }
            set
            {
                SetProperty(ref _selectionTreatment, value);
            }
        }

        public OptionVerticalAlignment VerticalAlignment
        {
            get
            {
                return _verticalAlignment;
            }
            set
            {
                SetProperty(ref _verticalAlignment, value);
            }
        }

        public OptionHorizontalAlignment HorizontalAlignment
        {
            get
            {
                return _horizontalAlignment;
            }
            set
            {
                SetProperty(ref _horizontalAlignment, value);
            }
        }

        public ICommand InsertItemCommand
        {
            get
            {
                return _insertItemCommand;
            }
            set
            {
                SetProperty(ref _insertItemCommand, value);
            }
        }

        public ICommand RemoveItemCommand
        {
            get
            {
                return _removeItemCommand;
            }
            set
            {
                SetProperty(ref _removeItemCommand, value);
            }
        }

        /// <summary>
        /// Stored like the insert and remove commands; its parameter and when it runs are decided
        /// by whatever executes it.
        /// </summary>
        public ICommand DropItemCommand
        {
            get
            {
                return _dropItemCommand;
            }
            set
            {
                SetProperty(ref _dropItemCommand, value);
            }
        }
    }
}
