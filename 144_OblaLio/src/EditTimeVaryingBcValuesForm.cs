/*
 * Edits the time-varying values of one boundary condition in a tool window. The window has a grid
 * of time rows with one value column per quantity (plus a magnitude column for vector conditions),
 * a grid of active time intervals, an interpolation choice and a step-line chart of the grid. A
 * static dictionary keeps one form per condition: ShowForm reuses that form while the condition's
 * quantity types still match, and removing the document, or a command that kills or reshapes the
 * condition, disposes it. Data moves from the condition into the values and intervals fields
 * (LoadDataFromBc), then into the grids and chart (OnDataChange). Grid edits flow back through
 * LoadDataFromUI, and SetBcData writes them to the condition on OK or Apply. Each user action is
 * journaled with the form's position in the dictionary, and the static JournalExecute methods
 * replay it on the form found at that position.
 */
using DevComponents.AdvTree;
using LiveCharts;
using LiveCharts.Defaults;
using LiveCharts.Wpf;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.SessionCore;
using OblaLio.SpecialResultsFoundation;
using OblaLio.UserInterface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Media;
using UnitsNet;
using Brushes = System.Windows.Media.Brushes;
using Point = System.Drawing.Point;
using Separator = LiveCharts.Wpf.Separator;

namespace OblaLio
{
    public partial class EditTimeVaryingBcValuesForm : ParameterSweepBaseForm
    {
		#region StaticData

        /// <summary>
        /// One form per condition. Journal steps refer to a form by its index in the enumeration
        /// order of this dictionary (GetForm's ToArray and the Values.ToArray calls when
        /// journaling), so adding or removing entries can change which index a form has.
        /// </summary>
        private static IDictionary<INominalBoundaryCondition, EditTimeVaryingBcValuesForm> forms = new Dictionary<INominalBoundaryCondition, EditTimeVaryingBcValuesForm>();

        /// <summary>
        /// True only while JournalExecuteEdit replays a cell edit. The CellValueChanged handler
        /// then skips writing its own journal step, and JournalExecuteEdit writes the step once
        /// afterwards.
        /// </summary>
        private static bool replayingEdit;

        /// <summary>
        /// Resolves a journaled form index by enumerating the dictionary in the same order used
        /// when the index was recorded; an index past the end throws from the array access.
        /// </summary>
        public static EditTimeVaryingBcValuesForm GetForm(int formIndex)
        {
            return forms.ToArray()[formIndex].Value;
        }

        /// <summary>
        /// Runs once. It returns at once for a condition that is no longer alive. Otherwise it
        /// reuses the registered form only when that form is not disposed and was built for the
        /// same quantity types as the condition has now. In every other case it builds a new form
        /// and registers it in place of the old one.
        /// </summary>
        private static void ShowForm(INominalBoundaryCondition bc)
        {
            while (true)
            {
                if (!NominalHelper.IsAlive(bc))
                    return;

                // The condition's current quantity types; a form built for a different set would
                // have the wrong grid columns.
                var newFormQuantityTypes = BcQuantityHelper.GetQuantitiesFromBc(bc).Select(q => q.GetQuantityType()).ToList();

                EditTimeVaryingBcValuesForm existingForm;

                // A disposed form left in the dictionary falls through to the rebuild below, which
                // replaces its entry.
                if (forms.TryGetValue(bc, out existingForm) && !existingForm.IsDisposed)
                {
                    if (CollectionHelper.Equals<QuantityType>(existingForm.bcQuantities.Select(q => q.GetQuantityType()).ToList(), newFormQuantityTypes))
                    {
                        if (!existingForm.Visible)
                        {
                            // Showing a hidden form fires OnVisibleChanged, which reloads the
                            // grids from the condition.
                            existingForm.Show(Application.Instance.ApplicationForm);
                        }
                        else
                        {
                            existingForm.Activate();
                        }

                        return;
                    }
                }

                // The new form is built before the old entry is touched, so the dictionary is
                // never left without a form for this condition.
                var newEditTimeVaryingBcValuesForm = new EditTimeVaryingBcValuesForm(bc);
                if (!EditTimeVaryingBcValuesForm.forms.ContainsKey(bc))
                {
                    EditTimeVaryingBcValuesForm.forms.Add(bc, newEditTimeVaryingBcValuesForm);
                }
                else
                {
                    // The replaced form is disposed, which unhooks its grid, session, units and
                    // command handlers.
                    EditTimeVaryingBcValuesForm.forms[bc].Dispose();
                    EditTimeVaryingBcValuesForm.forms[bc] = newEditTimeVaryingBcValuesForm;
                }
                // Owned by the application window, so it stays above it.
                newEditTimeVaryingBcValuesForm.Show(Application.Instance.ApplicationForm);

                break;
            }
        }

        #endregion StaticData

        #region EventHooks

        /// <summary>
        /// Hooked once for the whole type, so every form registered in the dictionary is covered by
        /// a single handler.
        /// </summary>
        static EditTimeVaryingBcValuesForm()
        {
            DocManager.DocumentRemoved += DocManager_DocumentRemoved;
        }

        /// <summary>
        /// Disposes every form whose condition belongs to the removed document. The keys are
        /// gathered first because removing entries from a Dictionary while enumerating it throws.
        /// </summary>
        private static void DocManager_DocumentRemoved(object sender, SubjectEventArgs<IDocument> e)
        {
            while (true)
            {
                var keysToRemove = new HashSet<INominalBoundaryCondition>();

                foreach (var form in forms)
                {
                    if (form.Key.Context.Document == e.Subject)
                    {
                        form.Value.Dispose();
                        keysToRemove.Add(form.Key);
                    }
                }

                foreach(var key in keysToRemove)
                {
                    EditTimeVaryingBcValuesForm.forms.Remove(key);
                }

                break;
            }
        }

        #endregion EventHooks

        #region InstanceData

        /// <summary>
        /// Looked up from the condition's document on every read, so a units change is seen without
        /// any cached state.
        /// </summary>
        private IUnits Units => ApolloUnits.GetDocUnits(bc.Context.Document);

        /// <summary>
        /// Re-entry guards: UpdateUI and UpdateChart return at once when their flag is already set,
        /// since their own work can raise events that call them again.
        /// </summary>
        private readonly Flag uiInUpdate;
        private readonly Flag chartInUpdate;

        /// <summary>
        /// Set by every edit, import, clear and row removal. Cleared by SetBcData after writing and
        /// by CloseForm. SetBcData writes nothing while this is false.
        /// </summary>
        private bool isDirty;

        /// <summary>
        /// Series colours. AddNewSeriesToChart uses the entry at column index minus one, so column
        /// 1 is drawn blue and column 4 purple.
        /// </summary>
        private SolidColorBrush[] lines = new SolidColorBrush[6]
        {
                Brushes.Blue,
                Brushes.Red,
                Brushes.Green,
                Brushes.Purple,
                Brushes.Orange,
                Brushes.Brown
        };

        /// <summary>
        /// System colours used for the chart background, the tooltip and the axis separators.
        /// </summary>
        private SolidColorBrush foreground = (SolidColorBrush)SystemColorHelper.SystemColorsHelper.ControlText;
        private SolidColorBrush background = (SolidColorBrush)SystemColorHelper.SystemColorsHelper.Control;

        /// <summary>
        /// The edited condition and the quantities it had when the form was built. The quantity
        /// array fixes the number of value columns. Current_CommandCompleted and ShowForm compare
        /// its types with the condition's current ones.
        /// </summary>
        private INominalBoundaryCondition bc;
        private IQuantity[] bcQuantities;

        /// <summary>
        /// Loaded from the condition when it has one, changed by the combo box, and written back by
        /// SetBcData.
        /// </summary>
        private InterpolationType interpolationType;

        // Don't increase the number of bc quantities or values without updating the chart's code, colors and lines.
        private IDictionary<double, IQuantity[]> values = new Dictionary<double, IQuantity[]>();
        /// <summary>
        /// Start and end times, rebuilt from the interval grid by LoadDataFromUI.
        /// </summary>
        private IList<BcTimeInterval> intervals = new List<BcTimeInterval>();

        /// <summary>
        /// Template for the time columns of both grids. Typing the cells as double makes the grid
        /// convert entries to double before CellValueChanged sees them; a failed conversion ends in
        /// DataError.
        /// </summary>
        private DataGridViewTextBoxCell dataGridViewCellTime = new DataGridViewTextBoxCell
        {
            Style = new DataGridViewCellStyle
            {
                Format = "G4",
                NullValue = "0.0"
            },
            ValueType = typeof(double)
        };

        private DataGridViewTextBoxCell dataGridViewCellValue = new DataGridViewTextBoxCell
        {
            Style = new DataGridViewCellStyle
            {
                Format = "G4"
            },
            ValueType = typeof(double)
        };

        /// <summary>
        /// Set around programmatic grid and combo changes so the change handlers skip journaling,
        /// dirty marking and reloading.
        /// </summary>
        readonly Flag ignoreValueChange;

        /// <summary>
        /// Static, so every form shares it; each constructor stores its own title label font here
        /// for OnResize to measure with.
        /// </summary>
        private static Font titleFont;

        /// <summary>
        /// Applied to the chart and to both axes.
        /// </summary>
        private const bool disableAnimations = true;

        private IContainer components;
        private LiveCharts.WinForms.CartesianChart timeValueChart;
        private SplitContainer splitContainer1;
        private SpecialResultsStyledButton okButton;
        private SpecialResultsStyledButton cancelButton;
        private SpecialResultsStyledButton applyButton;
        private DataGridView intervalsDataGridView;
        private SpecialResultsStyledButton impoortButton;
        private SpecialResultsStyledButton removeButton;
        private ComboBox interpolationTypeComboBox;
        private SpecialResultsStyledButton clearButton;
        private DataGridView timeValueDataGridView;
        private Label titleLabel;

        #endregion InstanceData

        #region Methods

