/*
 * Runs the design point table of a parameter sweep. A single shared form shows one row per design
 * point, one input column per swept parameter and one read-only column per calculator output, and
 * it routes its toolbar and button commands to the shared SrParameterSweepManager. PopulateTable
 * is the hub: sweep, study, settings, topology and session events all end in it, often through
 * BeginInvoke so the grid is touched on the UI thread. Flag fields guard re-entry: isUpdating
 * mutes the grid's edit events during a rebuild, ignoreUiChanges mutes the checkbox handler, and
 * ignoreCommandCompleted stops rebuild commands from starting further rebuilds. Design points are
 * numbered from 1, and design point n sits in grid row n - 1.
 */
using DevComponents.DotNetBar;
using OblaLio.SpecialResultsFoundation;
using OblaLio.SpecialResultsFoundation.TopologyOptimization;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Resources = OblaLio.Properties.Resources;
using ImageResources = OblaLio.Properties.ImageResources;
using DimensionValueType = OblaLio.Geometry.DimensionValueType;
using Accuracy = OblaLio.Geometry.Accuracy;
using static OblaLio.SrDesignParameterHelper;

namespace OblaLio
{
    public partial class DesignPointsForm : ParameterSweepBaseForm
    {
        /// <summary>
        /// Name of the read-only first column holding the "DPn" labels; the click, edit and
        /// formatting handlers treat column index 0 as this column.
        /// </summary>
        private const string designPointColumnName = "designPoint";
        /// <summary>
        /// Shared font set on every cell of the row marked by HighlightDesignPoint.
        /// </summary>
        private static Font activeRowFont = null;
        /// <summary>
        /// Font and colour for calculator output cells whose design point is in DirtyDesignPoints,
        /// so results that need recalculating look different from current ones.
        /// </summary>
        private static Font invalidatedCalcCellFont = null;
        private static System.Drawing.Color invalidatedCalcCellForeColor;
        /// <summary>
        /// Header styles that SetInactiveParameterColumnHeader switches between, depending on
        /// whether a parameter column is inactive for the active study.
        /// </summary>
        private static DataGridViewCellStyle defaultHeaderCellStyle;
        private static DataGridViewCellStyle inactiveParameterHeaderCellStyle;

        /// <summary>
        /// Tooltip that shows a design point's thumbnail while the pointer is over a cell of the
        /// first column.
        /// </summary>
        private SuperTooltip toolTip;
        /// <summary>
        /// Source of all sweep state the form reads and drives: design points, parameters,
        /// calculator outputs, the dirty set and the started, running and complete states.
        /// </summary>
        private SrParameterSweepManager sweepManager;
        /// <summary>
        /// Set while a sweep starts or while rebuild steps are appended, so CommandCompleted
        /// doesn't append another rebuild.
        /// </summary>
        private Flag ignoreCommandCompleted;
        /// <summary>
        /// Set while UpdateUiState writes the checkbox, so the CheckedChanged handler doesn't turn
        /// that write into a command.
        /// </summary>
        private Flag ignoreUiChanges;
        /// <summary>
        /// Set while a row is highlighted; the tooltip handlers do nothing while it is set.
        /// </summary>
        private Flag isHighlightingRow;
        /// <summary>
        /// Set while PopulateTable rebuilds the grid; the validating and end-edit handlers return
        /// at once while it is set.
        /// </summary>
        private Flag isUpdating;
        /// <summary>
        /// True after the form hid itself because the last graphics window closed; the next
        /// solution switch shows the form again.
        /// </summary>
        private bool reopen;
        /// <summary>
        /// True when hiding the form also hid the chart, so the chart can come back when the form
        /// is shown again.
        /// </summary>
        private bool reopenChart;
        /// <summary>
        /// Study the current columns were built for; when the active study differs, PopulateTable
        /// drops every column.
        /// </summary>
        private ISrParameterStudy tableContext;
        /// <summary>
        /// PopulateTable clears the rows when this is true and then sets it back to true;
        /// CellEndEdit sets it false so one rebuild overwrites the rows in place.
        /// </summary>
        private bool clearRows;
        /// <summary>
        /// One-shot request for the next PopulateTable to drop every column; PopulateTable resets
        /// it once the columns are cleared.
        /// </summary>
        private bool clearColumns;
        /// <summary>
        /// Row and column of the current cell, saved before a rebuild and restored after it, so a
        /// refresh keeps the user's position.
        /// </summary>
        private OblaLio.Collections.Pair<int, int> lastActiveCell;
        /// <summary>
        /// Value of the cell when editing began, or null when it didn't parse as a number;
        /// CellEndEdit compares against it to ignore edits that change nothing.
        /// </summary>
        private double? editingCellValue;
        /// <summary>
        /// Column of the parameter opened in AddSrDesignParameterForm for editing; GetColumn reuses
        /// this column once, under the parameter's new column name.
        /// </summary>
        private DataGridViewColumn editColumn;

        public DesignPointsForm()
        {
            InitializeComponent();
        }

        #region Singleton pattern
        private static DesignPointsForm instance = null;

        /// <summary>
        /// Get the singleton instance of this class.
        /// </summary>
        public static DesignPointsForm Instance
        {
            get
            {
                // A disposed form can't be shown again, so a fresh one replaces it.
                if (instance == null || instance.IsDisposed)
                    instance = new DesignPointsForm();

                return instance;
            }
        }
        #endregion Singleton pattern

        public static void ShowForm()
        {
            // The loop body runs once; each path leaves it by return.
            while (true)
            {
                // Already visible: nothing to do, and no study is created.
                if (Instance.Visible)
                    return;

                // Only bring this form up if there is an active study. Try to create a new study if there
                // is no active study.
                if (SrParameterSweepManager.Instance.ActiveStudy == null)
                    SrParameterSweepManager.Instance.AddStudy();

                // Owned by the main form, so it stays above it and is minimised with it.
                Instance.Show(MainForm.Instance);
                return;
            }
        }
        
        internal static void ShowChart()
        {
            // Already visible: the chart is not shown a second time.
            if (SrChart.Instance.Visible)
                return;

            // The show is passed to InvokeHelper to run on the main thread, with this form as the
            // chart's owner.
            InvokeHelper.ExecuteOnMainThread(new Task(() => SrChart.Instance.Show(Instance)));
        }

        #region Command Registration and Manipulation
        /// <summary>
        /// Names that link the static UI commands, the buttons bound in SetUICommands and their
        /// handlers.
        /// </summary>
        private const string addParameterCommandName = "AddParameter";
        private const string removeParameterCommandName = "RemoveParameter";
        private const string editParameterCommandName = "EditParameter";
        private const string clearParametersCommandName = "ClearParameters";
        private const string showChartCommandName = "ShowChart";
        private const string parameterSweepSaveResultsCommandName = "ParameterSweepSaveResults";
        private const string parameterSweepStartCommandName = "ParameterSweepStart";
        private const string parameterSweepResetCommandName = "ParameterSweepReset";
        private const string parameterSweepCloseCommandName = "ParameterSweepClose";

        /// <summary>
        /// One entry per command: name, toolbar image (null for the three buttons under the grid),
        /// then functions giving the text and hint. Because these are functions, the resource
        /// strings are read again each time they are called.
        /// </summary>
        private static ICollection<Tuple<string, Bitmap, Func<string>, Func<string>>> commandInfo = new List<Tuple<string, Bitmap, Func<string>, Func<string>>>()
        {
            new Tuple<string, Bitmap, Func<string>, Func<string>>(addParameterCommandName, ImageResources.SrAdd16, 
                ()=> Resources.DesignPointFormAddParamCommandText, ()=> Resources.DesignPointFormAddParamCommandHint),
            
            new Tuple<string, Bitmap, Func<string>, Func<string>>(removeParameterCommandName, ImageResources.SrRemove16, 
                ()=> Resources.DesignPointFormRemoveParamCommandText, ()=> Resources.DesignPointFormRemoveParamCommandHint),
            
            new Tuple<string, Bitmap, Func<string>, Func<string>>(editParameterCommandName, ImageResources.SrEdit16, 
                ()=> Resources.DesignPointFormEditParamCommandText, ()=> Resources.DesignPointFormEditParamCommandHint),
            
            new Tuple<string, Bitmap, Func<string>, Func<string>>(clearParametersCommandName, ImageResources.SrClear16, 
                ()=> Resources.DesignPointFormClearCommandText, ()=> Resources.DesignPointFormClearCommandHint),
            
            new Tuple<string, Bitmap, Func<string>, Func<string>>(showChartCommandName, ImageResources.SrCalculation, 
                ()=> Resources.DesignPointFormShowChartCommandText, ()=> Resources.DesignPointFormShowChartCommandHint),
            
            new Tuple<string, Bitmap, Func<string>, Func<string>>(parameterSweepSaveResultsCommandName, ImageResources.SrSave16, 
                ()=> Resources.DesignPointFormSaveResultsCommandText, ()=>Resources.DesignPointFormSaveResultsCommandHint),

            new Tuple<string, Bitmap, Func<string>, Func<string>>(parameterSweepStartCommandName, null,
                ()=>OblaLio.Properties.Resources.ParameterSweepStartCommandText, ()=>OblaLio.Properties.Resources.ParameterSweepStartCommandHint),
            
            new Tuple<string, Bitmap, Func<string>, Func<string>>(parameterSweepResetCommandName, null,
                ()=>OblaLio.Properties.Resources.ParameterSweepResetCommandText, ()=>OblaLio.Properties.Resources.ParameterSweepResetCommandHint),
            
            new Tuple<string, Bitmap, Func<string>, Func<string>>(parameterSweepCloseCommandName, null,
                ()=>OblaLio.Properties.Resources.ParameterSweepCloseCommandText, ()=>OblaLio.Properties.Resources.ParameterSweepCloseCommandHint),
        };

