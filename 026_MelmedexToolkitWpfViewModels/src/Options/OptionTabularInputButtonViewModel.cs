using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.TabularInput;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Base class for any button view model.
    /// </summary>
    public class OptionTabularInputButtonViewModel : OptionBaseViewModel, IOptionTabularInputButtonViewModel
    {
        /// <summary>
        /// Sentinel for "no column"; SortColumnIndex starts here so a fresh instance reports no
        /// sorted column, matching SortDirection starting at None.
        /// </summary>
        private const int NoIndex = -1;
        // Scalar
        private IOptionBaseViewModel _scalarOption;
        /// <summary>
        /// Held alongside the scalar option rather than replacing it, so switching IsInputTabular
        /// back and forth keeps both inputs intact.
        /// </summary>
        private IOptionBaseViewModel _tabularOption;
        /// <summary>
        /// Defaults to false, so a new button starts in single-value mode until a caller switches
        /// it.
        /// </summary>
        private bool _isInputTabular;
        /// <summary>
        /// Left null by default; a null value here means no override, and the view keeps its own
        /// default text.
        /// </summary>
        private string _tabularInputTextBoxText;
        /// <summary>
        /// Tool tips default to null; each button or box shows no tool tip until one is assigned.
        /// </summary>
        private IOptionToolTipViewModel _tabularInputTextBoxToolTip;
        private IOptionToolTipViewModel _tabularInputDisplayButtonToolTip;
        /// <summary>
        /// Defaults to false, so columns come from the Columns collection unless a caller opts in
        /// to generation from ItemsSource.
        /// </summary>
        private bool _autoGenerateColumns;
        // Tabular
        private bool _canUserAddRows = true;
        /// <summary>
        /// All user table permissions and tool buttons start enabled; callers turn off what a given
        /// option must not allow.
        /// </summary>
        private bool _canUserDeleteRows = true;
        private bool _canUserReorderColumns = true;
        private bool _canUserResizeColumns = true;
        private bool _canUserResizeRows = true;
        private bool _canUserSortColumns = true;
        /// <summary>
        /// Typed as non-generic IEnumerable so any row collection can be bound; the view decides
        /// how rows are added or removed.
        /// </summary>
        private IEnumerable _itemsSource;
        /// <summary>
        /// Starts closed; setting it true raises the change that the view uses to show the table.
        /// </summary>
        private bool _opened;
        /// <summary>
        /// Left null until assigned; replacing the whole collection raises a change, while edits
        /// inside it are reported by the collection itself.
        /// </summary>
        private ObservableCollection<ITabularInputColumnViewModel> _columns;
        private IOptionToolTipViewModel _duplicateButtonToolTip;
        /// <summary>
        /// Takes the row to copy and returns the new row; null means no duplicate behaviour is
        /// supplied.
        /// </summary>
        private Func<object, object> _duplicateFunc;
        private bool _showDuplicateButton = true;
        private IOptionToolTipViewModel _exportButtonToolTip;
        /// <summary>
        /// Export and import are plain callbacks with no arguments, so the action itself has to
        /// reach whatever data it works on.
        /// </summary>
        private Action _exportAction;
        private bool _showExportButton = true;
        private IOptionToolTipViewModel _importButtonToolTip;
        private Action _importAction;
        private bool _showImportButton = true;
        private IOptionToolTipViewModel _copySelectedRowsButtonToolTip;
        private bool _showCopySelectedRowsButton = true;
        /// <summary>
        /// The copy button runs a command, while the other tools run delegates; a null command
        /// leaves the button with nothing to invoke.
        /// </summary>
        private ICommand _copyCommand;
        private IOptionToolTipViewModel _copyButtonToolTip;
        private bool _showCopyButton = true;
        private IOptionToolTipViewModel _deleteSelectedRowsButtonToolTip;
        /// <summary>
        /// Receives the list of rows selected for deletion, so the owner can react to the removal.
        /// </summary>
        private Action<IList> _deletedItemsAction;
        private string _tabularInputTextBoxGuidedHelpKey;
        private string _tabularInputDisplayButtonGuidedHelpKey;
        /// <summary>
        /// Null leaves the menu with its default text; set a string only to override it.
        /// </summary>
        private string _ascendingSortMenuText;
        private string _descendingSortMenuText;
        private string _noSortMenuText;
        /// <summary>
        /// Only meaningful together with SortDirection; with direction None the index is not used
        /// to sort.
        /// </summary>
        private int _sortColumnIndex = NoIndex;
        /// <summary>
        /// None here and NoIndex above together mean "unsorted" on a new instance.
        /// </summary>
        private OptionSortDirection _sortDirection = OptionSortDirection.None;
        /// <summary>
        /// False by default, so the table opens as a popup that closes when it loses focus.
        /// </summary>
        private bool _staysOpen;
        /// <summary>
        /// Centred by default, unlike the combo box, which stretches.
        /// </summary>
        private OptionHorizontalAlignment _horizontalAlignment = OptionHorizontalAlignment.Center;
        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Center;

        /// <summary>
        /// Gets or sets the scalar option.
        /// </summary>
        public IOptionBaseViewModel ScalarOption
        {
            get { return _scalarOption; }
            set { SetProperty(ref _scalarOption, value); }
        }

        /// <summary>
        /// Gets or sets the tabular option.
        /// </summary>
        public IOptionBaseViewModel TabularOption
        {
            get { return _tabularOption; }
            set { SetProperty(ref _tabularOption, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the scalar text box displays single line or any value.
        /// </summary>
        public bool IsInputTabular
        {
            get { return _isInputTabular; }
            // Raising a change only when the value differs lets the view swap between scalar and
            // tabular display without redundant refreshes.
            set { SetProperty(ref _isInputTabular, value); }
        }

        /// <summary>
        /// Gets or sets the text used to override the default text.
        /// </summary>
        public string TabularInputTextBoxText
        {
            get { return _tabularInputTextBoxText; }
            set { SetProperty(ref _tabularInputTextBoxText, value); }
        }

        /// <summary>
        /// Gets or sets the tool tip for the scalar text box.
        /// </summary>
        public IOptionToolTipViewModel TabularInputTextBoxToolTip
        {
            get { return _tabularInputTextBoxToolTip; }
            set { SetProperty(ref _tabularInputTextBoxToolTip, value); }
        }

        /// <summary>
        /// Gets or sets the tool tip for the tabular display button.
        /// </summary>
        public IOptionToolTipViewModel TabularInputDisplayButtonToolTip
        {
            get { return _tabularInputDisplayButtonToolTip; }
            set { SetProperty(ref _tabularInputDisplayButtonToolTip, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to automatically generate the columns when the associated property is changed.
        /// </summary>
        public bool AutoGenerateColumns
        {
            get { return _autoGenerateColumns; }
            set { SetProperty(ref _autoGenerateColumns, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a user is able to add new rows to the tabular input.
        /// </summary>
        public bool CanUserAddRows
        {
            get { return _canUserAddRows; }
            set { SetProperty(ref _canUserAddRows, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a user is able to remove rows from the tabular input.
        /// </summary>
        public bool CanUserDeleteRows
        {
            get { return _canUserDeleteRows; }
            set { SetProperty(ref _canUserDeleteRows, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a user is able to drag-and-drop columns to reposition them in tabular input.
        /// </summary>
        public bool CanUserReorderColumns
        {
            get { return _canUserReorderColumns; }
            set { SetProperty(ref _canUserReorderColumns, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a user is able to resize columns of tabular input.
        /// </summary>
        public bool CanUserResizeColumns
        {
            get { return _canUserResizeColumns; }
            set { SetProperty(ref _canUserResizeColumns, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a user is able to resize rows of tabular input.
        /// </summary>
        public bool CanUserResizeRows
        {
            get { return _canUserResizeRows; }
            set { SetProperty(ref _canUserResizeRows, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether a user is able to sort columns of tabular input.
        /// </summary>
        public bool CanUserSortColumns
        {
            get { return _canUserSortColumns; }
            set { SetProperty(ref _canUserSortColumns, value); }
        }

        /// <summary>
        /// Gets or sets the collection that the tabular input uses to generate content.
        /// </summary>
        public IEnumerable ItemsSource
        {
            get { return _itemsSource; }
            // Replacing the source raises a change; row edits inside an existing source are not
            // reported here.
            set { SetProperty(ref _itemsSource, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the tabular input is opened or closed.
        /// </summary>
        public bool Opened
        {
            get { return _opened; }
            set { SetProperty(ref _opened, value); }
        }

        /// <summary>
        /// Gets or sets the view models for the columns of the table.
        /// </summary>
        public ObservableCollection<ITabularInputColumnViewModel> Columns
        {
            get { return _columns; }
            set { SetProperty(ref _columns, value); }
        }

        /// <summary>
        /// Gets or sets the tool tip for the duplicate button.
        /// </summary>
        public IOptionToolTipViewModel DuplicateButtonToolTip
        {
            get { return _duplicateButtonToolTip; }
            set { SetProperty(ref _duplicateButtonToolTip, value); }
        }

        /// <summary>
        /// Gets or sets the function called to duplicate an existing data item.
        /// </summary>
        public Func<object, object> DuplicateFunc
        {
            get { return _duplicateFunc; }
            set { SetProperty(ref _duplicateFunc, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the duplicate button.
        /// </summary>
        public bool ShowDuplicateButton
        {
            get { return _showDuplicateButton; }
            set { SetProperty(ref _showDuplicateButton, value); }
        }

        /// <summary>
        /// Gets or sets the tool tip for the export button.
        /// </summary>
        public IOptionToolTipViewModel ExportButtonToolTip
        {
            get { return _exportButtonToolTip; }
            set { SetProperty(ref _exportButtonToolTip, value); }
        }

        /// <summary>
        /// Gets or sets the action called when the export button is clicked.
        /// </summary>
        public Action ExportAction
        {
            get { return _exportAction; }
            set { SetProperty(ref _exportAction, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the export button..
        /// </summary>
        public bool ShowExportButton
        {
            get { return _showExportButton; }
            set { SetProperty(ref _showExportButton, value); }
        }

        /// <summary>
        /// Gets or sets the tool tip for the import button.
        /// </summary>
        public IOptionToolTipViewModel ImportButtonToolTip
        {
            get { return _importButtonToolTip; }
            set { SetProperty(ref _importButtonToolTip, value); }
        }

        /// <summary>
        /// Gets or sets the action called when the import button is clicked.
        /// </summary>
        public Action ImportAction
        {
            get { return _importAction; }
            set { SetProperty(ref _importAction, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the import button.
        /// </summary>
        public bool ShowImportButton
        {
            get { return _showImportButton; }
            set { SetProperty(ref _showImportButton, value); }
        }

        /// <summary>
        /// Gets or sets the tool tip for the copy button.
        /// </summary>
        public IOptionToolTipViewModel CopySelectedRowsButtonToolTip
        {
            get { return _copySelectedRowsButtonToolTip; }
            set { SetProperty(ref _copySelectedRowsButtonToolTip, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the copy button.
        /// </summary>
        public bool ShowCopySelectedRowsButton
        {
            get { return _showCopySelectedRowsButton; }
            set { SetProperty(ref _showCopySelectedRowsButton, value); }
        }

        /// <summary>
        /// Gets or sets the command invoked when the copy button is clicked.
        /// </summary>
        public ICommand CopyCommand
        {
            get { return _copyCommand; }
            set { SetProperty(ref _copyCommand, value); }
        }

        /// <summary>
        /// Gets or sets the tool tip for the OptionTypeButton.
        /// </summary>
        public IOptionToolTipViewModel CopyButtonToolTip
        {
            get { return _copyButtonToolTip; }
            set { SetProperty(ref _copyButtonToolTip, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show the OptionTypeButton.
        /// </summary>
        public bool ShowCopyButton
        {
            get { return _showCopyButton; }
            set { SetProperty(ref _showCopyButton, value); }
        }

        /// <summary>
        /// Gets or sets the tool tip for the delete button.
        /// </summary>
        public IOptionToolTipViewModel DeleteSelectedRowsButtonToolTip
        {
            get { return _deleteSelectedRowsButtonToolTip; }
            set { SetProperty(ref _deleteSelectedRowsButtonToolTip, value); }
        }

        /// <summary>
        /// Gets or sets the action called when rows are deleted.
        /// </summary>
        /// <remarks>
        /// IList parameter contains the selected items to be deleted.
        /// </remarks>
        public Action<IList> DeletedItemsAction
        {
            get { return _deletedItemsAction; }
            set { SetProperty(ref _deletedItemsAction, value); }
        }

        /// <summary>
        /// Gets or sets the Guided Help key for the text box.
        /// </summary>
        public string TabularInputTextBoxGuidedHelpKey
        {
            get { return _tabularInputTextBoxGuidedHelpKey; }
            set { SetProperty(ref _tabularInputTextBoxGuidedHelpKey, value); }
        }

        /// <summary>
        /// Gets or sets the Guided Help key for the tabular display button.
        /// </summary>
        public string TabularInputDisplayButtonGuidedHelpKey
        {
            get { return _tabularInputDisplayButtonGuidedHelpKey; }
            set { SetProperty(ref _tabularInputDisplayButtonGuidedHelpKey, value); }
        }

        private string _guidedHelpKey;

        /// <summary>
        /// Gets or sets the Guided Help key for the button.
        /// </summary>
        public string GuidedHelpKey
        {
            get { return _guidedHelpKey; }
            set { SetProperty(ref _guidedHelpKey, value); }
        }

        /// <summary>
        /// Gets or sets the text used to override the default menu item text for the Sort Ascending command.
        /// </summary>
        public string AscendingSortMenuText
        {
            get { return _ascendingSortMenuText; }
            set { SetProperty(ref _ascendingSortMenuText, value); }
        }

        /// <summary>
        /// Gets or sets the text used to override the default menu item text for the Sort Descending command.
        /// </summary>
        public string DescendingSortMenuText
        {
            get { return _descendingSortMenuText; }
            set { SetProperty(ref _descendingSortMenuText, value); }
        }

        /// <summary>
        ///  Gets or sets the text used to override the default menu item text for the Clear Sort command.
        /// </summary>
        public string NoSortMenuText
        {
            get { return _noSortMenuText; }
            set { SetProperty(ref _noSortMenuText, value); }
        }

        /// <summary>
        /// Gets or sets the index of the column specifying the sort.
        /// </summary>
        public int SortColumnIndex
        {
            get { return _sortColumnIndex; }
            // Set this together with SortDirection; on its own it does not clear or apply a sort.
            set { SetProperty(ref _sortColumnIndex, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating the sort direction.
        /// </summary>
        /// <remarks>
        /// <para>To clear a sort, set the <see cref="SortDirection"/> to None.</para>
        /// <para>To sort one of the columns, set the <see cref="SortDirection"/> to Ascending or Descending
        /// and the <see cref="SortColumnIndex"/> to the index of the column.</para>
        /// </remarks>
        public OptionSortDirection SortDirection
        {
            get { return _sortDirection; }
            // Assign None to clear a sort, or Ascending or Descending with a valid SortColumnIndex
            // to sort that column.
            set { SetProperty(ref _sortDirection, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the tabular input opens as a popup that auto closes on losing focus (false) or stays open (true).
        /// </summary>
        public bool StaysOpen
        {
            get { return _staysOpen; }
            set { SetProperty(ref _staysOpen, value); }
        }

        /// <summary>
        /// Gets or sets the horizontal alignment option.
        /// </summary>
        public OptionHorizontalAlignment HorizontalAlignment
        {
            get { return _horizontalAlignment; }
            set { SetProperty(ref _horizontalAlignment, value); }
        }

        /// <summary>
        /// Gets or sets the vertical alignment option.
        /// </summary>
        public OptionVerticalAlignment VerticalAlignment
        {
            get { return _verticalAlignment; }
            set { SetProperty(ref _verticalAlignment, value); }
        }
    }
}