        /// <summary>
        /// Runs after each command. The form is kept only while its condition is alive and still
        /// has the quantity types the form was built with. Otherwise it is hidden, dropped from the
        /// dictionary and disposed, so the next ShowForm builds a fresh one.
        /// </summary>
        private void Current_CommandCompleted(object sender, CommandCommittedEventArgs e)
        {
            while (true)
            {
	            if (NominalHelper.IsAlive(this.bc) &&
	                CollectionHelper.Equals<QuantityType>(
		                BcQuantityHelper.GetQuantitiesFromBc(this.bc).Select(q => q.GetQuantityType()).ToList(),
		                this.bcQuantities.Select(q => q.GetQuantityType()).ToList()))
		            break;
	            if (this.Visible)
		            this.Hide();
	            EditTimeVaryingBcValuesForm.forms.Remove(this.bc);
	            this.Dispose();
	            break;
            }
        }

        /// <summary>
        /// The form of one condition: the grids and the chart are set up, then filled from the
        /// condition (a condition without time data starts with its value at time 0). The form
        /// follows solver, unit and command changes until it is disposed.
        /// </summary>
        private EditTimeVaryingBcValuesForm(INominalBoundaryCondition bc)
        {
            // The flags are created before InitializeComponent because the combo box handler
            // hooked there casts ignoreValueChange.
            this.bc = bc;
            this.bcQuantities = BcQuantityHelper.GetQuantitiesFromBc(bc);
            this.uiInUpdate = new Flag();
            this.chartInUpdate = new Flag();
            this.ignoreValueChange = new Flag();

            InitializeComponent();
            // Stored before the title is set, so OnResize can centre the label from the first
            // resize on.
            titleFont = this.titleLabel.Font;
            this.Text = this.titleLabel.Text = this.GetDialogTitle();

            // Columns, combo items and chart axes must exist before any data is loaded into them.
            this.PopulateInterpolationTypeComboBox();
            this.InitializeTimeValueDataGridView();
            this.InitializeIntervalDataGridView();
            this.InitializeChart();

            // A condition with no stored time values or intervals starts with one row at time 0
            // holding its current quantities.
            if (!this.LoadDataFromBc())
            {
                this.InsertDefaultFirstRow();
                this.OnDataChange();
            }

            // All three subscriptions are removed again in Dispose.
            MainForm.Instance.SpecialResults.SessionChanged += this.SolverChanged;
            ApolloUnitsSettings.UnitsChanged += this.ApolloUnitsSettings_UnitsChanged;
            OblaLio.UserInterface.Session.Current.CommandCompleted += this.Current_CommandCompleted;
        }

        /// <summary>
        /// Uses the condition's own name; an empty or null name falls back to the tree's label for
        /// it.
        /// </summary>
        private string GetDialogTitle()
        {
            if (!string.IsNullOrEmpty(this.bc.Name))
                return this.bc.Name;
            else
                return BoundaryConditionNode.GetBcLabel(this.bc);
        }