        /// <summary>
        /// Creates every command once per type. Each command's ChangeLanguage handler calls the
        /// text and hint functions again, so the labels follow the current language.
        /// </summary>
        static DesignPointsForm()
        {
            foreach (var item in commandInfo)
            {
                var cmd = UICommandHelper.CreateInvariantCommand(item.Item1, item.Item3(), item.Item2, item.Item4(), null);
                cmd.ChangeLanguage += (o, e) =>
                {
                    cmd.Text = item.Item3();
                    cmd.Hint = item.Item4();
                };
            }
        }

        /// <summary>
        /// Binds the buttons to the shared commands and connects the handlers. The Disposed handler
        /// repeats each call with false, so the commands stop calling into a disposed form; a new
        /// instance registers its own handlers.
        /// </summary>
        private void SetUICommands()
        {
            while (true)
            {
                UICommandManager.Instance.SetUICommand(this.addButton, addParameterCommandName);
                UICommandManager.Instance.SetUICommand(this.removeButton, removeParameterCommandName);
                UICommandManager.Instance.SetUICommand(this.editButton, editParameterCommandName);
                UICommandManager.Instance.SetUICommand(this.clearButton, clearParametersCommandName);
                UICommandManager.Instance.SetUICommand(this.showChartButton, showChartCommandName);
                UICommandManager.Instance.SetUICommand(this.saveResultsButton, parameterSweepSaveResultsCommandName);
                UICommandManager.Instance.SetUICommand(this.startPauseButton, parameterSweepStartCommandName);
                UICommandManager.Instance.SetUICommand(this.resetButton, parameterSweepResetCommandName);
                UICommandManager.Instance.SetUICommand(this.closeButton, parameterSweepCloseCommandName);

                UICommandHelper.SetCommandHandlers(addParameterCommandName, AddParameter_Execute, AddParameter_Update, true);
                UICommandHelper.SetCommandHandlers(removeParameterCommandName, RemoveParameter_Execute, RemoveParameter_Update, true);
                UICommandHelper.SetCommandHandlers(editParameterCommandName, EditParameter_Execute, EditParameter_Update, true);
                UICommandHelper.SetCommandHandlers(clearParametersCommandName, ClearParameters_Execute, ClearParameters_Update, true);
                UICommandHelper.SetCommandHandlers(showChartCommandName, ShowChart_Execute, ShowChart_Update, true);
                UICommandHelper.SetCommandHandlers(parameterSweepSaveResultsCommandName, SaveResults_Execute, SaveResults_Update, true);
                UICommandHelper.SetCommandHandlers(parameterSweepStartCommandName, ParameterSweepStart_Execute, ParameterSweepStart_Update, true);
                UICommandHelper.SetCommandHandlers(parameterSweepResetCommandName, ParameterSweepReset_Execute, ParameterSweepReset_Update, true);
                UICommandHelper.SetCommandHandlers(parameterSweepCloseCommandName, ParameterSweepClose_Execute, ParameterSweepClose_Update, true);

                this.Disposed += ((o, e) =>
                {
                    UICommandManager.Instance.UnsetUICommand(this.addButton);
                    UICommandManager.Instance.UnsetUICommand(this.removeButton);
                    UICommandManager.Instance.UnsetUICommand(this.editButton);
                    UICommandManager.Instance.UnsetUICommand(this.clearButton);
                    UICommandManager.Instance.UnsetUICommand(this.showChartButton);
                    UICommandManager.Instance.UnsetUICommand(this.saveResultsButton);
                    UICommandManager.Instance.UnsetUICommand(this.startPauseButton);
                    UICommandManager.Instance.UnsetUICommand(this.resetButton);
                    UICommandManager.Instance.UnsetUICommand(this.closeButton);

                    UICommandHelper.SetCommandHandlers(addParameterCommandName, AddParameter_Execute, AddParameter_Update, false);
                    UICommandHelper.SetCommandHandlers(removeParameterCommandName, RemoveParameter_Execute, RemoveParameter_Update, false);
                    UICommandHelper.SetCommandHandlers(editParameterCommandName, EditParameter_Execute, EditParameter_Update, false);
                    UICommandHelper.SetCommandHandlers(clearParametersCommandName, ClearParameters_Execute, ClearParameters_Update, false);
                    UICommandHelper.SetCommandHandlers(showChartCommandName, ShowChart_Execute, ShowChart_Update, false);
                    UICommandHelper.SetCommandHandlers(parameterSweepSaveResultsCommandName, SaveResults_Execute, SaveResults_Update, false);
                    UICommandHelper.SetCommandHandlers(parameterSweepStartCommandName, ParameterSweepStart_Execute, ParameterSweepStart_Update, false);
                    UICommandHelper.SetCommandHandlers(parameterSweepResetCommandName, ParameterSweepReset_Execute, ParameterSweepReset_Update, false);
                    UICommandHelper.SetCommandHandlers(parameterSweepCloseCommandName, ParameterSweepClose_Execute, ParameterSweepClose_Update, false);
                });

                break;
            }
        }
        #endregion Command Registration and Manipulation
        /// <summary>
        /// Only the checkbox gets its resources reapplied on a language change; the command buttons
        /// get their new text through ChangeLanguage.
        /// </summary>
        private void LanguageChanged()
        {
            var manager = new System.ComponentModel.ComponentResourceManager(typeof(DesignPointsForm));
            manager.ApplyResources(this.multiDimensionalSweepCheckBox, "multiDimensionalSweepCheckBox");
        }

        /// <summary>
        /// A change in the user settings can change display units, so the table is rebuilt and the
        /// chart is told through UnitsChanged.
        /// </summary>
        private void Default_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // We don't want to get this event while the designer is initializing this form or form is closed.
            if (!Visible || SessionCore.SessionCore.IsExitingApp)
                return;

            PopulateTable();
            SrChart.Instance.UnitsChanged = true;
        }

        private void CalculatorValuesUpdated(object sender, EventArgs e)
        {
            // Queued with BeginInvoke so the grid is updated on the form's UI thread, whatever
            // thread raised the event.
            BeginInvoke(new Task(PopulateTable));
        }

        /// <summary>
        /// Clears the flag so the chart is not reopened when the form is shown again.
        /// </summary>
        internal void ResetReopenChartFlag()
        {
            reopenChart = false;
        }

        private void AfterLastWindowRemoved(object sender, SubjectEventArgs<GraphicsWindow> e)
        {
            // Nothing to do unless the form is open.
            if (!Visible)
                return;

            // Hides the form but remembers that it was open, so SolutionManager_SwitchingSolutions
            // can show it again.
            Hide();
            reopen = true;
        }

        private void SolutionManager_SwitchingSolutions(object sender, EventArgs e)
        {
            // Reopens only if it was hidden by the last window closing and there is still an
            // active study; both flags are then cleared in every case.
            if (reopen && sweepManager.ActiveStudy != null)
                ShowForm();

            reopen = false;
            reopenChart = false;
        }

        private void ToolStrip1_MouseDown(object sender, MouseEventArgs e)
        {
            while (true)
            {
                // Only the left button drags the form.
                if (e.Button != MouseButtons.Left)
                    return;
                
                // A press on a toolbar item belongs to that item, so no drag starts.
                foreach (var baseItem in toolBar.Items)
                {
                    if (((DevComponents.DotNetBar.BaseItem)baseItem).DisplayRectangle.Contains(e.Location))
                        return;
                }

                // A press on an empty part of the toolbar drags the whole form.
                Drag();
                return;
            }
        }

        /// <summary>
        /// Enabling or disabling topology optimization changes which calculators give output
        /// columns, so the header styles are refreshed and the columns are rebuilt from scratch.
        /// </summary>
        private void ApolloTopologyOptimization_EnabledChanged(object sender, EventArgs e)
        {
            SetInactiveParameterColumnHeaders();
            clearColumns = true;
            PopulateTable();
        }

        /// <summary>
        /// Topology settings, the active optimization and parameter changes can all change which
        /// parameters are inactive, so only the headers are restyled.
        /// </summary>
        private void TopologyOptimizationSessionManager_SettingsChanged(object sender, EventArgs e)
        {
            SetInactiveParameterColumnHeaders();
        }

        private void TopologyOptimizationSessionManager_ActiveTopologyOptimizationChanged(object sender, ActiveTopologyOptimizationChangedEventArgs e)
        {
            SetInactiveParameterColumnHeaders();
        }

