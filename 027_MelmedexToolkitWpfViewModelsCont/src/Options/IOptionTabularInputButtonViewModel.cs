using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.TabularInput;
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Exposes the properties, methods, and events of the OptionTabularInputButtonViewModel class.
    /// Defines a tabular input button option to be used in Melmedex Electromagnetics products.
    /// </summary>
    public interface IOptionTabularInputButtonViewModel : IOptionBaseViewModel, IBaseAutomatableViewModel, IBaseAlignableViewModel, IBasePinnableViewModel, IBaseGuidedHelpViewModel
    {
        /// <summary>
        /// Gets or sets a value indicating if the source is in tabular form.
        /// </summary>
        bool IsInputTabular { get; set; }

        /// <summary>
        /// Gets or sets the scalar option.
        /// </summary>
        IOptionBaseViewModel ScalarOption { get; set; }

        /// <summary>
        /// Gets or sets the tabular option.
        /// </summary>
        IOptionBaseViewModel TabularOption { get; set; }

        /// <summary>
        /// Gets or sets the text in the tabular input text box.
        /// </summary>
        string TabularInputTextBoxText { get; set; }

        /// <summary>
        /// Gets or sets the tool tip in the tabular input text box.
        /// </summary>
        IOptionToolTipViewModel TabularInputTextBoxToolTip { get; set; }

        /// <summary>
        /// Gets or sets the tool tip in the tabular input display button.
        /// </summary>
        IOptionToolTipViewModel TabularInputDisplayButtonToolTip { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the columns are auto-generated.
        /// </summary>
        bool AutoGenerateColumns { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the user can add rows.
        /// </summary>
        bool CanUserAddRows { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the user can delete rows.
        /// </summary>
        bool CanUserDeleteRows { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the user can reorder columns.
        /// </summary>
        bool CanUserReorderColumns { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the user can resize columns.
        /// </summary>
        bool CanUserResizeColumns { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the user can resize rows.
        /// </summary>
        bool CanUserResizeRows { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the user can sort columns.
        /// </summary>
        bool CanUserSortColumns { get; set; }

        /// <summary>
        /// Gets or sets the observable list of tabular input columns.
        /// </summary>
        ObservableCollection<ITabularInputColumnViewModel> Columns { get; set; }

        /// <summary>
        /// Gets or sets the items source attached to the data grid.
        /// </summary>
        IEnumerable ItemsSource { get; set; }

        /// <summary>
        /// Gets or sets the value indicating whether the tabular input grid is opened or closed.
        /// </summary>
        bool Opened { get; set; }

        /// <summary>
        /// Gets or sets the tool tip in the tabular input grid copy button.
        /// </summary>
        IOptionToolTipViewModel CopyButtonToolTip { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to show the copy button on the tabular input grid.
        /// </summary>
        bool ShowCopyButton { get; set; }

        /// <summary>
        /// Gets or sets the copy command in the tabular input grid copy button.
        /// </summary>
        ICommand CopyCommand { get; set; }

        /// <summary>
        /// Gets or sets the tool tip in the tabular input grid copy selected rows button.
        /// </summary>
        IOptionToolTipViewModel CopySelectedRowsButtonToolTip { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to show the copy selected rows button on the tabular input grid.
        /// </summary>
        bool ShowCopySelectedRowsButton { get; set; }

        /// <summary>
        /// Gets or sets the tool tip in the tabular input grid delete selected rows button.
        /// </summary>
        IOptionToolTipViewModel DeleteSelectedRowsButtonToolTip { get; set; }

        /// <summary>
        /// Gets or sets the command in the tabular input grid delete selected rows button.
        /// </summary>
        Action<IList> DeletedItemsAction { get; set; }

        /// <summary>
        /// Gets or sets the tool tip in the tabular input grid duplicate button.
        /// </summary>
        IOptionToolTipViewModel DuplicateButtonToolTip { get; set; }

        /// <summary>
        /// Gets or sets the command in the tabular input grid duplicate button.
        /// </summary>
        Func<object, object> DuplicateFunc { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to show the duplicate button on the tabular input grid.
        /// </summary>
        bool ShowDuplicateButton { get; set; }

        /// <summary>
        /// Gets or sets the tool tip in the tabular input grid export button.
        /// </summary>
        IOptionToolTipViewModel ExportButtonToolTip { get; set; }

        /// <summary>
        /// Gets or sets the command in the tabular input grid export button.
        /// </summary>
        Action ExportAction { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to show the rows export button on the tabular input grid.
        /// </summary>
        bool ShowExportButton { get; set; }

        /// <summary>
        /// Gets or sets the tool tip in the tabular input grid import button.
        /// </summary>
        IOptionToolTipViewModel ImportButtonToolTip { get; set; }

        /// <summary>
        /// Gets or sets the command in the tabular input grid import button.
        /// </summary>
        Action ImportAction { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to show the rows import button on the tabular input grid.
        /// </summary>
        bool ShowImportButton { get; set; }

        /// <summary>
        /// Gets the key associated with the tabular input guided help.
        /// </summary>
        string TabularInputTextBoxGuidedHelpKey { get; }

        /// <summary>
        /// Gets the key associated with the tabular input display button guided help.
        /// </summary>
        string TabularInputDisplayButtonGuidedHelpKey { get; }

        /// <summary>
        /// Gets the string representing ascending sort menu text.
        /// </summary>
        string AscendingSortMenuText { get; }

        /// <summary>
        /// Gets the string representing decending sort menu text.
        /// </summary>
        string DescendingSortMenuText { get; }

        /// <summary>
        /// Gets the string representing no sort menu text.
        /// </summary>
        string NoSortMenuText { get; }

        /// <summary>
        /// Gets or sets a value indicating which column is to be sorted.
        /// </summary>
        int SortColumnIndex { get; set; }

        /// <summary>
        /// Gets or sets a value indicating which direction to sort data by.
        /// </summary>
        OptionSortDirection SortDirection { get; set; }
    }
}