        /// <summary>
        /// Only a visible form rebuilds at once; a hidden one picks up the new units when
        /// OnVisibleChanged rebuilds it on showing.
        /// </summary>
        private void ApolloUnitsSettings_UnitsChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                this.RebuildTable();
            }
        }

        /// <summary>
        /// Column index of the first quantity's value. A scalar condition lays out time then
        /// quantities (shift 1); a vector condition lays out time, magnitude, then quantities
        /// (shift 2). For a vector with three quantities that gives columns 0 time, 1 magnitude, 2
        /// to 4 components.
        /// </summary>
        int ColumnShift { get { if (!this.bc.IsVectorBC) return 1; return 2; } }

        /// <summary>
        /// Centres the title label on the form. For a form 400 pixels wide and a title measuring
        /// 120, the label's left edge goes to 200 minus 60, that is 140.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            if (titleLabel != null && titleFont != null)
            {
                using (var tempGraphics = this.CreateGraphics())
                {
                    float labelTextWidth = tempGraphics.MeasureString(this.titleLabel.Text, titleFont).Width;
                    titleLabel.Location = new Point(this.Width / 2 - (int)(labelTextWidth / 2), titleLabel.Location.Y);
                }
            }

            base.OnResize(e);
        }

        /// <summary>
        /// Closing is turned into hiding, so the form and its dictionary entry survive to be shown
        /// again. Unlike CloseForm, isDirty is left as it is.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            e.Cancel = true;
            this.Hide();

            base.OnClosing(e);
        }

        /// <summary>
        /// Each time the form is shown, whatever was left in it is dropped and the grids are
        /// rebuilt from the condition.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (this.Visible)
            {
                titleLabel.Text = this.GetDialogTitle();

                // Both fields are emptied first so that a condition without data rebuilds to just
                // the default time-0 row.
                this.values.Clear();
                this.intervals.Clear();
                this.RebuildTable();
                
            }

            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// Runs once. Columns are recreated so the headers carry the current unit labels; rows then
        /// come from the condition, or from the emptied fields when it has no data, in which case
        /// UpdateTable adds the default time-0 row.
        /// </summary>
        private void RebuildTable()
        {
            while (true)
            {
                this.timeValueDataGridView.Columns.Clear();
                this.PopulateTimeValueColumns();

                this.intervalsDataGridView.Columns.Clear();
                this.PopulateTimeIntervalColumns();

                // LoadDataFromBc already calls OnDataChange when it finds data; this call covers
                // the case where it finds none.
                if (!LoadDataFromBc())
                    this.OnDataChange();

                break;
            }
        }

        /// <summary>
        /// A session change hides a visible form through CloseForm, which drops any unapplied
        /// edits.
        /// </summary>
        private void SolverChanged(object sender, EventArgs args)
        {
            if (this.Visible)
            {
                this.CloseForm();
            }
        }

        /// <summary>
        /// Wraps the abbreviation in parentheses, for example "Pa" becomes "(Pa)". An empty
        /// abbreviation is returned as it is, leaving the header with only a trailing space.
        /// </summary>
        private string GetUnitLabel(IQuantity qty)
        {
            while (true)
            {
	            string result = SpecialResultsValueInfoHelper.GetAbbreviation(qty, ApolloUnits.GetDocUnits(bc.Context.Document));
	            if (!string.IsNullOrEmpty(result))
		            return $"({result})";
	            else
		            return result;
            }
        }

        #region InterpolationDropDowns

        /// <summary>
        /// Adds one item per InterpolationType value, in the enum's declared order.
        /// </summary>
        private void PopulateInterpolationTypeComboBox()
        {
            while (true)
            {
                foreach (var type in Enum.GetValues(typeof(InterpolationType)))
                {
                    this.interpolationTypeComboBox.Items.Add(new InterpolationDropDownItem((InterpolationType)type));
                }

                break;
            }
        }


        /// <summary>
        /// Combo box entry wrapping one interpolation type: ToString supplies the shown text, and
        /// Equals compares by type.
        /// </summary>
        private class InterpolationDropDownItem
        {
            readonly InterpolationType interpolationType;
            public InterpolationDropDownItem(InterpolationType interpolationType)
            {
                this.interpolationType = interpolationType;
            }

            public InterpolationType Type { get { return this.interpolationType; } }

            /// <summary>
            /// A type with no resource text shows as an empty entry.
            /// </summary>
            public override string ToString()
            {
                switch (interpolationType)
                {
                    case InterpolationType.PIECEWISE_CONSTANT:
                        return Properties.Resources.BcInterpolationTypePiecewiseConstant;
                    case InterpolationType.PIECEWISE_LINEAR:
                        return Properties.Resources.BcInterpolationTypePiecewiseLinear;
                    default:
                        return string.Empty;
                }
            }

            /// <summary>
            /// Two items match when they wrap the same type, whatever instance they are.
            /// </summary>
            public override bool Equals(object obj)
            {
                return obj != null
                    && obj is InterpolationDropDownItem item
                    && item.interpolationType == this.interpolationType;
            }
        }
        
        #endregion InterpolationDropDowns

        #region Table

        /// <summary>
        /// Column header selection lets a header click select a whole column, which UpdateChart
        /// reads to draw only that column.
        /// </summary>
        private void InitializeTimeValueDataGridView()
        {
            while (true)
            {
                timeValueDataGridView.ColumnHeadersVisible = true;
                timeValueDataGridView.AllowUserToDeleteRows = true;
                timeValueDataGridView.AllowUserToAddRows = true;
                timeValueDataGridView.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;

                timeValueDataGridView.CellValidating += TimeValueDataGridView_CellValidating;
                timeValueDataGridView.DataError += TimeValueDataGridView_DataError;
                timeValueDataGridView.CellValueChanged += TimeValueDataGridView_CellValueChanged;
                timeValueDataGridView.CellFormatting += TimeValueDataGridView_CellFormatting;
                timeValueDataGridView.SelectionChanged += TimeValueDataGridView_SelectionChanged;
                timeValueDataGridView.RowsAdded += TimeValueDataGridView_RowsAdded;
                timeValueDataGridView.RowsRemoved += TimeValueDataGridView_RowsRemoved;

                PopulateTimeValueColumns();

                break;
            }
        }

        /// <summary>
        /// Runs once. It builds the column layout that ColumnShift describes: time, then magnitude
        /// for vector conditions, then one column per quantity. Time and value cells share the two
        /// templates, so all of them hold doubles.
        /// </summary>
        private void PopulateTimeValueColumns()
        {
            while (true)
            {
                {
                    // Programmatic sort mode stops header clicks from sorting; the code sorts by
                    // time itself after edits.
                    var dataGridViewColumn = new DataGridViewColumn
                    {
                        Name = Properties.Resources.TimeVaryingBcTime + " (sec)",
                        CellTemplate = this.dataGridViewCellTime,
                        SortMode = DataGridViewColumnSortMode.Programmatic
                    };

                    this.timeValueDataGridView.Columns.Add(dataGridViewColumn);
                }

                // The magnitude column takes its unit label from the first quantity.
                if (this.bc.IsVectorBC)
                {

                    var dataGridViewColumn = new DataGridViewColumn
                    {
                        Name = Properties.Resources.SrBcNodeMagnitude + " " + this.GetUnitLabel(bcQuantities[0]),
                        CellTemplate = this.dataGridViewCellValue,
                    };

                    this.timeValueDataGridView.Columns.Add(dataGridViewColumn);
                }

                {
	                // The running index gives each quantity its own header from the helper, in the
	                // order of bcQuantities, which is the order LoadDataFromUI reads the columns
	                // back in.
	                int i = 0;
	                foreach (var quantity in this.bcQuantities)
	                {
		                var dataGridViewColumn = new DataGridViewColumn
		                {
			                Name = TimeVaryingBcDataHelper.GetColumnHeader(bc, i++, bcQuantities, Units) + " " +
			                       this.GetUnitLabel(quantity),
			                CellTemplate = this.dataGridViewCellValue
		                };

		                this.timeValueDataGridView.Columns.Add(dataGridViewColumn);
	                }
                }
                break;
            }
        }

        /// <summary>
        /// Same grid settings as the time grid. This grid has no validation handler, so only the
        /// double cell type restricts what is typed.
        /// </summary>
        private void InitializeIntervalDataGridView()
        {
            while (true)
            {
                intervalsDataGridView.ColumnHeadersVisible = true;
                intervalsDataGridView.AllowUserToDeleteRows = true;
                intervalsDataGridView.AllowUserToAddRows = true;
                intervalsDataGridView.SelectionMode = DataGridViewSelectionMode.ColumnHeaderSelect;

                intervalsDataGridView.CellValueChanged += IntervalsDataGridView_CellValueChanged;
                intervalsDataGridView.CellFormatting += IntervalsDataGridView_CellFormatting;
                intervalsDataGridView.SelectionChanged += IntervalsDataGridView_SelectionChanged;

                PopulateTimeIntervalColumns();

                break;
            }
        }

        /// <summary>
        /// Runs once. It adds the start and end columns; LoadDataFromUI and HasIntervalOverlap read
        /// start from column 0 and end from column 1.
        /// </summary>
        private void PopulateTimeIntervalColumns()
        {
            while (true)
            {
                {
                    var dataGridViewColumn = new DataGridViewColumn
                    {
                        Name = Properties.Resources.TimeVaryingBcIntervalStartTime + " (sec)",
                        CellTemplate = this.dataGridViewCellTime,
                        SortMode = DataGridViewColumnSortMode.Programmatic
                    };
                    this.intervalsDataGridView.Columns.Add(dataGridViewColumn);
                }

                {
                    var dataGridViewColumn = new DataGridViewColumn
                    {
                        Name = Properties.Resources.TimeVaryingBcIntervalEndTime + " (sec)",
                        CellTemplate = this.dataGridViewCellTime
                    };

                    this.intervalsDataGridView.Columns.Add(dataGridViewColumn);
                }

                break;
            }
        }
        
        #endregion TimeTable

        #region Chart

        /// <summary>
        /// Runs once. A 1 ms tooltip timeout makes the tooltip hide almost at once. Series names
        /// are shown only for vector conditions and the title only when there is more than one
        /// quantity.
        /// </summary>
        private void InitializeChart()
        {
            while (true)
            {
                this.timeValueChart.DisableAnimations = disableAnimations;
                this.timeValueChart.Base.TooltipTimeout = new TimeSpan(0, 0, 0, 0, 1);

                this.timeValueChart.Background = background;
                this.timeValueChart.DataTooltip = new DefaultTooltip
                {
                    ShowSeries = this.bc.IsVectorBC,
                    ShowTitle = this.bcQuantities.Length > 1,
                    CornerRadius = new System.Windows.CornerRadius(0.0),
                    Background = background,
                    Foreground = foreground,
                    BorderBrush = foreground,
                    BorderThickness = new System.Windows.Thickness(1.0)
                };

                Axis xAxis = this.NewAxis();
                Axis yAxis = this.NewAxis();

                this.timeValueChart.AxisX.Add(xAxis);
                this.timeValueChart.AxisY.Add(yAxis);

                this.SetAxesTitles();

                break;
            }
        }

        /// <summary>
        /// Runs once. The Y title is the given text, or the quantity's long name when none is
        /// given, followed by that quantity's unit label. With no arguments it describes the first
        /// quantity.
        /// </summary>
        private void SetAxesTitles(string text = null, int bcQuantityIndex = 0)
        {
            while (true)
            {
	            this.timeValueChart.AxisX[0].Title = Resources.TimeVaryingBcTime + " (sec)";
	            var valueInfo = SpecialResultsValueInfoHelper.GetValueInfoFromQuantity(this.bcQuantities[bcQuantityIndex]) as ValueInfo;
	            this.timeValueChart.AxisY[0].Title =
		            (!string.IsNullOrEmpty(text)
			            ? text
			            : valueInfo.LongName) + " " +
		            this.GetUnitLabel(this.bcQuantities[bcQuantityIndex]);
	            break;
            }
        }


        /// <summary>
        /// Both axes get dashed separators of stroke 0.75 in the text colour, and their labels go
        /// through LabelFormatter.
        /// </summary>
        private Axis NewAxis()
        {
            while (true)
            {
	            const double StrokeThicknessSize = 0.75;
	            var dashArray = new DoubleCollection(new double[1] {3});
	            var separator = new Separator
	            {
		            StrokeThickness = StrokeThicknessSize,
		            Stroke = foreground,
		            StrokeDashArray = dashArray
	            };
	            return new Axis
	            {
		            DisableAnimations = disableAnimations,
		            Separator = separator,
		            LabelFormatter = (Func<double, string>) LabelFormatter
	            };
            }
        }

        /// <summary>
        /// Each call adds a step-line series with no fill to the chart and returns it empty, so the
        /// caller adds the points. The line is a step whatever interpolation type is selected.
        /// </summary>
        private Series CreateNewSeries(string seriesTitle, int lineIndex)
        {
            while (true)
            {
                var newSeries = new StepLineSeries
                    {
                        Title = seriesTitle,
                        Values = new ChartValues<ObservablePoint>(),
                        PointGeometry = DefaultGeometries.Diamond,
                        StrokeThickness = 1,
                        LabelPoint = LabelPointFormatter,
                        Stroke = lines[lineIndex],
                        Fill = Brushes.Transparent
                    };

                this.timeValueChart.Series.Add(newSeries);
                return newSeries;
            }
        }

        /// <summary>
        /// Tooltip text of two lines, time then value, each formatted like the axis labels.
        /// </summary>
        private string LabelPointFormatter(ChartPoint point)
        {
            while (true)
            {
	            string xString = LabelFormatter(point.X);
	            string yString = LabelFormatter(point.Y);
	            return string.Format("{0}: {1}\r\n{2}: {3}", (object) Resources.TimeVaryingBcTime, (object) xString,
		            (object) Resources.TimeVaryingBcValue, (object) yString);
            }
        }

        /// <summary>
        /// Values closer to zero than the geometry tolerance print as 0, so tiny residues do not
        /// show up as long exponent strings.
        /// </summary>
        private string LabelFormatter(double doubleValue)
        {
            if (Math.Abs(doubleValue) < Geometry.Accuracy.DoubleAccuracy)
                doubleValue = 0;

            return SpecialResultsModule.FormatValue(doubleValue, false);
        }

        #endregion Chart

        #region EventCallbacks

        /// <summary>
        /// A cell in edit mode keeps its raw value so the user edits the number, not its display
        /// text; other double cells are shown through the shared value format.
        /// </summary>
        private void TimeValueDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            while (true)
            {
	            if (this.timeValueDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].IsInEditMode)
		            break;
	            if (e.Value != null && e.Value is double)
	            {
		            double numericValue = (double)e.Value;
		            e.Value = SpecialResultsModule.FormatValue(numericValue, false);
		            e.FormattingApplied = true;
	            }

	            break;
            }
        }

        /// <summary>
        /// Runs once. Column 0 takes any non-negative number in the current culture. Other columns
        /// are checked by the helper against the quantity behind the column, index column minus
        /// ColumnShift, floored at 0: a vector's magnitude column gives 1 minus 2, so the first
        /// quantity is used. Time text that fails to parse falls through to that same
        /// first-quantity check.
        /// </summary>
        private bool IsValidValue(string valueToParse, int columnIndex, out Double value)
        {
            while (true)
            {
                IUnits units = this.Units;
                value = 0;

                if (columnIndex == 0)
                {
                    if (Double.TryParse(valueToParse, NumberStyles.Any, CultureInfo.CurrentCulture, out value))
                    {
                        return value >= 0;
                    }
                }

                int bcQuantityIndex = columnIndex - this.ColumnShift;
                if (bcQuantityIndex < 0)
                    bcQuantityIndex = 0;

                IQuantity quantity = this.bcQuantities[bcQuantityIndex];

                return TimeVaryingBcDataHelper.IsValidValue(valueToParse, quantity, units, out value, false);
            }
        }

        /// <summary>
        /// Runs once. The new row is never validated and an empty cell is accepted. Anything else
        /// that fails IsValidValue is reported in the status queue and the edit is cancelled.
        /// </summary>
        private void TimeValueDataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            while (true)
            {
                if (e.RowIndex == this.timeValueDataGridView.Rows.GetLastRow(DataGridViewElementStates.None))
                    break;

                DataGridViewRow row = this.timeValueDataGridView.Rows[e.RowIndex];
                string formattedValue = (string)e.FormattedValue;
                if (string.IsNullOrEmpty(formattedValue))
                {
                    break;
                }

                DataGridViewCell cell = row.Cells[e.ColumnIndex];

                if (!this.IsValidValue(formattedValue, e.ColumnIndex, out double value))
                {
                    OblaLio.UserInterface.Session.Current.StatusQueue.ReportStatus(Properties.Resources.TimeVaryingBcInvalidValue);
                    e.Cancel = true;
                    this.timeValueDataGridView.CancelEdit();

                    break;
                }


                // This should be the time column. Time column values must be unique.
                if (e.ColumnIndex == 0)
                {
                    // Times must be unique because LoadDataFromUI keys values by time. With rows
                    // at 0 and 1.5, typing 1.5 into a third row is reported and cancelled; the
                    // comparison is exact, so 1.50001 passes.
                    foreach (DataGridViewRow r in this.timeValueDataGridView.Rows)
                    {
                        if (r.Index != e.RowIndex
                            && r.Cells[e.ColumnIndex].Value != null
                            && !(r.Cells[e.ColumnIndex].Value is DBNull)
                            && (double)r.Cells[e.ColumnIndex].Value == value)
                        {
                            OblaLio.UserInterface.Session.Current.StatusQueue.ReportStatus(Properties.Resources.TimeVaryingBcTimeExists);
                            e.Cancel = true;
                            this.timeValueDataGridView.CancelEdit();
                        }
                    }
                }


                break;
            }
        }

        /// <summary>
        /// Raised when the grid cannot convert text to the cell's double type; it is reported the
        /// same way as a failed validation and the edit is cancelled.
        /// </summary>
        private void TimeValueDataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            while (true)
            {
                DataGridViewRow row = this.timeValueDataGridView.Rows[e.RowIndex];
                DataGridViewCell cell = row.Cells[e.ColumnIndex];

                OblaLio.UserInterface.Session.Current.StatusQueue.ReportStatus(Properties.Resources.TimeVaryingBcInvalidValue);
                e.Cancel = true;
                this.timeValueDataGridView.CancelEdit();

                break;
            }
        }


        /// <summary>
        /// The main path for a committed cell edit. The edit is journaled unless it is a replay,
        /// the form is marked dirty, and a vector row's magnitude and components are kept in step.
        /// A missing time is filled in, then the grid is re-sorted and reloaded into values only
        /// when the rows allow it.
        /// </summary>
        private void TimeValueDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            while (true)
            {
	            if ((bool)this.ignoreValueChange)
		            break;
	            DataGridViewRow row = this.timeValueDataGridView.Rows[e.RowIndex];
	            DataGridViewCell dataGridViewCell = row.Cells[e.ColumnIndex];
	            if (dataGridViewCell.Value == null || dataGridViewCell.Value is DBNull)
		            break;
	            // The journaled form index is this form's position in the dictionary's values,
	            // which GetForm resolves on replay.
	            if (!EditTimeVaryingBcValuesForm.replayingEdit)
	            EditTimeVaryingBcValuesForm.JournalEdit(Array.IndexOf<EditTimeVaryingBcValuesForm>(
		                EditTimeVaryingBcValuesForm.forms.Values.ToArray<EditTimeVaryingBcValuesForm>(), this), e.RowIndex,
		            e.ColumnIndex,
		            (double)this.timeValueDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
	            this.isDirty = true;
	            // Editing the magnitude or a component rewrites the other columns of the row; the
	            // flag keeps those writes from re-entering this handler.
	            if (e.ColumnIndex > 0)
	            {
		            using (new SetFlag(this.ignoreValueChange, true, true))
			            this.UpdateVectorColumns(row, e.ColumnIndex);
	            }

	            // A value typed into the new row leaves its time empty. It becomes the previous
	            // row's time plus one: after a row at 2.0 the new row gets 3.0.
	            DataGridViewCell cell = this.timeValueDataGridView.Rows[e.RowIndex].Cells[0];
	            if (cell.Value == null || cell.Value is DBNull)
	            {
		            cell.Value = (object)((double)this.timeValueDataGridView.Rows[e.RowIndex - 1].Cells[0].Value + 1);
	            }

	            bool okToSort = true;
	            bool okToLoadIntoInternalData = true;

	            // A row with an empty cell blocks reloading. An empty time cell also blocks
	            // sorting, and the scan stops at the first row that has one. The new row is
	            // skipped.
	            foreach (DataGridViewRow row1 in (IEnumerable)this.timeValueDataGridView.Rows)
	            {
		            if (!this.IsLastRow(this.timeValueDataGridView, row1))
		            {
			            foreach (DataGridViewCell cell1 in (IEnumerable)row1.Cells)
			            {
				            if (cell1 == null || cell1.Value == null || cell1.Value is DBNull)
				            {
					            if (okToSort && cell1.ColumnIndex == 0)
						            okToSort = false;
					            if (okToLoadIntoInternalData)
						            okToLoadIntoInternalData = false;
				            }
			            }

			            if (!okToSort)
			            {
				            if (!okToLoadIntoInternalData)
					            break;
				            else
					            continue;
			            }
		            }
	            }

	            // Sorting by time keeps rows in ascending order, which UpdateChart's step series
	            // and HasIntervalOverlap's neighbour checks rely on.
	            if (okToSort)
		            this.timeValueDataGridView.Sort(this.timeValueDataGridView.Columns[0],
			            ListSortDirection.Ascending);
	            if (okToLoadIntoInternalData)
		            this.LoadDataFromUI();

	            break;
            }
        }

        /// <summary>
        /// Runs once and only for a vector condition, on a row other than the new row. Columns 2 to
        /// 4 hold the components, with an empty cell read as 0. A magnitude edit rescales the
        /// components along their current direction, along the condition's vector direction when
        /// they are all zero, or else puts the whole magnitude on X. An edit of a component
        /// recomputes the magnitude and writes the components back.
        /// </summary>
        private void UpdateVectorColumns(DataGridViewRow row, int editColumnIndex)
        {
            while (true)
            {
                if (this.bc.IsVectorBC && editColumnIndex >= 1 && row.Index != row.DataGridView.RowCount - 1)
                {
                    double[] xyz = new double[3];
                    int colIndx = 2;
                    for (int i = colIndx; i <= 4; i++)
                    {
                        if (row.Cells[i].Value != null &&
                            !(row.Cells[i].Value is DBNull))
                            xyz[i - colIndx] = (double)row.Cells[i].Value;
                        else
                            xyz[i - colIndx] = 0;
                    }

                    Vector xyzV = new Vector(xyz[0], xyz[1], xyz[2]);

                    if (editColumnIndex == 1)
                    {
                        if (!xyzV.Direction.IsZero)
                        {
                            Vector xyzNew = (double)row.Cells[1].Value * xyzV.Direction;
                            row.Cells[2].Value = xyzNew.X;
                            row.Cells[3].Value = xyzNew.Y;
                            row.Cells[4].Value = xyzNew.Z;
                        }
                        else if (this.bc.VectorDirection != null && !this.bc.VectorDirection.Value.IsZero)
                        {
                            Vector xyzNew = (double)row.Cells[1].Value * (this.bc.VectorDirection.Value);
                            row.Cells[2].Value = xyzNew.X;
                            row.Cells[3].Value = xyzNew.Y;
                            row.Cells[4].Value = xyzNew.Z;
                        }
                        else
                        {
                            // With zero components and no condition direction, a typed magnitude
                            // of 7 gives components (7, 0, 0).
                            row.Cells[2].Value = (double)row.Cells[1].Value;
                            row.Cells[3].Value = 0.0;
                            row.Cells[4].Value = 0.0;
                        }
                    }
                    else
                    {
                        row.Cells[1].Value = xyzV.Magnitude;
                        row.Cells[2].Value = xyzV.X;
                        row.Cells[3].Value = xyzV.Y;
                        row.Cells[4].Value = xyzV.Z;
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Runs once when both cells of the row are filled. Start after end and overlapping
        /// intervals are only reported; the row is still kept and loaded, and UpdateUI then
        /// disables OK and Apply for it.
        /// </summary>
        private void IntervalsDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            while (true)
            {
                if ((bool)this.ignoreValueChange)
                    break;

                DataGridViewRow row = this.intervalsDataGridView.Rows[e.RowIndex];

                if (row.Cells[0].Value == null || row.Cells[1].Value == null || row.Cells[0].Value is DBNull || row.Cells[1].Value is DBNull)
                {
                    break;
                }
                if ((double)row.Cells[0].Value > (double)row.Cells[1].Value)
                {
                    OblaLio.UserInterface.Session.Current.StatusQueue.ReportStatus(Properties.Resources.BcIntervalStartTimeGreaterThenEndTime);
                }

                // If we have time intervals, then we should be sorted in some way. This will allow us to always check to see if we are overlapping with the last interval.
                this.intervalsDataGridView.Sort(this.intervalsDataGridView.Columns[0], ListSortDirection.Ascending);

                // Checked after the sort, so each interval only needs comparing with the one
                // before it.
                if (this.HasIntervalOverlap())
                {
                    OblaLio.UserInterface.Session.Current.StatusQueue.ReportStatus(Properties.Resources.TimeVaryingBcOverlappingIntervals);
                }

                this.isDirty = true;
                this.LoadDataFromUI();

                break;
            }
        }

        /// <summary>
        /// Runs once. It needs at least two filled rows besides the new row and walks them in
        /// sorted order. An interval overlaps when the previous one ends after it starts or after
        /// it ends: [0,5] then [4,8] overlaps since 5 &gt; 4, while [0,5] then [5,8] only touch and
        /// pass.
        /// </summary>
        private bool HasIntervalOverlap()
        {
            while (true)
            {
	            if (this.intervalsDataGridView.Rows.Count > 2)
	            {
		            foreach (DataGridViewRow dataGridViewRow in (IEnumerable)this.intervalsDataGridView.Rows)
		            {
			            if (!this.IsLastRow(this.intervalsDataGridView, dataGridViewRow))
			            {
				            int previousRowIndex = dataGridViewRow.Index - 1;
				            if (previousRowIndex >= 0 && dataGridViewRow.Cells[0].Value != null &&
				                !(dataGridViewRow.Cells[0].Value is DBNull) && dataGridViewRow.Cells[1].Value != null &&
				                !(dataGridViewRow.Cells[1].Value is DBNull))
				            {
					            DataGridViewRow previousRow = this.intervalsDataGridView.Rows[previousRowIndex];
					            double previousIntervalStart = (double)previousRow.Cells[0].Value;
					            double previousIntervalEnd = (double)previousRow.Cells[1].Value;
					            double currentIntervalStart = (double)dataGridViewRow.Cells[0].Value;
					            double currentIntervalEnd = (double)dataGridViewRow.Cells[1].Value;
					            if (previousIntervalEnd > currentIntervalStart)
						            return true;
					            if (previousIntervalEnd > currentIntervalEnd)
						            return true;
				            }
			            }
		            }
	            }

	            return false;
            }
        }

        /// <summary>
        /// Same display rule as the time grid: raw value while editing, formatted value otherwise.
        /// </summary>
        private void IntervalsDataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            while (true)
            {
	            if (this.intervalsDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].IsInEditMode)
		            break;
	            if (e.Value != null && e.Value is double)
	            {
		            double numericValue = (double)e.Value;
		            e.Value = SpecialResultsModule.FormatValue(numericValue, false);
		            e.FormattingApplied = true;
	            }

	            break;
            }
        }


        #endregion EventCallbacks
        
        #region BcInteractions

        /// <summary>
        /// Runs once. The helper gives time values and intervals, either of which may be null; the
        /// form takes whichever are present and the stored interpolation type when one can be read.
        /// It returns true, after refreshing grid, chart and controls, only when values or
        /// intervals were found; callers add the default row on false.
        /// </summary>
        private bool LoadDataFromBc()
        {
            while (true)
            {
                var bcData = TimeVaryingBcDataHelper.LoadDataFromBC(this.bc);
                if (bcData != null)
                {
                    bool result = false;

                    if (bcData.Item1 != null)
                    {
                        this.values = bcData.Item1;
                        result = true;
                    }

                    if (bcData.Item2 != null)
                    {
                        this.intervals = bcData.Item2;
                        result = true;
                    }

                    InterpolationType localInterpolationType;
                    if (TimeableSolutionItemHelper.TryGetInterpolationTypeForTimedObject(this.bc, out localInterpolationType))
                    {
                        this.interpolationType = localInterpolationType;
                    }

                    if (result)
                    {
                        this.OnDataChange();
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Runs once. It rebuilds values and intervals from the grids in row order, stopping at the
        /// first row with an empty cell; the new row always has empty cells, so it always ends the
        /// read. Each value is converted from the grid's current units into a quantity. It finishes
        /// by redrawing the chart.
        /// </summary>
        private void LoadDataFromUI()
        {
            while (true)
            {
	            this.values.Clear();
	            bool okToLoadTemporaryStorage = false;

	            // With only the placeholder row, values stays empty. UpdateTable then puts back
	            // only the default time-0 row.
	            if (this.timeValueDataGridView.Rows.Count > 1)
	            {
		            // Once an empty cell is found the flag stays set, so every later row is
		            // skipped too.
		            foreach (DataGridViewRow row in (IEnumerable)this.timeValueDataGridView.Rows)
		            {
			            foreach (DataGridViewCell cell in (IEnumerable)row.Cells)
			            {
				            if (cell.Value == null || cell.Value is DBNull)
					            okToLoadTemporaryStorage = true;
			            }

			            if (okToLoadTemporaryStorage)
				            break;
			            int startIndex = this.ColumnShift;
			            // The magnitude column is skipped: a vector row with five columns gives
			            // three quantities from columns 2, 3 and 4, in the order of bcQuantities.
			            IQuantity[] data = new IQuantity[row.Cells.Count - startIndex];
			            for (int i = 0; i < data.Length; ++i)
				            data[i] = QuantityHelper.GetQuantityWithCurrentValue((double)row.Cells[i + startIndex].Value,
					            this.bcQuantities[i], this.Units);
			            // Dictionary.Add throws on a repeated time key, which CellValidating's
			            // uniqueness check keeps out of edits typed in the grid.
			            this.values.Add((double)row.Cells[0].Value, data);
		            }
	            }

	            okToLoadTemporaryStorage = false;
	            this.intervals.Clear();
	            foreach (DataGridViewRow row in (IEnumerable)this.intervalsDataGridView.Rows)
	            {
		            foreach (DataGridViewCell cell in (IEnumerable)row.Cells)
		            {
			            if (cell.Value == null || cell.Value is DBNull)
				            okToLoadTemporaryStorage = true;
		            }

		            // Intervals are read the same way and stop at the first incomplete row.
		            if (!okToLoadTemporaryStorage)
			            this.intervals.Add(BcTimeInterval.Create((double)row.Cells[0].Value,
				            (double)row.Cells[1].Value));
		            else
			            break;
	            }

                this.UpdateChart();

                break;
            }
        }

        /// <summary>
        /// Runs once. It replaces the time values with those read from the file and leaves the
        /// intervals alone. When the helper returns null the method returns with values already
        /// emptied and with the grid and chart as they were.
        /// </summary>
        private void LoadDataFromFile(string filePath)
        {
            while (true)
            {
                this.values.Clear();

                var data = TimeVaryingBcDataHelper.GetDataFromFile(filePath, this.bc);
                if (data == null)
                    return;

                foreach (var keyValue in data)
                {
                    this.values.Add(keyValue.Key, keyValue.Value);
                }

                this.OnDataChange();

                break;
            }
        }

        /// <summary>
        /// The order matters: UpdateChart and UpdateUI read the grid rows that UpdateTable has just
        /// written.
        /// </summary>
        private void OnDataChange()
        {
            this.UpdateTable();
            this.UpdateChart();
            this.SetInterpolationDropDown();
            this.UpdateUI();
        }

        #endregion BcInteractions

        #region Table
        /// <summary>
        /// Returns whether the row is the grid's last row, which with AllowUserToAddRows is the new
        /// row.
        /// </summary>
        private bool IsLastRow(DataGridView grid, DataGridViewRow row)
        {
            // This should be the addition row. Ignore it, as its content shouldn't be used.
            int lastRow = grid.Rows.GetLastRow(DataGridViewElementStates.None);

            return row.Index == lastRow;
        }

        /// <summary>
        /// Runs once. The selection is made with ignoreValueChange set, so the combo handler
        /// updates interpolationType without marking the form dirty. A type with no matching item
        /// leaves the selection as it was.
        /// </summary>
        private void SetInterpolationDropDown()
        {
            while (true)
            {
                using (new SetFlag(this.ignoreValueChange, true, true))
                {
                    foreach (InterpolationDropDownItem item in this.interpolationTypeComboBox.Items)
                    {
                        if (item.Type == this.interpolationType)
                        {
                            this.interpolationTypeComboBox.SelectedItem = item;
                            break;
                        }
                    }
                }

                break;
            }
        }

        /// <summary>
        /// Runs once. It adds a time-0 entry holding the condition's current quantities unless
        /// values already has one, so every table has a first row at time 0.
        /// </summary>
        private void InsertDefaultFirstRow()
        {
            while (true)
            {
                // Don't add an existing row.
                if (this.values.Keys.Contains(0.0))
                    break;

                this.values.Add(0.0, BcQuantityHelper.GetQuantitiesFromBc(this.bc));

                break;
            }
        }

        /// <summary>
        /// Runs once with ignoreValueChange set for all the row changes. It clears both grids and,
        /// unless there is no condition, fills them from values and intervals, adding the time-0
        /// entry to values first. It returns false only when there is no condition.
        /// </summary>
        private bool UpdateTable()
        {
            while (true)
            {
                using (new SetFlag(this.ignoreValueChange, true, true))
                {
                    timeValueDataGridView.Rows.Clear();
                    intervalsDataGridView.Rows.Clear();

                    if (this.bc == null)
                        return false;

                    this.InsertDefaultFirstRow();

                    int shiftedColumnIndex = this.ColumnShift;

                    foreach (var keyValuePair in this.values)
                    {
                        var rowIndex = this.timeValueDataGridView.Rows.Add();
                        DataGridViewRow row = this.timeValueDataGridView.Rows[rowIndex];

                        row.Cells[0].Value = keyValuePair.Key;
                        // Keeps the first row pinned at time 0.
                        if (keyValuePair.Key == 0.0)
                        {
                            // First row has read-only start time.
                            row.Cells[0].ReadOnly = true;
                        }

                        int quntityCount = keyValuePair.Value.Length;
                        for (int bcQuantityIndex = 0; bcQuantityIndex < keyValuePair.Value.Length; bcQuantityIndex++)
                        {
                            int colIndex = bcQuantityIndex + shiftedColumnIndex;
                            // A vector condition with a single quantity puts that quantity in the
                            // magnitude column, index 0 plus 2 minus 1, that is 1.
                            if (bc.IsVectorBC && quntityCount == 1)
                                --colIndex;

                            // A quantity that cannot be converted to the current units leaves its
                            // cell empty.
                            if (QuantityHelper.TryGetValueInCurrentUnits(keyValuePair.Value[bcQuantityIndex], this.Units, out double tempDouble))
                                row.Cells[colIndex].Value = tempDouble;
                        }
                    }

                    if (bc.IsVectorBC)
                    {
	                    // Completes each vector row. A row with three or more empty value cells,
	                    // such as one holding only a magnitude, is treated as a magnitude edit so
	                    // the components are derived from it. Any other row is treated as a
	                    // component edit so the magnitude is recomputed.
	                    foreach (DataGridViewRow row in (IEnumerable) this.timeValueDataGridView.Rows)
	                    {
		                    int col = 2;
		                    int nullCount = 0;

		                    foreach (DataGridViewCell cell in (IEnumerable) row.Cells)
		                    {
			                    if (cell.ColumnIndex != 0)
			                    {
				                    if (cell.Value == null || cell.Value is DBNull)
					                    ++nullCount;
			                    }
		                    }

		                    if (nullCount >= 3)
			                    col = 1;

		                    this.UpdateVectorColumns(row, col);
	                    }
                    }
                    // Time order matters because values is a dictionary and its enumeration order
                    // is not the time order.
                    this.timeValueDataGridView.Sort(this.timeValueDataGridView.Columns[0], ListSortDirection.Ascending);

                    foreach (var timeInterval in this.intervals)
                    {
                        var rowIndex = this.intervalsDataGridView.Rows.Add();
                        DataGridViewRow row = this.intervalsDataGridView.Rows[rowIndex];

                        row.Cells[0].Value = timeInterval.StartTime;
                        row.Cells[1].Value = timeInterval.EndTime;
                    }
                    this.intervalsDataGridView.Sort(this.intervalsDataGridView.Columns[0], ListSortDirection.Ascending);
                }

                break;
            }

            return true;
        }

        #endregion Table

        #region Update Chart
        /// <summary>
        /// Runs once and skips a nested call. It clears the chart; with only the new row it stays
        /// empty. A selected cell's column takes precedence over a selected column. A selected
        /// value column draws that column alone. Otherwise every value column is drawn: columns 1
        /// to 4 for a vector condition, only column 1 for a scalar one.
        /// </summary>
        private void UpdateChart()
        {
            while (true)
            {
                if ((bool)this.chartInUpdate)
                    break;

                using (new SetFlag(this.chartInUpdate, true, true))
                {
                    this.timeValueChart.Series.Clear();
                    if (this.timeValueDataGridView.RowCount < 2)
                        break;

                    DataGridViewColumn column = null;
                    if (this.timeValueDataGridView.SelectedColumns.Count > 0)
                    {
                        column = this.timeValueDataGridView.SelectedColumns[0];
                    }
                    // Checked after SelectedColumns, so a selected cell's column is the one used.
                    if (this.timeValueDataGridView.SelectedCells.Count > 0)
                    {
                        column = this.timeValueDataGridView.SelectedCells[0].OwningColumn;
                    }

                    if (column != null && column.Index > 0)
                    {
                        // The same mapping as IsValidValue: a vector's magnitude column gives 1
                        // minus 2, floored to the first quantity, whose unit label goes on the Y
                        // axis.
                        int bcQuantityIndex = column.Index - this.ColumnShift;
                        bcQuantityIndex = bcQuantityIndex < 0 ? 0 : bcQuantityIndex;

                        string title = null;
                        if (bc.IsVectorBC && column.Index == 1)
                        {
                            title = Properties.Resources.SrBcNodeMagnitude;
                        }
                        else
                        {
                            title = TimeVaryingBcDataHelper.GetColumnHeader(bc, bcQuantityIndex, bcQuantities, this.Units);
                        }
                        this.SetAxesTitles(title, bcQuantityIndex);

                        this.AddNewSeriesToChart(column.Index);
                    }
                    else
                    {
                        // The loop's upper bound is exclusive: 5 draws columns 1 to 4 for a vector
                        // condition, 2 draws only column 1 otherwise.
                        int numToGraph = this.bc.IsVectorBC ? 5 : 2;
                        this.SetAxesTitles();

                        for (int columnIndex = 1; columnIndex < numToGraph; columnIndex++)
                        {
                            this.AddNewSeriesToChart(columnIndex);
                        }
                    }
                }

                break;
            }
        }

        /// <summary>
        /// Runs once. It collects a point for each row up to the new row whose time and value cells
        /// are both filled. A column with no such row adds no series. The series takes the column
        /// header as its title and lines[columnIndex - 1] as its colour.
        /// </summary>
        private void AddNewSeriesToChart(int columnIndex)
        {
            while (true)
            {
                int seriesIndex = columnIndex;
                var obsPoints = new List<ObservablePoint>();

                foreach (DataGridViewRow row in this.timeValueDataGridView.Rows)
                {
                    // This should be the addition row. Ignore it, as its content shouldn't be used.
                    if (this.IsLastRow(this.timeValueDataGridView, row))
                        break;

                    if (row.Cells[0].Value != null
                        && !(row.Cells[0].Value is DBNull)
                        && row.Cells[seriesIndex].Value != null
                        && !(row.Cells[seriesIndex].Value is DBNull)
                        )
                    {
                        obsPoints.Add(new ObservablePoint((double)row.Cells[0].Value, (double)row.Cells[seriesIndex].Value));
                    }
                }

                if (obsPoints.Any())
                {
                    this.CreateNewSeries(this.timeValueDataGridView.Columns[seriesIndex].HeaderText, columnIndex - 1).Values.AddRange(obsPoints);
                }

                break;
            }
        }

        #endregion UpdateChart
        #region Apply

        /// <summary>
        /// Runs once. It does nothing when there is no condition or no unapplied edit. Otherwise it
        /// writes the grid's state into the condition: stale times are removed, every time value is
        /// set, the intervals are replaced and the interpolation type is stored. The parameter
        /// sweep, the document and the tree are then told of the change. It returns true only when
        /// it wrote.
        /// </summary>
        private bool SetBcData()
        {
            while (true)
            {
                if (this.bc == null || !this.isDirty)
                    return false;

                // The grids are read once more here, since row removal only marks the form dirty
                // without reloading values.
                this.LoadDataFromUI();

                var timeToRemove = new List<IApolloDataDefinition>();
                foreach(var kv in TimeableSolutionItemHelper.GetTimeDataDefinitionPairs(bc))
                {
                    // A stored time is removed when values has no exactly equal key, so a time
                    // changed from 1 to 1.5 removes the definition at 1 and adds one at 1.5.
                    if (!values.Keys.Contains(kv.Key))
                    {
                        timeToRemove.Add(kv.Value);
                    }
                }

                foreach(var defn in timeToRemove)
                {
                    TimeableSolutionItemHelper.RemoveDataDefinition(this.bc, defn);
                }

                foreach (var pair in values)
                {
                    TimeableSolutionItemHelper.SetValueAtTime(this.bc, pair.Key, pair.Value);
                }

                // All stored intervals are removed before the form's list is added, so the
                // condition ends up with exactly the form's intervals.
                var existingIntervals = TimeableSolutionItemHelper.GetTimeObjectIntervals(bc);
                foreach (var existing in existingIntervals)
                {
                    TimeableSolutionItemHelper.RemoveTimeObjectInterval(bc, existing);
                }

                foreach(var interval in intervals)
                {
                    TimeableSolutionItemHelper.AddTimeObjectInterval(bc, ApolloTimeInterval.Create(interval.StartTime, interval.EndTime));
                }

                // A failed interpolation update is only traced; the other changes stay written.
                bool success = TimeableSolutionItemHelper.TrySetInterpolationTypeForTimedObject(this.bc, this.interpolationType);
                if (!success)
                    Trace.WriteLine("Failed to update interpolation type.");

                SrParameterSweepManager.Instance.OnParameterChanged();
                this.bc.Context.Document.SetModified(); // For Journaling/Record.

                // Cleared after writing, so a second Apply with no edit in between does nothing.
                this.isDirty = false;

                // This will update the values in the tree.
                MainForm.Instance.BoundaryConditionsFloatingPanel.UpdateTree();

                break;
            }

            return true;
        }

        #endregion Apply

        #region TableEvents

        /// <summary>
        /// Row additions and removals only refresh the button states. The data is read again by the
        /// next cell edit or by SetBcData.
        /// </summary>
        private void TimeValueDataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if ((bool)this.ignoreValueChange)
                return;
            else
            {
                this.UpdateUI();
            }
        }

        private void TimeValueDataGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            if ((bool)this.ignoreValueChange)
                return;
            else
            {
                this.UpdateUI();
            }
        }

        /// <summary>
        /// A new selection can change both the remove button state and which column UpdateChart
        /// draws.
        /// </summary>
        private void TimeValueDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            if ((bool)this.ignoreValueChange)
                return;

            this.UpdateUI();
            this.UpdateChart();
        }

        #endregion TableEvents

        #region ButtonEvents
        /// <summary>
        /// A user choice marks the form dirty; a programmatic choice made under ignoreValueChange
        /// only updates the stored type.
        /// </summary>
        private void interpolationTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.interpolationType = ((InterpolationDropDownItem)this.interpolationTypeComboBox.SelectedItem).Type;
            if (!(bool)this.ignoreValueChange)
                this.isDirty = true;
        }

        private void IntervalsDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            if ((bool)this.ignoreValueChange)
                return;
            this.UpdateUI();
        }
        private void clearButton_Click(object sender, EventArgs e)
        {
            DoClear();
        }

        /// <summary>
        /// Runs once. It journals the clear, then empties the data of the visible grids and
        /// redraws. UpdateTable puts back the time-0 row from the condition's current quantities,
        /// so a cleared time grid still shows one row. The form is marked dirty, so Apply removes
        /// the other stored times.
        /// </summary>
        private void DoClear()
        {
            while (true)
            {
                // IndexOf returns -1 when this form is no longer in the dictionary, and -1 is what
                // gets journaled.
                int formIndex = Array.IndexOf(EditTimeVaryingBcValuesForm.forms.Values.ToArray(), this);
                JournalManager.Instance.WriteJournalStepLine("Special Results Edit Time Varying BC Form", JournalKeyNames.WC + "=" + JournalScenes.MainForm + ",DC=EditTimeVaryingBcClearCommand", new object[] { formIndex });

                if (this.timeValueDataGridView.Visible)
                    this.values.Clear();
                if (this.intervalsDataGridView.Visible)
                    this.intervals.Clear();

                this.UpdateTable();
                this.UpdateChart();
                this.UpdateUI();

                this.isDirty = true;

                break;
            }
        }

        /// <summary>
        /// Runs once and acts on each visible grid in turn.
        /// </summary>
        private void removeButton_Click(object sender, EventArgs e)
        {
            while (true)
            {
                if (this.timeValueDataGridView.Visible)
                    this.RemoveSelectedRows(this.timeValueDataGridView);
                if (this.intervalsDataGridView.Visible)
                    this.RemoveSelectedRows(this.intervalsDataGridView);

                break;
            }
        }

        /// <summary>
        /// Runs once. It removes each row that owns a selected cell, each row once, thanks to the
        /// set. UpdateUI disables the remove button when the selection includes the new row, and in
        /// the time grid row 0.
        /// </summary>
        private void RemoveSelectedRows(DataGridView grid)
        {
            while (true)
            {
                DataGridViewSelectedCellCollection selectedCells = grid.SelectedCells;
                if (selectedCells == null)
                    break;

                ICollection<DataGridViewRow> rowsToRemove = new HashSet<DataGridViewRow>();
                foreach (DataGridViewCell disregarded in (IEnumerable)selectedCells)
                {
                    DataGridViewRow ownerRow = disregarded.OwningRow;
                    if (!rowsToRemove.Contains(ownerRow))
                        rowsToRemove.Add(ownerRow);
                }

                foreach (DataGridViewRow row in (IEnumerable<DataGridViewRow>)rowsToRemove)
                {
                    grid.Rows.Remove(row);
                    this.isDirty = true;
                }

                break;
            }
        }

        /// <summary>
        /// Runs once. A cancelled dialog leaves the path empty, which DoImport ignores.
        /// </summary>
        private void impoortButton_Click(object sender, EventArgs e)
        {
            while (true)
            {
                string filePath = string.Empty;

                using (var importFileDialog = new OpenFileDialog
                {
                    Multiselect = false,
                    RestoreDirectory = true,
                    Filter = string.Format("{0} (*.csv)|*.csv|{1} (*.txt)|*.txt|{2} (*.*)|*.*", (object)"CSV", (object)Properties.Resources.TabSeparatedFileFilter, (object)Properties.Resources.AllFilesFilter)
                })
                {
                    if (importFileDialog.ShowDialog(this) != DialogResult.OK)
                        break;

                    filePath = importFileDialog.FileName;
                }

                this.DoImport(filePath);

                break;
            }
        }

        /// <summary>
        /// Runs once. An empty path does nothing. The import is journaled with its path before the
        /// file is read, and the form is marked dirty even when the file gives no data.
        /// </summary>
        private void DoImport(string filePath)
        {
            while (true)
            {
                if (string.IsNullOrEmpty(filePath))
                    break;

                int formIndex = Array.IndexOf(EditTimeVaryingBcValuesForm.forms.Values.ToArray(), this);
                JournalManager.Instance.WriteJournalStepLine("Special Results Edit Time Varying BC Form", JournalKeyNames.WC + "=" + JournalScenes.MainForm + ",DC=ImportTimeVaryingBcDataCommand", new object[] { formIndex, filePath });

                this.LoadDataFromFile(filePath);

                this.isDirty = true;

                break;
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            DoCloseForm();
        }

        /// <summary>
        /// Runs once. It journals the cancel and hides the form, dropping unapplied edits.
        /// </summary>
        private void DoCloseForm()
        {
            while (true)
            {
                int formIndex = Array.IndexOf(EditTimeVaryingBcValuesForm.forms.Values.ToArray(), this);
                JournalManager.Instance.WriteJournalStepLine("Special Results Edit Time Varying BC Form", JournalKeyNames.WC + "=" + JournalScenes.MainForm + ",DC=EditTimeVaryingBcCancelCommand", new object[] { formIndex });

                this.CloseForm();

                break;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            DoOk();
        }

        /// <summary>
        /// Runs once. It journals, writes any unapplied edits and hides the form.
        /// </summary>
        private void DoOk()
        {
            while (true)
            {
                int formIndex = Array.IndexOf(EditTimeVaryingBcValuesForm.forms.Values.ToArray(), this);
                JournalManager.Instance.WriteJournalStepLine("Special Results Edit Time Varying BC Form", JournalKeyNames.WC + "=" + JournalScenes.MainForm + ",DC=EditTimeVaryingBcOkCommand", new object[] { formIndex });
                
                this.SetBcData();
                this.CloseForm();

                break;
            }
        }

        private void applyButton_Click(object sender, EventArgs e)
        {
            DoApply();
        }

        /// <summary>
        /// Runs once. It journals, writes any unapplied edits and keeps the form open with its
        /// chart redrawn.
        /// </summary>
        private void DoApply()
        {
            while (true)
            {
                int formIndex = Array.IndexOf(EditTimeVaryingBcValuesForm.forms.Values.ToArray(), this);
                JournalManager.Instance.WriteJournalStepLine("Special Results Edit Time Varying BC Form", JournalKeyNames.WC + "=" + JournalScenes.MainForm + ",DC=EditTimeVaryingBcApplyCommand", new object[] { formIndex });
                
                this.SetBcData();
                this.UpdateChart();

                break;
            }
        }
        #endregion ButtonEvents

        /// <summary>
        /// Clearing isDirty first means nothing written later can come from edits made before the
        /// form was hidden; showing it again reloads from the condition.
        /// </summary>
        private void CloseForm()
        {
            this.isDirty = false;
            this.Hide();
        }

        /// <summary>
        /// Runs once and skips a nested call. OK and Apply are enabled only when every row before
        /// the new row is filled with a non-negative time, every interval is filled with start not
        /// after end, and no intervals overlap. Clear needs at least one row besides the new row.
        /// The remove button follows the visible grid's selection; when both grids are visible, the
        /// interval grid's result is the one kept.
        /// </summary>
        private void UpdateUI()
        {
            while (true)
            {
                if ((bool)this.uiInUpdate)
                    break;

                using (new SetFlag(this.uiInUpdate, true, true))
                {
                    bool okToApply = true;

                    foreach (DataGridViewRow row in (IEnumerable)this.timeValueDataGridView.Rows)
                    {
                        // This should be the addition row. Ignore it, as its content shouldn't be used.
                        if (this.IsLastRow(this.timeValueDataGridView, row))
                            break;

                        foreach (DataGridViewCell cell in (IEnumerable)row.Cells)
                        {
                            if (cell.Value == null || cell.Value is DBNull)
                            {
                                okToApply = false;
                                break;
                            }
                            // Cells are read left to right, so the time cell is only cast after
                            // the empty check on the same cell.
                            if (cell.ColumnIndex == 0 && (double)cell.Value < 0)
                            {
                                okToApply = false;
                                break;
                            }
                        }

                        if (!okToApply)
                            break;
                    }

                    foreach (DataGridViewRow row in (IEnumerable)this.intervalsDataGridView.Rows)
                    {
                        // This should be the addition row. Ignore it, as its content shouldn't be used.
                        if (this.IsLastRow(this.intervalsDataGridView, row))
                            break;

                        foreach (DataGridViewCell cell in (IEnumerable)row.Cells)
                        {
                            if (cell.Value == null || cell.Value is DBNull)
                            {
                                okToApply = false;
                                break;
                            }

                        }
                        // Only reached with both cells filled, since any empty cell has already
                        // cleared okToApply.
                        if (okToApply && (double)row.Cells[0].Value > (double)row.Cells[1].Value)
                            okToApply = false;

                        if (!okToApply)
                            break;
                    }

                    if (okToApply)
                        okToApply = !this.HasIntervalOverlap();


                    this.okButton.Enabled = this.applyButton.Enabled = okToApply;

                    // Rows.Count includes the new row, so this means at least one real row.
                    this.clearButton.Enabled = timeValueDataGridView.Rows.Count > 1;

                    if (timeValueDataGridView.Visible)
                    {
                        bool okToRemove = this.timeValueDataGridView.SelectedCells != null && this.timeValueDataGridView.SelectedCells.Count > 0;
                        if (okToRemove)
                        {
                            // Row 0 is the time-0 row, which must stay.
                            foreach (DataGridViewCell cell in timeValueDataGridView.SelectedCells)
                            {
                                //Can't remove the addition row
                                if (this.IsLastRow(this.timeValueDataGridView, cell.OwningRow) || cell.RowIndex == 0)
                                {
                                    okToRemove = false;
                                    break;
                                }
                            }
                        }

                        removeButton.Enabled = okToRemove;
                    }

                    if (intervalsDataGridView.Visible)
                    {
                        bool okToRemove = this.intervalsDataGridView.SelectedCells != null && this.intervalsDataGridView.SelectedCells.Count > 0;
                        if (okToRemove)
                        {
                            // This loop does not break at the first new-row cell, but the result
                            // is the same.
                            foreach (DataGridViewCell cell in intervalsDataGridView.SelectedCells)
                            {
                                //Can't remove the addition row
                                if (this.IsLastRow(this.intervalsDataGridView, cell.OwningRow))
                                {
                                    okToRemove = false;
                                }
                            }
                        }

                        removeButton.Enabled = okToRemove;
                    }
                }

                break;
            }
        }

        /// <summary>
        /// Runs once. It replays one journaled cell edit, with cellX as the row and cellY as the
        /// column. Indexes past the grid are ignored. An edit aimed at the new row first inserts a
        /// real row there without triggering the handlers. Setting the value fires
        /// CellValueChanged, which does the sorting, vector sync and reloading.
        /// </summary>
        private void DoEdit(int cellX, int cellY, double enteredValue)
        {
            while (true)
            {
                if (!(this.timeValueDataGridView.Rows.Count - 1 >= cellX))
                    break;

                if (!(this.timeValueDataGridView.Columns.Count - 1 >= cellY))
                    break;

                // With two data rows the new row is at index 2, so a replayed edit at row 2
                // inserts a row at 2 and writes into it.
                if (this.timeValueDataGridView.Rows.GetLastRow(DataGridViewElementStates.None) == cellX)
                {
                    using (new SetFlag(this.ignoreValueChange, true, true))
                        this.timeValueDataGridView.Rows.Insert(cellX);
                }

                this.timeValueDataGridView.Rows[cellX].Cells[cellY].Value = enteredValue;
                this.isDirty = true;
                break;
            }
        }

        // Journal the edit BEFORE the edit is actually done. This will ensure that the correct ordering of Add Row commands and Edit commands is performed on playback.
        public static void JournalEdit(int formIndex, int cellX, int cellY, double enteredValue)
        {
            while (true)
            {
                // Runs once and writes one journal step holding the form index, row, column and
                // value.
                JournalManager.Instance.WriteJournalStepLine("Special Results Edit Time Varying BC Form", JournalKeyNames.WC + "=" + JournalScenes.MainForm + ",DC=EditTimeVaryingBcValueCommand", (object)formIndex, (object)cellX, (object)cellY, (object)enteredValue);

                break;
            }
        }

        // This should be called from the playback thread, exclusively.
        public static void JournalExecuteEdit(int formIndex, int cellX, int cellY, double enteredValue)
        {
            // The flag is cleared in finally so a failed replay does not stop later edits from
            // being journaled. The step is then journaled once here, because CellValueChanged
            // skipped it.
            EditTimeVaryingBcValuesForm.replayingEdit = true;
            try
            {
                EditTimeVaryingBcValuesForm.GetForm(formIndex).DoEdit(cellX, cellY, enteredValue);
            }
            finally
            {
                EditTimeVaryingBcValuesForm.replayingEdit = false;
            }
            EditTimeVaryingBcValuesForm.JournalEdit(formIndex, cellX, cellY, enteredValue);
        }

        /// <summary>
        /// Looks up a tree node from an index path such as GetNodePaths produces.
        /// </summary>
        public static Node GetNodeByIndexPath(string indexPath)
        {
            BoundaryConditionsTree tree = MainForm.Instance.BoundaryConditionsFloatingPanel.Panel.Tree;
            return tree.FindNodeByIndexPath(indexPath);
        }

        /// <summary>
        /// Returns the node's index path first and its name path second; JournalExecuteShowForm
        /// journals them in that order.
        /// </summary>
        public static string[] GetNodePaths(BoundaryConditionNode bcNode)
        {
            BoundaryConditionsTree tree = MainForm.Instance.BoundaryConditionsFloatingPanel.Panel.Tree;
            string indexPath = tree.GetIndexPath(bcNode);
            string namePath = tree.GetNamePath(bcNode);

            return new[] { indexPath, namePath };
        }

        /// <summary>
        /// Runs once. It journals the node's paths, then shows the node's condition's form.
        /// </summary>
        public static void JournalExecuteShowForm(BoundaryConditionNode bcNode)
        {
            while (true)
            {
                var bcPaths = GetNodePaths(bcNode);
                
                JournalManager.Instance.WriteJournalStepLine("Special Results Edit Time Varying BC Form", JournalKeyNames.WC + "=" + JournalScenes.MainForm + ",DC=EditTimeVaryingBcCommand", new object[] { bcPaths[0], bcPaths[1] });

                EditTimeVaryingBcValuesForm.ShowForm(bcNode.Subject);

                break;
            }
        }

        /// <summary>
        /// Each replay resolves the journaled index through GetForm and calls the same method the
        /// button does, so replays journal their steps again.
        /// </summary>
        public static void JournalExecuteImport(int formIndex, string filePath)
        {
            GetForm(formIndex).DoImport(filePath);
        }

        public static void JournalExecuteClear(int formIndex)
        {
            GetForm(formIndex).DoClear();
        }

        public static void JournalExecuteApply(int formIndex)
        {
            GetForm(formIndex).DoApply();
        }

        public static void JournalExecuteOk(int formIndex)
        {
            GetForm(formIndex).DoOk();
        }

        public static void JournalExecuteCancel(int formIndex)
        {
            GetForm(formIndex).DoCloseForm();
        }

        /// <summary>
        /// Besides disposing the designer components, this removes the chart from its panel and
        /// unhooks every grid, session, units and command handler this form added, so the static
        /// and session events no longer reach a disposed form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            if (disposing)
            {
                // This chart, if not removed, doesn't get disposed properly and prevents the form from closing if the user caused the chart to render. Only remove this chart for this form.
                splitContainer1.Panel2.Controls.Remove(this.timeValueChart);

                this.timeValueDataGridView.CellValidating -= TimeValueDataGridView_CellValidating;
                this.timeValueDataGridView.DataError -= TimeValueDataGridView_DataError;
                this.timeValueDataGridView.CellValueChanged -= TimeValueDataGridView_CellValueChanged;
                this.timeValueDataGridView.CellFormatting -= TimeValueDataGridView_CellFormatting;
                this.timeValueDataGridView.SelectionChanged -= TimeValueDataGridView_SelectionChanged;
                this.timeValueDataGridView.RowsAdded -= TimeValueDataGridView_RowsAdded;
                this.timeValueDataGridView.RowsRemoved -= TimeValueDataGridView_RowsRemoved;

                this.intervalsDataGridView.CellValueChanged -= IntervalsDataGridView_CellValueChanged;
                this.intervalsDataGridView.CellFormatting -= IntervalsDataGridView_CellFormatting;
                this.intervalsDataGridView.SelectionChanged -= IntervalsDataGridView_SelectionChanged;

                MainForm.Instance.SpecialResults.SessionChanged -= this.SolverChanged;

                ApolloUnitsSettings.UnitsChanged -= this.ApolloUnitsSettings_UnitsChanged;

                OblaLio.UserInterface.Session.Current.CommandCompleted -= this.Current_CommandCompleted;
            }

            base.Dispose(disposing);
        }

        #endregion Methods

        #region Initialization

        /// <summary>
        /// Creates the chart, split container, both grids, combo box, six buttons and title label,
        /// and applies their layout from the form's resources. The split container's fixed first
        /// panel holds both grids and the second holds the chart. The buttons' click handlers and
        /// the combo box's selection handler are hooked here; the grid handlers are hooked later by
        /// the initialize methods.
        /// </summary>
        private void InitializeComponent()
        {
            while (true)
            {
                ComponentResourceManager componentResourceManager =
                    new ComponentResourceManager(typeof(EditTimeVaryingBcValuesForm));
                this.timeValueChart = new LiveCharts.WinForms.CartesianChart();
                this.splitContainer1 = new System.Windows.Forms.SplitContainer();
                this.timeValueDataGridView = new System.Windows.Forms.DataGridView();
                this.intervalsDataGridView = new System.Windows.Forms.DataGridView();
                this.interpolationTypeComboBox = new System.Windows.Forms.ComboBox();
                this.okButton = new OblaLio.SpecialResultsStyledButton();
                this.cancelButton = new OblaLio.SpecialResultsStyledButton();
                this.applyButton = new OblaLio.SpecialResultsStyledButton();
                this.impoortButton = new OblaLio.SpecialResultsStyledButton();
                this.removeButton = new OblaLio.SpecialResultsStyledButton();
                this.clearButton = new OblaLio.SpecialResultsStyledButton();
                this.titleLabel = new System.Windows.Forms.Label();
                ((System.ComponentModel.ISupportInitialize) (this.splitContainer1)).BeginInit();
                this.splitContainer1.Panel1.SuspendLayout();
                this.splitContainer1.Panel2.SuspendLayout();
                this.splitContainer1.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize) (this.timeValueDataGridView)).BeginInit();
                ((System.ComponentModel.ISupportInitialize) (this.intervalsDataGridView)).BeginInit();
                this.SuspendLayout();

                componentResourceManager.ApplyResources(this.timeValueChart, "timeValueChart");
                this.timeValueChart.Name = "timeValueChart";
                // splitContainer1
                componentResourceManager.ApplyResources(this.splitContainer1, "splitContainer1");
                this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
                this.splitContainer1.Name = "splitContainer1";
                // splitContainer1.Panel1
                this.splitContainer1.Panel1.Controls.Add(this.timeValueDataGridView);
                this.splitContainer1.Panel1.Controls.Add(this.intervalsDataGridView);
                // splitContainer1.Panel2
                this.splitContainer1.Panel2.Controls.Add(this.timeValueChart);
                // timeValueDataGridView
                this.timeValueDataGridView.ColumnHeadersHeightSizeMode =
                    System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                componentResourceManager.ApplyResources(this.timeValueDataGridView, "timeValueDataGridView");
                this.timeValueDataGridView.Name = "timeValueDataGridView";
                // intervalsDataGridView
                this.intervalsDataGridView.ColumnHeadersHeightSizeMode =
                    System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                componentResourceManager.ApplyResources(this.intervalsDataGridView, "intervalsDataGridView");
                this.intervalsDataGridView.Name = "intervalsDataGridView";
                // interpolationTypeComboBox
                this.interpolationTypeComboBox.FormattingEnabled = true;
                componentResourceManager.ApplyResources(this.interpolationTypeComboBox, "interpolationTypeComboBox");
                this.interpolationTypeComboBox.Name = "interpolationTypeComboBox";
                this.interpolationTypeComboBox.SelectedIndexChanged += this.interpolationTypeComboBox_SelectedIndexChanged;
                // okButton
                componentResourceManager.ApplyResources(this.okButton, "okButton");
                this.okButton.Name = "okButton";
                this.okButton.Click += this.okButton_Click;
                // cancelButton
                componentResourceManager.ApplyResources(this.cancelButton, "cancelButton");
                this.cancelButton.Name = "cancelButton";
                this.cancelButton.Click += this.cancelButton_Click;
                // applyButton
                componentResourceManager.ApplyResources(this.applyButton, "applyButton");
                this.applyButton.Name = "applyButton";
                this.applyButton.Click += this.applyButton_Click;
                // impoortButton
                componentResourceManager.ApplyResources(this.impoortButton, "impoortButton");
                this.impoortButton.Name = "impoortButton";
                this.impoortButton.Click += this.impoortButton_Click;
                // removeButton
                componentResourceManager.ApplyResources(this.removeButton, "removeButton");
                this.removeButton.Name = "removeButton";
                this.removeButton.Click += this.removeButton_Click;
                // clearButton
                componentResourceManager.ApplyResources(this.clearButton, "clearButton");
                this.clearButton.Name = "clearButton";
                this.clearButton.Click += this.clearButton_Click;
                // titleLabel
                componentResourceManager.ApplyResources(this.titleLabel, "titleLabel");
                this.titleLabel.Name = "titleLabel";
                // EditTimeVaryingBcValuesForm
                componentResourceManager.ApplyResources(this, "$this");
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.Controls.Add(this.titleLabel);
                this.Controls.Add(this.interpolationTypeComboBox);
                this.Controls.Add(this.cancelButton);
                this.Controls.Add(this.clearButton);
                this.Controls.Add(this.removeButton);
                this.Controls.Add(this.impoortButton);
                this.Controls.Add(this.applyButton);
                this.Controls.Add(this.okButton);
                this.Controls.Add(this.splitContainer1);
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
                this.Name = "EditTimeVaryingBcValuesForm";
                this.splitContainer1.Panel1.ResumeLayout(false);
                this.splitContainer1.Panel2.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize) (this.splitContainer1)).EndInit();
                this.splitContainer1.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize) (this.timeValueDataGridView)).EndInit();
                ((System.ComponentModel.ISupportInitialize) (this.intervalsDataGridView)).EndInit();
                this.ResumeLayout(false);
                this.PerformLayout();

                break;
            }
        }

        #endregion Initialization
    }
}