        private void SweepManager_ParameterChanged(object sender, EventArgs e)
        {
            SetInactiveParameterColumnHeaders();
        }

        private void SweepReset(object sender, EventArgs e)
        {
            // Queued to the UI thread: rebuild, then mark the current step, which
            // HighlightDesignPoint does only while a sweep runs.
            BeginInvoke(new Task(() =>
            {
                PopulateTable();
                HighlightDesignPoint(sweepManager.CurrentStep);
            }));
        }

        private void ActiveStudyChanged(object sender, EventArgs e)
        {
            // A hidden form ignores study changes; showing it runs PopulateTable anyway.
            if (!Visible)
                return;

            // Calls PopulateTable on the UI thread: queued with BeginInvoke when raised on another
            // thread, run at once otherwise.
            if (InvokeRequired)
                BeginInvoke(new Task(ActiveStudyChangedImpl));
            else
                ActiveStudyChangedImpl();
        }

        private void ActiveStudyChangedImpl()
        {
            // The new study can have different parameters, so the columns are dropped before the
            // rebuild.
            clearColumns = true;
            PopulateTable();
            HighlightDesignPoint(sweepManager.CurrentStep);
        }

        private void SweepCompleted(object sender, EventArgs e)
        {
            // When the sweep ends the label switches to the completion text and the checkbox state
            // is refreshed.
            BeginInvoke(new Task(() =>
            {
                SetCurrentDesignPointLabel();
                UpdateUiState();
            }));
        }

        private void CurrentStepChanged(object sender, EventArgs e)
        {
            // Each new step moves the label and the highlight to that design point.
            BeginInvoke(new Task(() =>
            {
                SetCurrentDesignPointLabel();
                HighlightDesignPoint(sweepManager.CurrentStep);
            }));
        }

        /// <summary>
        /// Points the label and the current cell at sweepManager.CurrentStep, or hides the label
        /// when the table is empty.
        /// </summary>
        private void SetCurrentDesignPointLabel()
        {
            while(true)
            { 
                // An empty table has no design point to name.
                if (designPointsGridView.Rows.Count == 0)
                {
                    currentDesignPointLabel.Visible = false;
                    return;
                }

                var designPointId = sweepManager.CurrentStep;

                // The current cell moves only when the step fits the rows and there are columns;
                // for example, step 3 with 5 rows selects row 2.
                if (designPointsGridView.Rows.Count >= designPointId && designPointsGridView.Columns.Count > 0)
                    designPointsGridView.CurrentCell = designPointsGridView.Rows[(designPointId - 1)].Cells[designPointColumnName];

                currentDesignPointLabel.Visible = true;
                // Shows the completion text once the sweep is complete, otherwise "DP" label text
                // plus the step number.
                currentDesignPointLabel.Text = sweepManager.SweepComplete ? Resources.DesignPointFormSweepComplete : $"{Resources.DesignPointFormDpLabel} {designPointId}";
                break;
            }
        }

        /// <summary>
        /// After any session command that adds an undo step, appends a step that rebuilds the
        /// design points and the table, so the table keeps up with edits to the model.
        /// </summary>
        private void CommandCompleted(object sender, CommandCommittedEventArgs e)
        {
            while(true)
            {
                // Commands without an undo step, and those raised while the flag is set, are
                // ignored.
                if (!e.UndoStepAdded || ignoreCommandCompleted)
                    break;

                // The flag is set while appending, so a CommandCompleted raised during the append
                // returns at once instead of appending again.
                using (new SetFlag(ignoreCommandCompleted))
                {
                    Session.Current.AppendCommand(Resources.DesignPointFormUpdateDps, new Task(() =>
                    {
                        sweepManager.RebuildDesignPoints();
                        PopulateTable();
                    }));
                }

                break;
            }
        }

        /// <summary>
        /// The manager is active only while the form is visible. Hiding also hides the dialogs the
        /// form opened and clears the active study; showing rebuilds the table.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            sweepManager.IsActive = Visible;

            if (!Visible)
            {
                // The add-parameter form belongs to this form's workflow and would be left with no
                // table to update.
                if (AddSrDesignParameterForm.IsVisible)
                    AddSrDesignParameterForm.Instance.Hide();

                if (SrChart.Instance.Visible)
                {
                    // The chart is hidden with the form, and reopenChart records that it was open.
                    SrChart.Instance.Hide();
                    reopenChart = true;
                }

                sweepManager.ClearActiveStudy();

                return;
            }

            // Shown: rebuild, since events that arrive while hidden are ignored.
            PopulateTable();

            // The chart comes back only when the form returns after the last window closed and the
            // chart had been open.
            if (reopen && reopenChart)
            {
                ShowChart();
                reopenChart = false;
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            // Closes from other causes, such as the app exiting, go ahead normally.
            if (e.CloseReason != CloseReason.UserClosing)
                return;

            // A user close hides the form and cancels the close, so the single instance stays
            // alive for the next ShowForm.
            Hide();

            e.Cancel = true;
        }

        /// <summary>
        /// Units of the active window's document, or null when there is no active window or the
        /// document has no context; PopulateTable does nothing while this is null.
        /// </summary>
        private OblaLio.Numeric.IUnits Units
        {
            get
            {
                if (InteractionWindow.ActiveWindow == null)
                    return null;

                var doc = InteractionWindow.ActiveWindow.Document;
                var context = DocManager.Instance.GetContext(doc);
                return context == null ? null : DocumentUnitHelper.GetDocumentUnits(context).Units;
            }
        }

        /// <summary>
        /// Mark all calculator instances belonging to all design points as dirty due to change in 
        /// the Apollo calculator instance. The corresponding output value in the table will then be
        /// marked to be updated.
        /// </summary>
        public void InvalidateAllCalculatorValues()
        {
            while (true)
            {
                // Row index i holds design point i + 1.
                foreach (DataGridViewRow row in designPointsGridView.Rows)
                    InvalidateDesignPointCalculatorValues(row.Index + 1);

                break;
            }
        }

        /// <summary>
        /// Mark value that belongs to all the calculator instance belonging to a specific design point as dirty
        /// due to change in the Apollo calculator instance. The corresponding output value in the table will then be
        /// marked to be updated.
        /// </summary>
        public void InvalidateDesignPointCalculatorValues(int designPoint)
        {
            while(true)
            { 
                // Design point n is in grid row n - 1.
                var rowIndex = designPoint - 1;

                foreach (var cell in designPointsGridView.Rows[rowIndex].Cells)
                {
                    var col = ((DataGridViewCell)cell).OwningColumn;
                    // The design point is added to the dirty set once, and only if the table has
                    // at least one calculator column; the check on Contains keeps the set free of
                    // repeats.
                    if (col.Tag is ISpecialResultsCalculation && !sweepManager.DirtyDesignPoints.Contains(designPoint))
                        sweepManager.DirtyDesignPoints.Add(designPoint);
                }

                break;
            }
        }

        /// <summary>
        /// This will mark value that belongs to all the calculator instances belonging to a specific
        /// design point in where a design parameter is modified as dirty
        /// due to change in the Apollo calculator instance. The corresponding output value in the table will then be
        /// marked to be updated.
        /// </summary>
        public void InvalidateDesignPointCalculatorValues(SrDesignParameter modifiedParameter, int parameterStep)
        {
            while(true)
            { 
                // DesignPoints maps each design point number to its (parameter, step) pairs; every
                // design point that uses the edited value is marked dirty.
                foreach (var designPointPart in sweepManager.DesignPoints)
                {
                    foreach (var pair in designPointPart.Value)
                    {
                        // For example, changing step 2 of parameter P marks every design point
                        // whose pairs include (P, 2).
                        if (pair.First == modifiedParameter && pair.Second == parameterStep)
                            InvalidateDesignPointCalculatorValues(designPointPart.Key);
                    }
                }

                break;
            }
        }

        /// <summary>
        /// Highlight the corresponding design point row/column and all values in the table when the 
        /// sweepManager.CurrentStep changed, which is when the UI is updated to for the users to see
        /// which combination is that step now.
        /// </summary>
        public void HighlightDesignPoint(int designPoint, bool force = false)
        {
            // The loop body runs once; every exit is a break.
            while (true)
            {
                // Outside a running sweep, highlighting happens only when force is passed, as a
                // double-click does.
                if (!force && !sweepManager.SweepRunning)
                    break;

                // isHighlightingRow is set while the current cell moves, so the tooltip handlers
                // stay quiet during the change.
                using (new SetFlag(isHighlightingRow))
                {
                    var rowIndex = designPoint - 1;
                    // Moving the current cell to the label column selects and scrolls to that
                    // design point's row.
                    designPointsGridView.CurrentCell = designPointsGridView.Rows[rowIndex].Cells[designPointColumnName];

                    foreach (DataGridViewCell cell in designPointsGridView.Rows[rowIndex].Cells)
                    {
                        // Each cell gets a dark orange background and the active row font through
                        // its own style.
                        cell.Style.BackColor = System.Drawing.Color.DarkOrange;
                        cell.Style.Font = activeRowFont;
                    }
                }

                break;
            }
        }

