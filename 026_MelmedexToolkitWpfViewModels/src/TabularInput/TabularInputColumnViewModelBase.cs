using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.TabularInput;

namespace Melmedex.Toolkit.Wpf.ViewModels.TabularInput
{
    /// <summary>
    /// Defines the tabular input column view model base.
    /// </summary>
    public class TabularInputColumnViewModelBase : ViewModelBase, ITabularInputColumnViewModel
    {
        /// <summary>
        /// All column settings notify through SetProperty, so changing them after the column is
        /// bound updates the view.
        /// </summary>
        private string _bindingPropertyName;
        private IOptionBaseViewModel _header;
        private OptionHorizontalAlignment _horizontalHeaderAlignment;
        private string _newRowText;
        /// <summary>
        /// Defaults to false, so a column can be edited unless this is set.
        /// </summary>
        private bool _readOnly;
        private IOptionToolTipViewModel _toolTip;

        /// <summary>
        /// Gets or sets the binding property name.
        /// </summary>
        public string BindingPropertyName
        {
            get => _bindingPropertyName; 
            // The name is stored as given and is not checked against the row type. A misspelled
            // name fails only when the binding is resolved.
            set => SetProperty(ref _bindingPropertyName, value);
        }

        /// <summary>
        /// Gets or sets the column header.
        /// </summary>
        public IOptionBaseViewModel Header
        {
            get => _header; 
            // The header is a general option view model, so it can hold more than plain text.
            set => SetProperty(ref _header, value);
        }

        /// <summary>
        /// Gets or sets the header horizontal alignment.
        /// </summary>
        public OptionHorizontalAlignment HorizontalHeaderAlignment
        {
            get => _horizontalHeaderAlignment; 
            set => SetProperty(ref _horizontalHeaderAlignment, value);
        }

        /// <summary>
        /// Gets or sets the new row placeholder text.
        /// </summary>
        public string NewRowText
        {
            get => _newRowText; 
            // Null and empty are both stored without change. What shows on the new row in either
            // case is left to the view.
            set => SetProperty(ref _newRowText, value);
        }
        
        /// <summary>
        /// Gets or sets a boolean indicating whether the column is read only or not.
        /// </summary>
        public bool ReadOnly
        {
            get => _readOnly; 
            set => SetProperty(ref _readOnly, value);
        }
        
        /// <summary>
        /// Gets or sets the column header tool tip.
        /// </summary>
        public IOptionToolTipViewModel ToolTip
        {
            get => _toolTip; 
            set => SetProperty(ref _toolTip, value);
        }
    }
}