        #region Table Population
        /// <summary>
        /// Finds or creates a column. A matching name, or the column being edited, is reused with
        /// its tag replaced; otherwise a new column is made from cellTemplate.
        /// </summary>
        private DataGridViewColumn GetColumn(DataGridViewCell cellTemplate, object tag, string columnName, bool insert)
        {
            var insertionSpot = -1;
            DataGridViewColumn retVal = null;

            foreach (DataGridViewColumn column in designPointsGridView.Columns)
            {
                // Keeps scanning after a match, so insertionSpot ends at the last parameter
                // column.
                if (column.Tag is SrDesignParameter)
                    insertionSpot = column.Index;

                if (retVal != null)
                    continue;

                // The column being edited takes the new name, even if its parameter's name
                // changed, so it keeps its place; editColumn is cleared so the swap happens only
                // once.
                if (editColumn != null && column == editColumn)
                {
                    editColumn.Name = columnName;
                    retVal = column;
                    editColumn = null;
                }
                else if (columnName == column.Name)
                    retVal = column;
            }

            // The tag is replaced, since the parameter or calculator object behind an existing
            // column can be a new instance after a rebuild.
            if (retVal != null)
            {
                retVal.Tag = tag;
                return retVal;
            }

            // The aesthetic preference is that the input parameters are followed by the
            // output parameters, so we will insert new columns after the last input
            // parameter.
            var newColumn = new DataGridViewColumn() { Tag = tag, Name = columnName, CellTemplate = cellTemplate };

            // For example, with columns designPoint, P1, P2, Calc1, insertionSpot is 2, so a new
            // parameter column goes in at 3, ahead of Calc1; without insert, or with no parameter
            // column yet, it goes at the end.
            if (insert && insertionSpot >= 0 && insertionSpot <= (designPointsGridView.Columns.Count - 1))
                designPointsGridView.Columns.Insert(insertionSpot + 1, newColumn);
            else
                designPointsGridView.Columns.Add(newColumn);

            return newColumn;
        }

        /// <summary>
        /// Writes a value into row rowIndex, adding a row when rowIndex is past the last row, then
        /// advances rowIndex for the next call.
        /// </summary>
        private void AddRow(object cellValue, string columnName, ref int rowIndex)
        {
            while (true)
            {
                // For example, with 2 rows, rowIndex 2 adds a third row and writes into it;
                // rowIndex 1 overwrites the second row.
                if (rowIndex > (designPointsGridView.Rows.Count - 1))
                {
                    var row = designPointsGridView.Rows.Add();
                    designPointsGridView.Rows[row].Cells[columnName].Value = cellValue;
                }
                else
                    designPointsGridView.Rows[rowIndex].Cells[columnName].Value = cellValue;

                rowIndex++;
                break;
            }
        }

        /// <summary>
        /// Removes columns whose tag is an IEvaluation that is no longer alive or that belongs to a
        /// context other than the active window's.
        /// </summary>
        private void RemoveDeadColumns(IInteractionWindow activeWindow)
        {
            while (true)
            {
                // With no evaluation context nothing can be compared, so every column stays.
                var activeContext = activeWindow.EvalContext;
                if (activeContext == null)
                    break;

                // If a parameter is created on one window and then we switch over to another window,
                // then the context of the owning DataGridViewColumn will be wrong. We will remove those
                // columns for now. We don't know yet how to clean up the design points that might have
                // those parameter values.
                var activeStudy = SrParameterSweepManager.Instance.ActiveStudy;
                // Dead columns are collected first, since the collection can't be changed while it
                // is being enumerated.
                var deadColumns = new HashSet<DataGridViewColumn>();
                foreach (DataGridViewColumn column in designPointsGridView.Columns)
                {
                    var nomObj = column.Tag as IEvaluation;
                    if (nomObj != null)
                    {
                        if (!NominalHelper.IsAlive(nomObj) || nomObj.Context != activeContext)
                            deadColumns.Add(column);
                    }
                }

                foreach (var col in deadColumns)
                    designPointsGridView.Columns.Remove(col);

                break;
            }
        }

        /// <summary>
        /// Rebuilds the grid from the sweep manager: label column, one column per parameter with
        /// values by design point, then calculator output columns. Rows and columns are kept or
        /// cleared according to clearRows, clearColumns and the study; the current cell is restored
        /// at the end.
        /// </summary>
        public void PopulateTable()
        {
            while (true)
            {
                // Re-entry while a rebuild runs, and rebuilds of a hidden form, are skipped.
                if (!Visible || isUpdating)
                    break;

                // Without document units, values can't be formatted or converted.
                if (Units == null)
                    break;

                var window = InteractionWindow.ActiveWindow;
                var activeStudy = sweepManager.ActiveStudy;

                // While isUpdating is set, the validating and end-edit events that the rebuild
                // raises return early.
                using (new SetFlag(isUpdating))
                {
                    //can't have DataGridCell in edit mode when clearing the
                    //the datagrid view
                    designPointsGridView.CancelEdit();
                    designPointsGridView.EndEdit();

                    // There is no window or there are no active parameters, so we clear all the information in this form.
                    if (window == null || !activeStudy.IsAlive() || !sweepManager.Parameters.Any())
                    {
                        // No window, no live study or no parameters: everything is emptied, and
                        // the form hides when there is no study at all.
                        sweepManager.CalculatorOutputs.Clear();
                        designPointsGridView.Rows.Clear();
                        designPointsGridView.Columns.Clear();
                        lastActiveCell = new OblaLio.Collections.Pair<int, int>();
                        UpdateUiState();
                        tableContext = null;

                        if (activeStudy == null)
                            Hide();

                        break;
                    }

                    // The position is saved before the rows are cleared.
                    var column = designPointsGridView.CurrentCell;
                    if (column != null)
                        lastActiveCell = new OblaLio.Collections.Pair<int, int>(column.RowIndex, column.ColumnIndex);

                    // clearRows is false only for the rebuild that follows CellEndEdit, which
                    // overwrites the rows in place.
                    if (this.clearRows)
                        designPointsGridView.Rows.Clear();

                    this.clearRows = true;
                    // Columns are dropped on request, for a different study, or when the study's
                    // context no longer matches the active window; otherwise only dead columns are
                    // removed.
                    if (this.clearColumns || this.tableContext != activeStudy || ((IEvaluation)activeStudy).Context != window.EvalContext)
                    {
                        designPointsGridView.Columns.Clear();
                        this.clearColumns = false;
                    }
                    else
                        RemoveDeadColumns(window);

                    // Remembers the study these columns belong to for the next comparison.
                    tableContext = activeStudy;

                    DataGridViewCell cellTemplate = new DataGridViewTextBoxCell();
                    DataGridViewColumn designPointColumn = null;

                    // The label column is only created when there are design points; after a full
                    // clear it is created first, so it lands at index 0.
                    if (sweepManager.DesignPoints.Any())
                    {
                        designPointColumn = GetColumn(cellTemplate, null, designPointColumnName, false);
                        designPointColumn.HeaderText = Resources.DesignPointFormDpColHeader;
                        designPointColumn.ReadOnly = true;
                    }

                    bool isFirstDesignPoint = true;
                    int rowIndex = 0;
                    // rowIndex walks the rows in design point order; row holds the current design
                    // point's row for the parameter values.
                    foreach (var designPointPart in sweepManager.DesignPoints)
                    {
                        var row = rowIndex;
                        // The label is "DP" plus the design point number, e.g. "DP4".
                        AddRow($"DP{designPointPart.Key}", designPointColumnName, ref rowIndex);
                        foreach (var pair in designPointPart.Value)
                        {
                            var param = pair.First;
                            var step = pair.Second;
                            // The moniker text and ValueId are joined by an underscore, e.g. X and
                            // 2 give X_2; the same name finds the same column on later rows and
                            // rebuilds.
                            var paramColumnName = $"{param.Definition.ReferenceMoniker.ToString()}_{param.ValueId}";
                            designPointColumn = GetColumn(cellTemplate, param, paramColumnName, true);

                            if (isFirstDesignPoint)
                            {// Need to do the work below only for one time for all design points.
                                SetParameterColumnHeaderText(designPointColumn, param);
                                SetInactiveParameterColumnHeader(activeStudy, designPointColumn);
                            }

                            // A cell holds the parameter's value at the step this design point
                            // uses.
                            designPointsGridView.Rows[row].Cells[designPointColumn.Name].Value = param.Values[step];
                        }

                        // The column headers only need to be set up for the first design point; they apply to all design points.
                        // This is cleared only after the inner loop so that all parameter columns of the first design point are handled.
                        isFirstDesignPoint = false;
                    }

                    // A new grey template is made, so output columns look apart from input
                    // columns.
                    cellTemplate = new DataGridViewTextBoxCell();
                    DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
                    cellStyle.BackColor = System.Drawing.Color.LightGray;
                    cellTemplate.Style = cellStyle;

                    // The outputs come from the current solution, or from the solutions returned
                    // for an active topology optimization.
                    ICollection<ISpecialResultsSolution> solutions = new List<ISpecialResultsSolution> { MainForm.Instance.SpecialResults.SolutionManager.CurrentSolution };
                    if (SpecialResultsCalculatorHelper.TryGetActiveTopoOptSolution(activeStudy.Context.Document, out var topoOptSol))
                        solutions = topoOptSol;

                    foreach (var solution in solutions)
                    {
                        foreach (var calc in solution.GetChildren<ISpecialResultsCalculation>())
                        {
                            // All-modal-frequencies calculators get no column; CheckAnyCalcs
                            // ignores them too.
                            if (ApolloCalculatorHelper.IsAllModalFrequenciesCalc(calc))
                                continue;

                            // Output columns are named by the calculator moniker and appended
                            // after the parameter columns, since insert is false.
                            designPointColumn = GetColumn(cellTemplate, calc, calc.Moniker.ToString(), false);
                            string displayName = calc.Name;
                            string unit = GetCalculatorUnitStr(calc);
                            if (!string.IsNullOrEmpty(unit))
                                displayName += " (" + unit + ")";

                            designPointColumn.HeaderText = displayName;
                            designPointColumn.ReadOnly = true;
                            // Outputs are stored by design point number; for example, an entry for
                            // design point 3 goes to row 2, adding rows if needed.
                            if (sweepManager.CalculatorOutputs.TryGetValue(calc, out var designPointOutputMap))
                            {
                                foreach (var designPointOutputPair in designPointOutputMap)
                                {
                                    rowIndex = designPointOutputPair.Key - 1;
                                    AddRow(designPointOutputPair.Value, designPointColumn.Name, ref rowIndex);
                                    // Values of dirty design points are still shown, with the
                                    // invalidated font and colour.
                                    if (sweepManager.DirtyDesignPoints.Contains(designPointOutputPair.Key))
                                    {
                                        var cell = designPointsGridView.Rows[(designPointOutputPair.Key - 1)].Cells[designPointColumn.Name];
                                        cell.Style.Font = invalidatedCalcCellFont;
                                        cell.Style.ForeColor = invalidatedCalcCellForeColor;
                                    }
                                }
                            }
                        }
                    }

                    // The old position is restored only if it still exists; for example, with 3
                    // rows a saved row index of 4 is skipped.
                    if (designPointsGridView.Rows.Count > lastActiveCell.First && designPointsGridView.Columns.Count > lastActiveCell.Second)
                        designPointsGridView.CurrentCell = designPointsGridView.Rows[lastActiveCell.First].Cells[lastActiveCell.Second];

                    UpdateUiState();
                }

                break;
            }
        }

        /// <summary>
        /// Header is the parameter's display string, plus the unit in brackets when there is one.
        /// </summary>
        private void SetParameterColumnHeaderText(DataGridViewColumn column, ISrDesignParameter param)
        {
            var text = GetString(param);
            var unitStr = GetUnitStr(param);
            if (!string.IsNullOrEmpty(unitStr))
                text += " (" + unitStr + ")";

            column.HeaderText = text;
        }

        /// <summary>
        /// Restyles every column's header; SetInactiveParameterColumnHeader passes over columns not
        /// tagged with a parameter.
        /// </summary>
        private void SetInactiveParameterColumnHeaders()
        {
            while (true)
            {
                if (!Visible)
                    break;

                var activeStudy = sweepManager.ActiveStudy;

                foreach (DataGridViewColumn column in designPointsGridView.Columns)
                    SetInactiveParameterColumnHeader(activeStudy, column);

                break;
            }
        }

        /// <summary>
        /// Styles one parameter column's header and tooltip by whether the study lists it as
        /// inactive.
        /// </summary>
        private void SetInactiveParameterColumnHeader(ISrParameterStudy activeStudy, DataGridViewColumn column)
        {
            while(true)
            { 
                var param = column.Tag as ISrDesignParameter;
                if (param == null)
                    break;

                // The inactive parameters are asked for each call, so the result follows the
                // study's current state.
                var inactiveParameters = SrDesignParameterHelper.GetInactiveParameters(activeStudy);
                if (inactiveParameters != null && inactiveParameters.TryGetValue(param, out var reason))
                {
                    column.HeaderCell.Style.ApplyStyle(inactiveParameterHeaderCellStyle);
                    SetParameterColumnHeaderText(column, param);

                    // "Inactive" and text in brackets are displayed on separate lines to it is easier for users to read.
                    column.HeaderText += "\r\n[" + Resources.Inactive + "]";
                    // The tooltip repeats the header, including the inactive marker, and adds the
                    // reason on a new line.
                    column.ToolTipText = column.HeaderText + "\r\n" + reason;
                }
                else
                {
                    column.HeaderCell.Style.ApplyStyle(defaultHeaderCellStyle);
                    SetParameterColumnHeaderText(column, param);
                    // The header text is set just above, but an empty string guards against a null
                    // tooltip.
                    column.ToolTipText = column.HeaderText ?? "";
                }

                break;
            }
        }

        /// <summary>
        /// Syncs the checkbox with the study and repaints the form and its children; a hidden form
        /// is skipped.
        /// </summary>
        private void UpdateUiState()
        {
            while(true)
            { 
                if (!Visible)
                   break;

                // The flag stops the CheckedChanged handler from turning this write back into a
                // command.
                using (new SetFlag(ignoreUiChanges))
                {
                    var study = sweepManager.ActiveStudy;
                    multiDimensionalSweepCheckBox.Checked = study.IsAlive() && study.MultiDimensionalSweep;
                }

                // Invalidate(true) repaints the child controls, buttons included.
                Invalidate(true);
                break;
            }
        }

        #endregion Table Population

        /// <summary>
        /// True if any selected column is a parameter column; label and output columns don't count.
        /// </summary>
        private bool IsColumnSelected
        {
            get
            {
                while(true)
                { 
                    foreach (DataGridViewColumn selectedCol in designPointsGridView.SelectedColumns)
                    {
                        if (selectedCol.Tag is SrDesignParameter)
                            return true;
                    }

                    break;
                }
                return false;
            }
        }

        /// <summary>
        /// Deletes the parameters of the selected columns inside one session command, so the whole
        /// removal is one undo step.
        /// </summary>
        private void DeleteSelectedColumns()
        {
            Session.Current.ExecuteCommand(Resources.DesignPointFormDeleteParameter, new Task(() =>
            {
                var paramSet = new HashSet<ISrDesignParameter>();

                foreach (DataGridViewColumn selectedCol in designPointsGridView.SelectedColumns)
                {
                    var param = selectedCol.Tag as SrDesignParameter;
                    // The set keeps each parameter once, since several selected columns may share
                    // a parameter.
                    if (param != null && !paramSet.Contains(param))
                    {
                        paramSet.Add(param);
                        designPointsGridView.Columns.Remove(selectedCol);
                    }
                }

                // The sweep manager deletes the collected parameters in one call, after their
                // columns are gone.
                sweepManager.DeleteParameters(paramSet);
            }));
        }
        private void DesignPointsGridView_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Only the label column shows thumbnails, and the header row (index -1) is skipped.
            if (e.ColumnIndex != 0)
                return;

            if (e.RowIndex < 0)
                return;

            ShowToolTip(sender, e.RowIndex);
        }

        private void DesignPointsGridView_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            while (true)
            {
                // Nothing to hide when no tooltip is shown, and a highlight in progress leaves the
                // tooltip alone.
                if (!toolTip.IsTooltipVisible || isHighlightingRow)
                    break;

                // The image is cleared before hiding so the next tooltip does not show a stale
                // thumbnail.
                toolTip.GetSuperTooltip(designPointsGridView).BodyImage = null;
                toolTip.HideTooltip();

                break;
            }
        }

        private void ShowToolTip(object sender, int row)
        {
            while (true)
            {
                // A tooltip already shown stays, and none is shown during a highlight.
                if (toolTip.IsTooltipVisible || isHighlightingRow)
                    break;

                var designPointId = row + 1;
                var image = sweepManager.GetThumbnail(designPointId);
                // A design point with no thumbnail shows no tooltip.
                if (image == null)
                    break; // Nothing to show

                // The tooltip is placed at the bottom-right corner of the design point's label
                // cell, converted to screen coordinates.
                var cellRect = designPointsGridView.GetCellDisplayRectangle(0, row, false); 
                var tooltipPoint = designPointsGridView.PointToScreen(new Point(cellRect.Right, cellRect.Bottom));
                // The (y - 2) below is needed because for some reason the tooltip does not appear if the given point
                // is exactly at the bottom of the control.
                // The (x - 5) is just a small artificial offset to make the tooltip appear enmeshed within the control.
                tooltipPoint = new Point(tooltipPoint.X - ApplicationHelper.Instance.ScaleDpiValue(5),
                                         tooltipPoint.Y - ApplicationHelper.Instance.ScaleDpiValue(2));

                // Set the tooltip header to indicate to which design point the picture belongs to.
                var tooltipText = string.Format("{0} {1}", Resources.DesignPointFormDpLabel, designPointId);
                var tooltipInfo = toolTip.GetSuperTooltip(designPointsGridView);
                tooltipInfo.HeaderText = tooltipText;
                tooltipInfo.BodyImage = image;
                toolTip.ShowTooltip(designPointsGridView, tooltipPoint);

                break;
            }
        }

        private void DesignPointsGridView_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void DesignPointsGridView_SelectionChanged(object sender, EventArgs e)
        {
            // The selection decides whether remove, edit and the other commands are enabled, so
            // the UI is refreshed.
            UpdateUiState();
        }

        private void DesignPointsGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A running sweep controls the step, so clicks don't change it.
            if (sweepManager.SweepRunning)
                return;

            // Clicking a label cell picks that design point to run next, e.g. row 2 makes step 3
            // next.
            if (e.ColumnIndex == 0)
                sweepManager.NextStep = e.RowIndex + 1;
        }

        private void DesignPointsGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            while (true)
            {
                if (SrParameterSweepManager.Instance.SweepRunning)
                    break;

                if (e.ColumnIndex != 0)
                    break;

                if (e.RowIndex < 0)
                    break;

                // Saved so a rebuild keeps this row current.
                lastActiveCell = new OblaLio.Collections.Pair<int, int>(e.RowIndex, e.ColumnIndex);
                var designPoint = e.RowIndex + 1;
                // Forced because no sweep is running; the row is marked and that design point is
                // applied through the manager.
                HighlightDesignPoint(designPoint, true);
                sweepManager.SetDesignPoint(designPoint);
                break;
            }
        }

        /// <summary>
        /// Remembers the cell's numeric value when editing starts, or null when it isn't a number.
        /// </summary>
        private void DesignPointsGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            while (true)
            {
                if (SrParameterSweepManager.Instance.SweepRunning)
                    break;

                var value = designPointsGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                // A value that doesn't parse, null included, leaves no baseline, so any later edit
                // counts as a change.
                if (double.TryParse(value?.ToString(), out var doubleValue))
                {
                    editingCellValue = doubleValue;
                    break;
                }
                else
                {
                    editingCellValue = null;
                    break;
                }
               
            }
        }

        /// <summary>
        /// Parses and checks the text against the column's parameter in the current document units,
        /// giving the value through value; a column without a live parameter fails.
        /// </summary>
        private bool IsValidValue(string valueToParse, int columnIndex, out double value)
        {
            while (true)
            {
                value = 0.0;

                var knownParam = designPointsGridView.Columns[columnIndex].Tag as SrDesignParameter;
                // A column not tagged with a live parameter has nothing to check against.
                if (!knownParam.IsAlive())
                    break;

                var newParamData = ParameterDataFactory.Create(knownParam);
                // A fresh parameter data object from the parameter is passed to the helper that
                // does the parsing and checking.
                return SrDesignParameterHelper.IsValidValue(valueToParse, newParamData, Units, out value);
            }
            return false;
        }

        private void DesignPointsGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            while (true)
            {
                // Don't do anything if this event is occured due to SetInactiveParameterColumnHeader.
                if (isUpdating)
                    return;

                // We don't want to update design point number.
                if (e.ColumnIndex == 0)
                    return;

                // Read-only cells, such as calculator outputs, need no checking.
                if (designPointsGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly)
                    return;

                // Grab what the user typed in.
                string editedVal = (string)e.FormattedValue;

                // Empty text is let through without checking.
                if (String.IsNullOrEmpty(editedVal))
                    break;

                double dValue;
                //try to parse the string &convert to the desired units
                //if doesn't succeed throw out the edit value (cancell edit operation)
                if (!IsValidValue(editedVal, e.ColumnIndex, out dValue))
                {
                    // Invalid text cancels both validation and the edit, so the cell returns to
                    // its previous value.
                    e.Cancel = true;
                    designPointsGridView.CancelEdit();
                }
                break;
            }
        }

        /// <summary>
        /// Writes an edited number back into the parameter, may grow the parameter's steps to make
        /// a new design point, then rebuilds the design points and redraws the table in place.
        /// </summary>
        private void DesignPointsGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            while (true)
            {
                // Don't do anything if this event is occured due to SetInactiveParameterColumnHeader.
                if (isUpdating)
                    return;

                var column = designPointsGridView.Columns[e.ColumnIndex];

                // Only parameter columns hold editable values.
                var parameter = column.Tag as SrDesignParameter;
                if (parameter == null)
                    return;

                var editedVal = designPointsGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (editedVal == null)
                    return;

                //check if the edited value is not parseable -> then do nothing (use this for global units e.g. no straight conversion possible)
                //OR only for concepts/... that previously have been edited to a wrong value reset to the original value
                //this is being called when pressing Esc
                double newValue;
                // Text that isn't a plain number is left alone.
                if (!Double.TryParse(editedVal.ToString(), out newValue))
                    return;

                //if value did not change don't do anything 
                //this code will prevent cell being put into display mode when clicking in/out of a cell 
                //with out editing anything
                if (editingCellValue.HasValue && Accuracy.EqualDoubles(newValue, editingCellValue.Value))
                    return;

                // The edited row's design point gives the step this parameter uses there.
                var designPointParams = sweepManager.DesignPoints[e.RowIndex + 1];
                int? modifiedValueStep = null;

                foreach (var pair in designPointParams)
                {
                    if (pair.First == parameter)
                    {
                        // The stored value is converted back to the parameter's own units before
                        // being saved.
                        modifiedValueStep = pair.Second;

                        //temporary solution to set value back to the saved unit type
                        //so all the parameters are always value in the units they were created with
                        //comparing between different parameter will work
                        //it does not work to switch units in the Design point table just yet and then
                        //reselview the switch units project
                        parameter.Values[pair.Second] = ValueConverter(newValue, parameter, null, null, this.Units, true);
                        break;
                    }
                }

                // Insert a new DP if editing a cell of multiple linked  parameters and creating a new DP
                if (!multiDimensionalSweepCheckBox.Checked && !modifiedValueStep.HasValue)
                {
                    // For example, not multi-dimensional, editing row index 4 (design point 5) of
                    // a parameter with 3 steps and no entry there: Steps becomes 5 and keys 4 and
                    // 5 get the new value, keys 1 to 3 stay.
                    int currentEditedDp = e.RowIndex + 1;
                    if (currentEditedDp > parameter.Steps)
                    {
                        var newDpParamValue = ValueConverter(newValue, parameter, null, null, this.Units, true);
                        Session.Current.ExecuteCommand(Resources.DesignPointFormSetParameterValue, new Task(() =>
                        {
                            parameter.Steps = currentEditedDp;

                            for (int i = 0; i < parameter.Steps; i++)
                            {
                                // Values are keyed from 1; existing keys keep their values, only
                                // missing ones are filled.
                                if (!parameter.Values.TryGetValue(i + 1, out var val))
                                    parameter.Values.Add(i + 1, newDpParamValue);
                            }
                        }));
                    }
                }

                // The design points are rebuilt after every accepted edit; only a changed existing
                // step marks the design points that use it as dirty.
                sweepManager.RebuildDesignPoints();
                if (modifiedValueStep.HasValue)
                    InvalidateDesignPointCalculatorValues(parameter, modifiedValueStep.Value);

                // This one rebuild keeps the rows, so the grid is updated in place.
                this.clearRows = false;
                PopulateTable();

                break;
            }
        }

        /// <summary>
        /// Formats numeric cells for display in the current document units; the label column, empty
        /// cells and missing document units are left to the grid.
        /// </summary>
        private void DesignPointsGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            while (true)
            {
                if (e.ColumnIndex == 0 || e.Value == null)
                    break;

                // Without document units no conversion is possible.
                var docUnits = SrDesignParameterHelper.GetDocUnits();
                if (docUnits == null)
                    break;

                DimensionValueType? dimensionValueType = null;

                // Get the paramer/calculator corresponding to this column and do formatting if possible.
                var param = designPointsGridView.Columns[e.ColumnIndex].Tag as ISrDesignParameter;
                if (param.IsAlive())
                {
                    // The parameter's value type chooses special formatting for counts and
                    // percentages.
                    dimensionValueType = param.ValueType;
                    if (InteractionWindow.ActiveWindow == null)
                        break;

                    if (dimensionValueType.HasValue)
                    {
                        switch (dimensionValueType)
                        {
                            // A count shows as an integer, e.g. "4".
                            case DimensionValueType.Count:
                                {
                                    if (int.TryParse(e.Value.ToString(), out int intValue))
                                    {
                                        e.Value = SpecialResultsModule.FormatValue(intValue, true);
                                        e.FormattingApplied = true;
                                        return;
                                    }
                                }
                                break;
                            case DimensionValueType.Percentage:
                                {
                                    if (double.TryParse(e.Value.ToString(), out double doubleValue))
                                    {
                                        // A percentage is stored as a fraction and shown times
                                        // 100, e.g. 0.25 shows as 25.
                                        e.Value = SpecialResultsModule.FormatValue(doubleValue * 100d, false);
                                        e.FormattingApplied = true;
                                        return;
                                    }
                                }
                                break;
                        }
                    }
                }

                // Output columns are tagged with their calculator, used below when the column has
                // no live parameter.
                var calc = designPointsGridView.Columns[e.ColumnIndex].Tag as ISpecialResultsCalculation;
                // The name irrelevant holds the parsed number that is converted and shown.
                if (double.TryParse(e.Value.ToString(), out double irrelevant))
                {
                    // If we have a parameter get it according to the parameter formatting from UI
                    double val = irrelevant;

                    // Parameter values go through the same converter with its last argument false,
                    // as opposed to true where CellEndEdit stores a value.
                    if (param.IsAlive())
                        val = ValueConverter(irrelevant, param, null, null, docUnits, false);
                    else // Convert calculator outputs to the current unit type
                    {
                        if (calc.IsAlive() && TryGetCalculatorValueInCurrentUnit(calc, irrelevant, out var convertedValue))
                            val = convertedValue;
                    }

                    // Values that convert neither way are still shown through FormatValue, just
                    // without conversion.
                    e.Value = SpecialResultsModule.FormatValue(val, false);
                    e.FormattingApplied = true;

                }
                break;
            }
        }

        #region UI Command Handlers
        /// <summary>
        /// EXECUTE: Add a parameter.
        /// </summary>
        private void AddParameter_Execute(object sender, UICommandEventArgs e)
        {
            // A parameter needs a window to pick its geometry from.
            var window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            var addParamForm = AddSrDesignParameterForm.Instance;
            if (addParamForm.Visible)
                return;

            // The selection tool is set on the window before the add-parameter form opens.
            OblaLio.Commands.SetToolCommand.Execute(window, new SelectionTool(window), null);
            addParamForm.Show(this);
        }

        /// <summary>
        /// UPDATE: Add a parameter.
        /// </summary>
        private void AddParameter_Update(object sender, EventArgs e)
        {
            while (true)
            {
                if (!Visible)
                    break;

                var uiCmd = sender as UICommand;
                if (uiCmd == null)
                    break;

                // Adding is blocked while a sweep runs and needs an active study.
                uiCmd.Enabled = !SrParameterSweepManager.Instance.SweepRunning && sweepManager.ActiveStudy != null;

                break;
            }
        }

        /// <summary>
        /// EXECUTE: Remove column(s).
        /// </summary>
        private void RemoveParameter_Execute(object sender, UICommandEventArgs e)
        {
            DeleteSelectedColumns();
        }

        /// <summary>
        /// UPDATE: Remove column(s).
        /// </summary>
        private void RemoveParameter_Update(object sender, EventArgs e)
        {
            while (true)
            {
                if (!Visible)
                    break;

                var uiCmd = sender as UICommand;
                if (uiCmd == null)
                    break;

                // Removal needs a selected parameter column, no running sweep and no open
                // add-parameter form.
                uiCmd.Enabled = !SrParameterSweepManager.Instance.SweepRunning && IsColumnSelected && !AddSrDesignParameterForm.IsVisible;

                break;
            }
        }

        /// <summary>
        /// EXECUTE: Edit a parameter.
        /// </summary>
        private void EditParameter_Execute(object sender, UICommandEventArgs e)
        {
            while (true)
            {
                // Editing works on exactly one selected column.
                if (designPointsGridView.SelectedColumns.Count != 1)
                    break;

                // With one selected column this is index 0.
                var column = designPointsGridView.SelectedColumns[designPointsGridView.SelectedColumns.Count - 1];
                var param = column.Tag as SrDesignParameter;
                if (param == null)
                    break;

                var addParamForm = AddSrDesignParameterForm.Instance;
                if (addParamForm.Visible)
                    break;

                // Remembered so GetColumn reuses this column for the edited parameter instead of
                // appending a new one.
                editColumn = column;
                addParamForm.SetParameterToEdit(param);
                addParamForm.Show(this);

                break;
            }
        }

        /// <summary>
        /// UPDATE: Edit a parameter.
        /// </summary>
        private void EditParameter_Update(object sender, EventArgs e)
        {
            while (true)
            {
                if (!Visible)
                   break;

                var uiCmd = sender as UICommand;
                if (uiCmd == null)
                    break;

                // Exactly one selected column, which must be a parameter column, and no running
                // sweep.
                uiCmd.Enabled = !SrParameterSweepManager.Instance.SweepRunning && IsColumnSelected
                    && designPointsGridView.SelectedColumns.Count == 1;

                break;
            }
        }

        /// <summary>
        /// EXECUTE: Clear all parameters.
        /// </summary>
        private void ClearParameters_Execute(object sender, UICommandEventArgs e)
        {
            while (true)
            {
                // Only a Yes answer clears the parameters.
                if (UIMessageBox.Show(this, Resources.DesignPointsFormClearConfirmation, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    break;
                }

                // The columns are dropped on the next rebuild, and all parameters are deleted in
                // one session command.
                clearColumns = true;
                Session.Current.ExecuteCommand(Resources.DesignPointFormClearDps, new Task(() =>
                {
                    sweepManager.DeleteAllParameters();
                }));

                // Updates the label for the now-changed table.
                SetCurrentDesignPointLabel();

                break;
            }
        }

        /// <summary>
        /// UPDATE: Clear all parameters.
        /// </summary>
        private void ClearParameters_Update(object sender, EventArgs e)
        {
            while (true)
            {
                if (!Visible)
                    break;

                var uiCmd = sender as UICommand;
                if (uiCmd == null)
                    break;

                // Clearing needs at least one column and no running sweep.
                uiCmd.Enabled = !SrParameterSweepManager.Instance.SweepRunning && designPointsGridView.Columns.Count > 0;

                break;
            }
        }

        /// <summary>
        /// EXECUTE: Show the chart form.
        /// </summary>
        private void ShowChart_Execute(object sender, UICommandEventArgs e)
        {
            ShowChart();
        }

        /// <summary>
        /// UPDATE: Show the chart form.
        /// </summary>
        private void ShowChart_Update(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// EXECUTE: Save table results to a file.
        /// </summary>
        private void SaveResults_Execute(object sender, UICommandEventArgs e)
        {
            // Nothing is exported while the sweep runs.
            if (SrParameterSweepManager.Instance.SweepRunning)
                return;

            // The manager does the export; this passes it null.
            sweepManager.ExportCalculatorResults(null);
        }

        /// <summary>
        /// UPDATE: Save table results to a file.
        /// </summary>
        private void SaveResults_Update(object sender, EventArgs e)
        {
            while (true)
            {
                if (!Visible)
                    break;

                var uiCmd = sender as UICommand;
                if (uiCmd == null)
                    break;

                // Saving needs at least one calculator output and no running sweep.
                uiCmd.Enabled = !SrParameterSweepManager.Instance.SweepRunning && sweepManager.CalculatorOutputs.Count > 0;

                break;
            }
        }
        #endregion UI Command Handlers

        private void multiDimensionalSweepCheckBox_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
        {
            // Changes written by UpdateUiState are not sent back as commands.
            if (ignoreUiChanges)
                return;

            // The manager changes how parameters combine into design points through a command; the
            // label is then updated.
            sweepManager.ExecuteSetMultiDimensionalSweep(multiDimensionalSweepCheckBox.Checked);
            SetCurrentDesignPointLabel();
        }

        /// <summary>
        /// Rebuilds the table and starts the sweep with ignoreCommandCompleted set, so commands
        /// raised while starting don't append rebuilds.
        /// </summary>
        private void StartSweep()
        {
            using (new SetFlag(ignoreCommandCompleted))
            {
                PopulateTable();
                sweepManager.StartSweep();
            }
        }

        /// <summary>
        /// Notify the user if there is no calculator and ask if they want to create one.
        /// </summary>
        private bool CheckAnyCalcs()
        {
            // There are no calculators in this doc, so there is no reason to run the sweep.
            while (true)
            {
                // Returns true when the current solution has a calculator other than
                // all-modal-frequencies. Otherwise asks the user and returns false either way; Yes
                // opens the new calculation form.
                var solution = MainForm.Instance.SpecialResults.SolutionManager.CurrentSolution;
                if (solution.GetChildren<ISpecialResultsCalculation>().Any(c => !ApolloCalculatorHelper.IsAllModalFrequenciesCalc(c)))
                    break;

                // No calculator: the user is asked whether to create one.
                var result = UIMessageBox.Show(MainForm.Instance, Resources.SrParameterSweepNoCalculatorMsg, MessageBoxButtons.YesNo);
                if (result != DialogResult.Yes)
                    return false;

                // Create a new calculator
                SpecialResultsNewCalculationForm.ShowForm(false, null);
                // The sweep doesn't start even after Yes; the user creates the calculator first.
                return false;

            }
            return true;
        }

        /// <summary>
        /// Check the required input for solver and auto-correct if needed.
        /// </summary>
        private bool CheckSolverEndTime()
        {
            while(true)
            {
                // Returns false and opens the solver panel when a transient solver needs an end
                // time that is disabled; any other solver passes.
                var sr = MainForm.Instance.SpecialResults;
                // Solvers other than the transient one have no end time to check.
                var solver = sr.Solver as ApolloAdapter.IApolloTransientSolver;
                if (solver == null)
                    return true;

                // End time is required if the analysis has any parameter changes and this solver's
                // Auto time stepping is false, or the current analysis is a fluid analysis.
                if ((sr.SolutionManager.IsFluidSolution() ||
                    (sr.SolutionManager.IsThermalSolution() && !solver.AutoTimeStepping)) && solver.EndTimeDisabled)
                {
                    // An end time is needed for fluid solutions, and for thermal ones without auto
                    // time stepping.
                    UIMessageBox.Show(Resources.DesignPointFormSetSolverEndTime);
                    MainForm.Instance.ShowSolverPanel(true);
                    return false;
                }

                return true;
            }
        }
        /// <summary>
        /// EXECUTE: Start/Resume/Pause the sweep.
        /// </summary>
        private void ParameterSweepStart_Execute(object sender, UICommandEventArgs e)
        {
            // One button has three roles: start a new sweep, or pause or resume a started one. A
            // complete sweep is reset first, and calculator and solver checks run before anything
            // starts.
            while (true)
            {
                // If the previous run is ended, then reset things before running again. A sweep is complete
                // if the current step is more than the number of design points. Though when TO is enabled, sweepCompleted
                // is set when TO run is done. If the design points graph is not completed, and TO status is done, then
                // reset the sweep. This allows to run scenario without any parameter, and after TO is done, show design
                // points graph. In this scenario, sweep is calcluated just after TO is done, and then start/ pause option is
                // not available.
                if (sweepManager.SweepComplete ||
                   (ApolloTopologyOptimizationInstance.IsEnabled && !sweepManager.SweepStarted))
                {
                    // A complete sweep, or a topology optimization sweep not yet started, starts
                    // from the beginning.
                    sweepManager.ResetAll();
                }
                // There are no calculators in this doc, so there is no reason to run the sweep.
                if (!sweepManager.SweepStarted && !CheckAnyCalcs())
                    break;

                // The end time check runs for starting and for resuming.
                if (!CheckSolverEndTime())
                    break;

                var sr = MainForm.Instance.SpecialResults;
                // Not started: start it and mark its first design point. Started: flip between
                // running and paused.
                if (!sweepManager.SweepStarted)
                {
                    StartSweep();
                    HighlightDesignPoint(sweepManager.CurrentStep);
                    SetCurrentDesignPointLabel();
                }
                else
                {
                    // The solver is started directly on the main thread when the manager says so,
                    // before the run state flips.
                    if (sweepManager.ShouldSweepStartSolver())
                    {
                        // This will start the solver, and will not be queued up in UI in a scenario where process is suspended.
                        InvokeHelper.ExecuteOnMainThread(new Task(() => sr.StartSolver(canPause: false)));
                    }

                    // Toggle the run/pause state of the sweep
                    sweepManager.SweepRunning = !sweepManager.SweepRunning;
                    // Run is called only when resuming; pausing just clears the flag.
                    if (sweepManager.SweepRunning)
                        sweepManager.Run();
                }

                // Once running, the solver is reset unless its inputs are still being updated,
                // except that fluid solutions are always reset.
                if (sweepManager.SweepRunning)
                {
                    // This resets the solver to clear any uncommitted edits OR we are running for a fluid solution with transient solver.
                    if (!sweepManager.SolverInputsUpdating || sr.SolutionManager.IsFluidSolution())
                        sr.ResetSolver();
                }

                UpdateUiState();
                break;
            }
        }

        /// <summary>
        /// UPDATE: Start/Resume/Pause the sweep.
        /// </summary>
        private void ParameterSweepStart_Update(object sender, EventArgs e)
        {
            while (true)
            {
                if (!Visible)
                    break;

                var uiCmd = sender as UICommand;
                // The button reads Pause while running, Resume while started but paused, and Start
                // otherwise.
                var text = sweepManager.SweepStarted ? (sweepManager.SweepRunning ? Resources.DesignPointFormPauseButtonText : Resources.DesignPointFormResumeButtonText)
                    : OblaLio.Properties.Resources.ParameterSweepStartCommandText;

                // Text is only assigned when it differs, so the command isn't updated needlessly
                // on each refresh.
                if (uiCmd.Text != text)
                    uiCmd.Text = text;

                // The start button itself is enabled only when there are design points.
                startPauseButton.Enabled = sweepManager.AnyDesignPoints;

                break;
            }
        }

        /// <summary>
        /// EXECUTE: Reset everything.
        /// </summary>
        private void ParameterSweepReset_Execute(object sender, UICommandEventArgs e)
        {
            // Resets all sweep progress, then refreshes the label.
            sweepManager.ResetAll();
            SetCurrentDesignPointLabel();
        }

        /// <summary>
        /// UPDATE: Reset everything.
        /// </summary>
        private void ParameterSweepReset_Update(object sender, EventArgs e)
        {
            if (!Visible)
                return;

            var uiCmd = sender as UICommand;
            // Reset is available only when there are design points.
            uiCmd.Enabled = sweepManager.AnyDesignPoints;
        }

        /// <summary>
        /// EXECUTE: Close the form.
        /// </summary>
        private void ParameterSweepClose_Execute(object sender, UICommandEventArgs e)
        {
            // The form can't be closed during a running sweep, matching the disabled button.
            if (SrParameterSweepManager.Instance.SweepRunning)
                return;

            Hide();
        }

        /// <summary>
        /// UPDATE: Close the form.
        /// </summary>
        private void ParameterSweepClose_Update(object sender, EventArgs e)
        {
            if (!Visible)
                return;

            var uiCmd = sender as UICommand;
            // Closing is enabled only when no sweep runs.
            uiCmd.Enabled = !SrParameterSweepManager.Instance.SweepRunning;
        }

        #region Dispose
        /// <summary>
        /// Besides the designer components, releases everything that links outside objects to this
        /// form: the sweep manager, topology, session, window, solution manager, settings and
        /// language handlers, the grid and toolbar handlers, the tooltip and the fonts.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (disposing)
            {
#region Revert Events 
                // The sweep manager is shared and outlives this form, so its handlers are removed
                // when the form is disposed.
                SrParameterSweepManager.Instance.CurrentStepChanged -= CurrentStepChanged;
                SrParameterSweepManager.Instance.CalculatorValuesUpdated -= CalculatorValuesUpdated;
                SrParameterSweepManager.Instance.SweepCompleted -= SweepCompleted;
                SrParameterSweepManager.Instance.ActiveStudyChanged -= ActiveStudyChanged;
                SrParameterSweepManager.Instance.SweepReset -= SweepReset;
                SrParameterSweepManager.Instance.ParameterChanged -= SweepManager_ParameterChanged;

                // Topology Optimization listeners
                ApolloTopologyOptimizationInstance.EnabledChanged -= ApolloTopologyOptimization_EnabledChanged;
                TopologyOptimizationSessionManager.Instance.ActiveTopologyOptimizationChanged -=
                    TopologyOptimizationSessionManager_ActiveTopologyOptimizationChanged;
                TopologyOptimizationSessionManager.Instance.SettingsChanged -= TopologyOptimizationSessionManager_SettingsChanged;
#endregion

                //If we don't remove the event handlers, the session will hold a reference to this form and it won't be garbage collected
                Session.Current.CommandCompleted -= CommandCompleted;
                GraphicsWindow.AfterLastWindowRemoved -= AfterLastWindowRemoved;
                MainForm.Instance.SpecialResults.SolutionManager.SwitchingSolutions -= SolutionManager_SwitchingSolutions;
                UserSettings.Default.PropertyChanged -= Default_PropertyChanged;
                ApplicationHelper.LanguageChanged -= LanguageChanged;

                // The grid and toolbar handlers are removed as well.
                designPointsGridView.CellMouseEnter -= DesignPointsGridView_CellMouseEnter;
                designPointsGridView.CellMouseLeave -= DesignPointsGridView_CellMouseLeave;
                designPointsGridView.KeyDown -= DesignPointsGridView_KeyDown;
                designPointsGridView.SelectionChanged -= DesignPointsGridView_SelectionChanged;
                designPointsGridView.CellFormatting -= DesignPointsGridView_CellFormatting;
                designPointsGridView.CellBeginEdit -= DesignPointsGridView_CellBeginEdit;
                designPointsGridView.CellEndEdit -= DesignPointsGridView_CellEndEdit;
                designPointsGridView.CellDoubleClick -= DesignPointsGridView_CellDoubleClick;
                designPointsGridView.CellClick -= DesignPointsGridView_CellClick;
                designPointsGridView.CellValidating -= DesignPointsGridView_CellValidating;
                toolBar.MouseDown -= ToolStrip1_MouseDown;

                // Release memory that belongs to this custom font.
                if (toolTip != null)
                    toolTip.Dispose();

                // The fonts are static, so disposing them here affects every instance that uses
                // them.
                if (activeRowFont != null)
                    activeRowFont.Dispose();

                if (invalidatedCalcCellFont != null)
                    invalidatedCalcCellFont.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
