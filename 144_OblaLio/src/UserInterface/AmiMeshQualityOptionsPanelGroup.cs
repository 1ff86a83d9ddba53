/*
 * Drives a mesh quality panel: the user picks a metric, sees its minimum and maximum (plus average
 * and standard deviation for region meshes) and can limit the displayed elements to a metric
 * range. IsRegionMesh chooses between two modes. Region-mesh mode generates the metric on the mesh
 * modeler's region mesh config and colors and filters each part in parallel. Pre-mesh mode writes
 * the criterion and range into BlockingMeshSettings and runs BlockingMeshQualityCommand. Option
 * changes reach OnValueChanged, which dispatches through ModuleValueChangedHandlers; region filter
 * passes run on a lowest-priority background thread, or inline during journal playback.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

using Melmedex.Common.Interop;
using Melmedex.Common.Interop.HydraMesh;
using Melmedex.Common.Interop.IcemGateway;
using Melmedex.Common.Interop.idlDSLibrary;

using BriveVik.MeshModeler;

using OblaLio.BlockModeler;
using OblaLio.Collections;
using OblaLio.Numeric;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.Commands;
using OblaLio.Journal;

using OblaLio.Serialization;
using OblaLio.UICommands;
using OblaLio.UserInterface;

using DevComponents.Tree;

using System.Windows.Media;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Options panel group that shows mesh quality metrics and the element display filters
    /// </summary>
    public class AmiMeshQualityOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder, IHasIsActive
    {
        /// <summary>
        /// Parameterless handler stored per option in ModuleValueChangedHandlers; OnValueChanged
        /// looks it up by the option that raised the change.
        /// </summary>
        protected delegate void     ModuleValueChangedHandler();
        public delegate void        UpdateMetricsDelegate(bool updateSummary);

        /// <summary>
        /// Length units of the active window; read in the constructor and refreshed in
        /// UpdatePreMeshMetricStatistic, then used by every Length.ConvertFrom and Length.Format
        /// call when the pre-mesh criterion is edge length.
        /// </summary>
        private IUnits              units = null;
        /// <summary>
        /// Worker running UpdateDisplayFilters; it is null while no worker exists, created lazily
        /// by StartThread and set back to null by StopThread.
        /// </summary>
        private Thread              thread = null;
        /// <summary>
        /// Created once by StartThread and kept across thread restarts; it supplies the start, exit
        /// and processing-completed events, and UpdateDisplayFilters treats index 1 of its
        /// EventArray as the exit signal.
        /// </summary>
        private UpdateQualitySyncEvents syncEvents = null;

        /// <summary>
        /// Metric last generated on the region mesh config; when a different metric is requested,
        /// this one is cleared first, and the initial Unknown value means there is nothing to
        /// clear.
        /// </summary>
        private MetricTypeEnum      currentMetricType = MetricTypeEnum.MetricType_Unknown;
        /// <summary>
        /// Summary from the last region-mesh calculation; UpdateMetricSummary assigns it twice per
        /// run, and the second, reference-restricted result is the one kept.
        /// </summary>
        private MetricSummary       metricSummary;
        /// <summary>
        /// Built up by UpdateMetricSummary and UpdateMeshQualityContour, then completed with the
        /// elapsed time and cleared by ReportStatusMessage.
        /// </summary>
        private StringBuilder       statusMessage = new StringBuilder();
        private Stopwatch           stopwatch = new Stopwatch();
        /// <summary>
        /// Element statistics group; it stays null until UpdateElementStatistic first runs in
        /// region mode with a non-empty selection.
        /// </summary>
        private MeshStatisticsOptionsGroup meshQualityStatisticsGroup;

        /// <summary>
        /// Mesh modeler of the current selection, assigned in UpdateMetricSummary (possibly to
        /// null); the contour, visibility and coloring methods return early while it is null.
        /// </summary>
        private ILorlaLin _meshModeler;

        /// <summary>
        /// Keys are the option objects registered by the Init methods; because Dictionary.Add
        /// rejects duplicates, each option can be registered only once, and a change from an
        /// unregistered option is reported as a critical status.
        /// </summary>
        protected readonly Dictionary<Object, ModuleValueChangedHandler> ModuleValueChangedHandlers = new Dictionary<Object, ModuleValueChangedHandler>();

        /// <summary>
        /// Bound to the "Ami.MeshMetricHighFidelity" command, whose execute handler switches
        /// between region-mesh and pre-mesh mode.
        /// </summary>
        internal ICheckBoxOption _qualityMeshTypeCheckBox;

        int MaximumSizeId;

        /// <summary>
        /// Visible bodies narrowed by the current selection, captured in UpdateMetricSummary and
        /// reused by the contour, visibility and element statistics methods.
        /// </summary>
        private ICollection<IEvaluation> _selectedGeometry;
        /// <summary>
        /// User-selected filter range; each filter's change handler compares the new value against
        /// it to drop repeated events, and the filter passes apply it.
        /// </summary>
        private double _selMinMetric = 0;
        private double _selMaxMetric = 0;
        /// <summary>
        /// Full range of the current metric, taken from the last region summary or pre-mesh
        /// histogram; it bounds both filter inputs and the 5% auto-offset.
        /// </summary>
        private double _minMetric = 0;
        private double _maxMetric = 0;

        /// <summary>
        /// When true the full range is in use: region filter passes send -1.0 for both bounds,
        /// which is the same pair ResetMeshColoring uses to clear a filter; it starts true and
        /// ResetFilters sets it back.
        /// </summary>
        public bool IsMinMaxSelected { get; private set; }
        /// <summary>
        /// Bound to the "Ami.EnableElementDisplayFilter" command; that command's update handler
        /// enables or disables both range inputs.
        /// </summary>
        internal ICheckBoxOption _adjustSliderCheckBox;

        int MinFilterId;
        /// <summary>
        /// Lower range input; OnPreValidateInput clamps typed text to its MinimumValue and
        /// MaximumValue.
        /// </summary>
        internal INumericInputOptionWithDefault _minQualityFilter;
        int MaxFilterId;
        internal INumericInputOptionWithDefault _maxQualityFilter;

        /// <summary>
        /// False selects the pre-mesh (blocking) path; the panel starts in that mode, so the first
        /// metric list built is the pre-mesh one.
        /// </summary>
        private bool _isRegionMesh = false;
        /// <summary>
        /// Only Mechanical shows and enables the high-fidelity command, as
        /// AmiEnableMeshMetricHighFidelity_Update sets it.
        /// </summary>
        private PhysicsType _activePhysicsType = PhysicsType.Mechanical;
        public bool IsRegionMesh
        {
            get
            {
                return _isRegionMesh;
            }
            set
            {
                _isRegionMesh = value;
            }
        }

        public PhysicsType ActivePhysicsType
        {
            get 
            {
                return _activePhysicsType;
            }
            set
            {
                _activePhysicsType = value;
            }
        }

        /// <summary>
        /// Builds the panel's modules in the order they are shown: mesh type, metric choice, range
        /// filters and metric statistics. The element statistics group is added once a mesh is
        /// selected (UpdateElementStatistic). The worker thread is stopped when the main window
        /// closes.
        /// </summary>
        public AmiMeshQualityOptionsPanelGroup(IDynamicToolOptionsPanel panel)
            : base(panel)
        {
            // Units must be read before InitMaxMinFilters, because UpdatePreMeshMinMaxSetting,
            // called from it, may convert lengths with them.
            units = SetUnitsCommand.GetUnits(InteractionWindow.ActiveWindow);
            // LegendOptions must exist before InitMetricSelectionModule, which seeds the combo
            // from LegendOptions.GetMetricTypeString.
            LegendOptions = new MeshMetricLegendOptions();
            IsMinMaxSelected = true;

            InitMeshTypeModule();
            InitMetricSelectionModule();
            // At this point _minMetric and _maxMetric are still 0, so both range inputs start
            // bounded to [0, 0] until a summary or histogram arrives.
            InitMaxMinFilters();
            InitMeshMetricStatisticModule();

            SetupCommandHandlers(true);
            // Stops the worker when the main window closes, because this panel can outlive the
            // form's close without being disposed.
            Application.Instance.ApplicationForm.FormClosed += ApplicationForm_FormClosed;
        }

        #region options panel properties

        public MeshMetricLegendOptions LegendOptions { get; private set; }

        /// <summary>
        /// Gets the name of the header.
        /// </summary>
        /// <value>
        /// The name of the header.
        /// </value>
        protected override string HeaderText
        {
            get
            {
                return Properties.Resources.AmiMeshMetricOptionPanelHeader;
            }
        }

        /// <summary>
        /// Gets the header image.
        /// </summary>
        /// <value>
        /// The header image.
        /// </value>
        protected override System.Drawing.Image HeaderImage
        {
            get
            {
                return Properties.ImageResources.MeshQuality_16x16;
            }
        }
        #endregion

        static AmiMeshQualityOptionsPanelGroup()
        {
        }
        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control" /> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {

                // Cleanup event handlers
                ModuleValueChangedHandlers.Clear();

                _minQualityFilter.IsUserModified = false;
                _maxQualityFilter.IsUserModified = false;

                //MainWindow should be still open here. This will be needed if a another panel is opened
                this.StopThread();
            }

            base.Dispose(disposing);
        }

        void ApplicationForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // StopThread waits for a running pass and joins the worker; if the worker was already
            // stopped it finds thread null and only resets the field.
            this.StopThread();
        }

        /// <summary>
        /// Handles validation of user input.
        /// </summary>
        /// <param name="source">The source instance.</param>
        /// <param name="args">The <see cref="PreValidationEventArgs"/> instance containing the event data.</param>
        public override void OnPreValidateInput(IOption source, PreValidationEventArgs args)
        {
            // Only the two range inputs are clamped; every other option goes straight to the base
            // validation.
            if (source != this._minQualityFilter && source != this._maxQualityFilter)
            {
                base.OnPreValidateInput(source, args);
                return;
            }

            double value;
            // Text that does not parse is left as typed for the base validation to handle; a
            // parsed value outside the bounds is replaced. For example, with bounds 0.2 and 0.9,
            // typing 1.5 becomes "0.9".
            if (double.TryParse(args.NewValue, out value))
            {
                // The as-cast cannot yield null here, because source is one of the two range
                // inputs of this type.
                INumericInputOptionWithDefault numInput = source as INumericInputOptionWithDefault;
                if (numInput.MinimumValue.HasValue)
                {
                    if (value < numInput.MinimumValue.Value)
                        args.NewValue = numInput.MinimumValue.Value.ToString();
                }

                if (numInput.MaximumValue.HasValue)
                {
                    if (value > numInput.MaximumValue.Value)
                        args.NewValue = numInput.MaximumValue.Value.ToString();
                }
            }

            base.OnPreValidateInput(source, args);
        }

        /// <summary>
        /// Handles option input value changed events. Perform syncronization of model and UI
        /// </summary>
        /// <param name="source">The source instance.</param>
        public override void OnValueChanged(IOption source)
        {
            // A combo value that is not a metric name ends the call early, so neither a handler
            // nor base.OnValueChanged runs for it.
            if (source == MeshMetricOptionsCombo)
            {
                string metricOptionsValue = MeshMetricOptionsCombo.Value;
                // Skip update if the value is not a metric type
                if (IsMetricType(metricOptionsValue) == false)
                {
                    return; //do nothing
                }
            }
            try
            {
                ModuleValueChangedHandler handler;
                // A source with no registered handler throws; the catch below turns it into a
                // critical status message, and the base handler still runs afterwards.
                if (!ModuleValueChangedHandlers.TryGetValue(source, out handler))
                    throw new InvalidDataException(string.Format("Unhandled changed event. No handler defined for source : {0}", source));

                // Handle the changed event
                handler();
            }
            catch (InvalidDataException ex)
            {
                Session.Current.StatusQueue.ReportStatus(ex.Message, StatusMessageType.Critical);
            }
            base.OnValueChanged(source);
        }

        #region IHasIsActivePanelInterface

        /// <summary>
        /// Gets a value indicating whether this instance is active.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is active; otherwise, <c>false</c>.
        /// </value>
        public bool IsActive
        {
            get
            {
                // Active only while an interaction window exists; the handlers that need a window
                // also return early without one.
                return InteractionWindow.ActiveWindow != null;
            }
        }
        #endregion

        #region IUICommandSetup
        /// <summary>
        /// Sets up the command handlers.
        /// </summary>
        /// <param name="add">if set to <c>true</c> [add].</param>
        public virtual void SetupCommandHandlers(bool add)
        {
            // The add flag is passed through unchanged; the constructor calls this method with
            // true to attach both execute/update pairs.
            UICommandHelper.SetCommandHandlers("Ami.EnableElementDisplayFilter", new UICommandEventHandler(AmiEnableElementDisplayFilter_Execute), new EventHandler(AmiEnableElementDisplayFilter_Update), add);
            UICommandHelper.SetCommandHandlers("Ami.MeshMetricHighFidelity", new UICommandEventHandler(AmiEnableMeshMetricHighFidelity_Execute), new EventHandler(AmiEnableMeshMetricHighFidelity_Update), add);
        }
        #endregion

        #region private optiom methods
        
        /// <summary>
        /// "g5" keeps five significant digits: 0.123456 becomes "0.12346", and 123456.7 becomes
        /// "1.2346e+05" (the lowercase specifier gives a lowercase exponent).
        /// </summary>
        string FormatNumber(double value)
        {
                return value.ToString("g5");
        }

        #region metric options module

        /// <summary>
        /// Its Value string is the shared key for both modes: LegendOptions.ChangeMetricType, the
        /// pre-mesh criterion mapping and the literal "Characteristic Length"/"Element Quality"
        /// checks all read it.
        /// </summary>
        IComboOption<string> MeshMetricOptionsCombo { get; set; }

        /// <summary>
        /// Each mode lists ten metrics. Seven are shared; region mode adds maximum corner angle,
        /// parallel deviation and warping factor, while pre-mesh mode adds minimum angle, volume
        /// and minimum warpage. Every pre-mesh entry has a mapping in SetPreMeshQualityCriterion,
        /// and index 0 is the fallback in UpdateMetricOptionsList.
        /// </summary>
        string[] GetValidMetricOptions()
        {
            List<string> validMetricOptions = new List<string>();
            if (this.IsRegionMesh)
            {
                validMetricOptions.Add(Properties.Resources.AmiJacobianRatioCornerNodesMetric);
                validMetricOptions.Add(Properties.Resources.AmiJacobianRatioGaussPointsMetric);
                validMetricOptions.Add(Properties.Resources.AmiAspectRatioMetric); ;
                validMetricOptions.Add(Properties.Resources.AmiElementQualityMetric);
                validMetricOptions.Add(Properties.Resources.AmiOrthogonalQualityMetric);
                validMetricOptions.Add(Properties.Resources.AmiSkewnessMetric);
                validMetricOptions.Add(Properties.Resources.AmiMaximumCornerAngleMetric);
                validMetricOptions.Add(Properties.Resources.AmiParallelDeviationMetric);
                validMetricOptions.Add(Properties.Resources.AmiWarpingFactorMetric);
                validMetricOptions.Add(Properties.Resources.AmiMinEdgeLengthMetric);
            }
            else
            {
                validMetricOptions.Add(Properties.Resources.AmiJacobianRatioCornerNodesMetric);
                validMetricOptions.Add(Properties.Resources.AmiJacobianRatioGaussPointsMetric);
                validMetricOptions.Add(Properties.Resources.AmiAspectRatioMetric); ;
                validMetricOptions.Add(Properties.Resources.AmiElementQualityMetric);
                validMetricOptions.Add(Properties.Resources.AmiOrthogonalQualityMetric);
                validMetricOptions.Add(Properties.Resources.AmiSkewnessMetric);
                validMetricOptions.Add(Properties.Resources.AmiMinimumAngleMetric);
                validMetricOptions.Add(Properties.Resources.AmiVolumeMetric);
                validMetricOptions.Add(Properties.Resources.AmiMinimumWarpageMetric);
                validMetricOptions.Add(Properties.Resources.AmiMinEdgeLengthMetric);
            }

            return validMetricOptions.ToArray();
        }

        void InitMeshTypeModule()
        {
            // The checkbox starts unchecked; AmiEnableMeshMetricHighFidelity_Execute reads the
            // command's checked state to choose the mode.
            _qualityMeshTypeCheckBox = this.CreateCheckBox(
                                           "Ami.MeshMetricHighFidelity", false);
            _qualityMeshTypeCheckBox.Checked = false;
            // add mesh type options
            SubItems.AddRange(
            new IOption[]
            {
                this.CreateVerticalSpacer(5),
                _qualityMeshTypeCheckBox
            });
        }

        void InitMetricSelectionModule()
        {
            // The list is built while IsRegionMesh is still false, so the pre-mesh list is shown
            // first; UpdateMetricOptionsList swaps it after a mode change.
            string[] metricOptionsValues = GetValidMetricOptions();

            SubItems.Add(this.CreateVerticalSpacer(5));
            SubItems.Add(
            this.CreateLabel(
                delegate
                {
                    return Properties.Resources.AmiMeshMetricOptionLable;
                }));
            SubItems.Add(this.CreateVerticalSpacer(5));
            MeshMetricOptionsCombo = this.CreateComboInput(SubItems, 
                delegate
                {
                    return string.Empty;
                },
                metricOptionsValues,
                this, MaximumSizeId);
            MeshMetricOptionsCombo.Hint = Properties.Resources.AmiMeshMetricOptionLable;
            // Starts on the legend's current metric rather than the first list entry.
            MeshMetricOptionsCombo.SetValue(LegendOptions.GetMetricTypeString());

            SubItems.Add(this.CreateVerticalSpacer(5));

            ModuleValueChangedHandlers.Add(MeshMetricOptionsCombo, HandleMetricSelectionChanged);
        }

        /// <summary>
        /// Steps run in a fixed order. First the range filter is switched off and the full range
        /// restored, so the new metric starts unfiltered. Then the legend type changes, and the
        /// type goes to the modeler and the region summary is computed, both only in region mode.
        /// Next the pre-mesh summary runs, which only works in pre-mesh mode. Finally the legend
        /// range is copied from whichever of these set _minMetric and _maxMetric.
        /// </summary>
        private void HandleMetricSelectionChanged()
        {
            string metricOptionsValue = MeshMetricOptionsCombo.Value;
            UICommandManager.Instance.GetUICommand("Ami.EnableElementDisplayFilter").Checked = false;
            IsMinMaxSelected = true;
            BlockingMeshSettings.ShowElementsInRange = false;
            
            LegendOptions.ChangeMetricType(metricOptionsValue);
            UpdateMetricType(LegendOptions.MetricType);
            UpdateMetricSummary(LegendOptions.MetricType);

            UpdatePreMeshMetricSummary();
            LegendOptions.LegendMinMetric = (float)_minMetric;
            LegendOptions.LegendMaxMetric = (float)_maxMetric;
            //update the 3d display of the legend
            if (this.IsRegionMesh)
            {
                // Region mode hides the blocking quality display and hands the coloring and
                // filtering to the background pass.
                BlockingMeshSettings.ShowQuality = false;
                StartUpdateDisplayFilters();
            }
            else
            {
                // Pre-mesh mode shows the blocking quality display and recomputes the criterion,
                // histogram and command synchronously.
                BlockingMeshSettings.ShowQuality = true;
                HandlePreMeshMetricSelectionChanged();                
            }
        }

        void InitMaxMinFilters()
        {
            // Filters Min max settings
            IOptionGroup minMaxLevelValues_Container = this.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            _minQualityFilter = this.CreateTextInputWithDefault(minMaxLevelValues_Container.SubItems, OptionValueType.FloatingPoint, delegate
                {
                    return Properties.Resources.AmiMeshMetricMinimum;
                },
                this, MinFilterId);
            _minQualityFilter.MinimumValue = _minMetric;
            _minQualityFilter.MaximumValue = _maxMetric;
            _minQualityFilter.DefaultValue = _minMetric;
            _minQualityFilter.DecimalPlaces = 5;
            // Both inputs start disabled; AmiEnableElementDisplayFilter_Update enables them while
            // the filter command is checked.
            _minQualityFilter.Enabled = false;

            _maxQualityFilter = this.CreateTextInputWithDefault(minMaxLevelValues_Container.SubItems, OptionValueType.FloatingPoint, delegate
                {
                    return Properties.Resources.AmiMeshMetricMaximum;
                },
                this, MaxFilterId);

            _maxQualityFilter.MinimumValue = _minMetric;
            _maxQualityFilter.MaximumValue = _maxMetric;
            _maxQualityFilter.DefaultValue = _maxMetric;
            _maxQualityFilter.DecimalPlaces = 5;
            _maxQualityFilter.Enabled = false;

            // Not user-modified means UpdatePreMeshMetrics may still replace the defaults with
            // values from BlockingMeshSettings.
            _minQualityFilter.IsUserModified = false;
            _maxQualityFilter.IsUserModified = false;

            _adjustSliderCheckBox = this.CreateCheckBox(
                "Ami.EnableElementDisplayFilter", false);
            _adjustSliderCheckBox.Checked = false;

            // Pushes the initial input values into BlockingMeshSettings so the blocking display
            // starts from the same range as the panel.
            UpdatePreMeshMinMaxSetting();

            //add group options
            SubItems.AddRange(
            new IOption[]
            {
                this.CreateVerticalSpacer(10),
                _adjustSliderCheckBox,
                this.CreateVerticalSpacer(5),
                minMaxLevelValues_Container
            });
            // Add alignment groups
            this.AddAlignmentGroup(new IOption[] { _minQualityFilter, _maxQualityFilter });

            ModuleValueChangedHandlers.Add(_minQualityFilter, HandleMinQualityFilterChanged);
            ModuleValueChangedHandlers.Add(_maxQualityFilter, HandleMaxQualityFilterChanged);
        }

        /// <summary>
        /// True when the pre-mesh criterion is edge length; only then are panel values converted
        /// with Length.ConvertFrom before being stored in MinIcemHexaQuality and
        /// MaxIcemHexaQuality.
        /// </summary>
        private bool hasLength
        {
            get
            {
                return BlockingMeshSettings.QualityCriterion == (int)eIcemHexaQualityType.EDGE_LENGTH;
            }
        }

        /// <summary>
        /// If the combo's mapped criterion differs from the stored one, the criterion is replaced,
        /// the histogram is recomputed into _minMetric and _maxMetric, and both inputs reset to
        /// that full range. Otherwise the last stored MinQuality and MaxQuality are restored.
        /// UpdateShowPreMeshQualityFlag stores -1, which forces the first branch next time. The
        /// quality command runs in either case, without the ShowAmiMeshQuality check that
        /// UpdateBlockingMeshQuality makes.
        /// </summary>
        private void HandlePreMeshMetricSelectionChanged()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            string metricTypeString = MeshMetricOptionsCombo.Value;

            if (GetPreMeshQualityCriterion( metricTypeString) != BlockingMeshSettings.QualityCriterion)
            {
                SetPreMeshQualityCriterion(metricTypeString);
                               
                BlockingHelper.ComputeMeshGlobalQualityHistogram((eIcemHexaQualityType)BlockingMeshSettings.QualityCriterion,
                    out _minMetric, out _maxMetric);

                _minQualityFilter.DefaultValue = _minMetric;
                _maxQualityFilter.DefaultValue = _maxMetric;

                _minQualityFilter.Value = _minMetric;
                _maxQualityFilter.Value = _maxMetric;
                UpdatePreMeshMinMaxSetting();
            }
            else
            { 
                //user input again

                _minQualityFilter.DefaultValue = BlockingMeshSettings.MinQuality;
                _maxQualityFilter.DefaultValue = BlockingMeshSettings.MaxQuality;

                _minQualityFilter.Value = BlockingMeshSettings.MinQuality;
                _maxQualityFilter.Value = BlockingMeshSettings.MaxQuality;
            }
            Session.Current.ExecuteCommand(new BlockingMeshQualityCommand(window));
            window.UpdateScenes(UpdateSceneType.Both, true);
        }

        /// <summary>
        /// Both bounds are written, not just the minimum, because HandleMinQualityFilterChanged may
        /// have shifted the maximum just before calling this. Marking the input as user-modified
        /// stops UpdatePreMeshMetrics from overwriting its default.
        /// </summary>
        private void HandlePreMeshMinQualityFilterChanged()
        {
            BlockingMeshSettings.MinQuality = (float)_minQualityFilter.Value;
            BlockingMeshSettings.MaxQuality = (float)_maxQualityFilter.Value;
            BlockingMeshSettings.MinIcemHexaQuality = (float)(hasLength ? Length.ConvertFrom(_minQualityFilter.Value, units) : _minQualityFilter.Value);
            BlockingMeshSettings.MaxIcemHexaQuality = (float)(hasLength ? Length.ConvertFrom(_maxQualityFilter.Value, units) : _maxQualityFilter.Value);

            _minQualityFilter.IsUserModified = true;
            this.UpdateBlockingMeshQuality();
        }

        /// <summary>
        /// Mirror of the minimum handler; the minimum is rewritten as well because
        /// HandleMaxQualityFilterChanged may have moved it.
        /// </summary>
        private void HandlePreMeshMaxQualityFilterChanged()
        {
            BlockingMeshSettings.MinQuality = (float)_minQualityFilter.Value;
            BlockingMeshSettings.MaxQuality = (float)_maxQualityFilter.Value;
            BlockingMeshSettings.MinIcemHexaQuality = (float)(hasLength ? Length.ConvertFrom(_minQualityFilter.Value, units) : _minQualityFilter.Value);
            BlockingMeshSettings.MaxIcemHexaQuality = (float)(hasLength ? Length.ConvertFrom(_maxQualityFilter.Value, units) : _maxQualityFilter.Value);

            _maxQualityFilter.IsUserModified = true;
            this.UpdateBlockingMeshQuality();
        }

        /// <summary>
        /// Nothing happens without a window, or when the window is not showing quality, unless
        /// forceUpdate is set; ResetBlockingMetricsModules forces the update.
        /// </summary>
        public void UpdateBlockingMeshQuality(bool forceUpdate = false)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            if (!window.ShowAmiMeshQuality && !forceUpdate)
                return;

            Session.Current.ExecuteCommand(new BlockingMeshQualityCommand(window));
            window.UpdateScenes(UpdateSceneType.Both, true);
        }

        /// <summary>
        /// Nothing happens in region mode. With the blocking quality display off, each input
        /// returns to its default value (when it has one). Otherwise the bounds come from the
        /// slider settings, and only untouched inputs get new defaults. The maximum default prefers
        /// a positive TargetQuality: with TargetQuality 0.3 and MaxQuality 1.0 it becomes 0.3.
        /// </summary>
        public void UpdatePreMeshMetrics()
        {
            if (IsRegionMesh)
                return;

            if (BlockingMeshSettings.ShowQuality == false)
            {
                //revert to default value
                if (_minQualityFilter.DefaultValue.HasValue)
                    _minQualityFilter.Value = _minQualityFilter.DefaultValue.Value;
                if (_maxQualityFilter.DefaultValue.HasValue)
                    _maxQualityFilter.Value = _maxQualityFilter.DefaultValue.Value;
                return;
            }
            UpdatePreMeshMaxMinSliderValues();

            if (_minQualityFilter.IsUserModified == false)
                _minQualityFilter.DefaultValue = BlockingMeshSettings.MinQuality;

            if (_maxQualityFilter.IsUserModified == false)
                _maxQualityFilter.DefaultValue = BlockingMeshSettings.TargetQuality> 0? BlockingMeshSettings.TargetQuality :
                        BlockingMeshSettings.MaxQuality; 
        }
       
        /// <summary>
        /// Copies the current input values into the quality, slider and converted settings alike,
        /// so all three pairs in BlockingMeshSettings match the panel.
        /// </summary>
        private void UpdatePreMeshMinMaxSetting()
        {
            BlockingMeshSettings.MinQuality = (float) _minQualityFilter.Value;
            BlockingMeshSettings.MaxQuality = (float) _maxQualityFilter.Value;
            BlockingMeshSettings.SliderMinQuality = (float) _minQualityFilter.Value;
            BlockingMeshSettings.SliderMaxQuality = (float) _maxQualityFilter.Value;

            BlockingMeshSettings.MinIcemHexaQuality = (float) (hasLength ? Length.ConvertFrom(BlockingMeshSettings.SliderMinQuality, units) : BlockingMeshSettings.SliderMinQuality);
            BlockingMeshSettings.MaxIcemHexaQuality = (float) (hasLength ? Length.ConvertFrom(BlockingMeshSettings.SliderMaxQuality, units) : BlockingMeshSettings.SliderMaxQuality);

        }
        /// <summary>
        /// Nothing happens in region mode. The method recomputes the histogram range, chooses the
        /// selection (the full range when IsMinMaxSelected is true, otherwise the stored settings),
        /// bounds both inputs to the full range and writes the min/max labels. For electromagnetics
        /// it may also show and highlight a target value.
        /// </summary>
        public void UpdatePreMeshMetricStatistic(string metricTypeString)
        {
            if (IsRegionMesh)
                return;

            int eIcemQualityMetricType = GetPreMeshQualityCriterion(metricTypeString);

            SetPreMeshQualityCriterion(metricTypeString);
		    BlockingHelper.ComputeMeshGlobalQualityHistogram((eIcemHexaQualityType)BlockingMeshSettings.QualityCriterion,
                out _minMetric, out _maxMetric);

            // The units field used by hasLength conversions is updated here.
            units = SetUnitsCommand.GetUnits(InteractionWindow.ActiveWindow);
            if (IsMinMaxSelected)
            {
                _selMinMetric = _minMetric;
                _selMaxMetric = _maxMetric;
            }
            else
            {
                _selMinMetric = BlockingMeshSettings.MinQuality;
                _selMaxMetric = BlockingMeshSettings.MaxQuality;
            }

            LegendOptions.LegendMinMetric = (float) _minMetric;
            LegendOptions.LegendMaxMetric = (float) _maxMetric;

            // The bounds always span the full histogram range, while the defaults follow the
            // selection chosen above.
            _minQualityFilter.MinimumValue = _minMetric;
            _minQualityFilter.MaximumValue = _maxMetric;
            _minQualityFilter.DefaultValue = _selMinMetric;

            _maxQualityFilter.MinimumValue = _minMetric;
            _maxQualityFilter.MaximumValue = _maxMetric;
            _maxQualityFilter.DefaultValue = _selMaxMetric;
            // For this metric the labels are converted and formatted as lengths in the active
            // units; every other metric uses FormatNumber.
            if (MeshMetricOptionsCombo.Value == "Characteristic Length")
            {
                minMetricValue.Value = Length.Format(Length.ConvertFrom(_minMetric, units), units, false);
                maxMetricValue.Value = Length.Format(Length.ConvertFrom(_maxMetric, units), units, false);
            }
            else
            {
                minMetricValue.Value = FormatNumber(_minMetric);
                maxMetricValue.Value = FormatNumber(_maxMetric);
            }

            // The histogram provides only a minimum and maximum, so the average and standard
            // deviation rows are hidden in pre-mesh mode.
            avgMetricLabelTxt.Visible = avgMetricValue.Visible = false;
            targetMetricLabelTxt.Visible = targetMetricValue.Visible = false;
            // Reset on every call; only the electromagnetics branch below can set it again.
            BlockingMeshSettings.TargetQuality = 0;
            if (AmiMeshHelper.GetPhysicsType() == PhysicsType.Electromagnetics)
            {
                bool highlighTarget = false;
                double targetValue = 0;
                if (MeshMetricOptionsCombo.Value == "Characteristic Length")
                {
                    targetMetricLabelTxt.Visible = targetMetricValue.Visible = true;
                    targetValue = AmiMeshHelper.GetCharacteristicLength();
                    targetMetricValue.Value = Length.Format(targetValue, units, false);
                    // The target is highlighted when the mesh minimum falls below it. For example,
                    // a minimum of 0.05 against a target of 0.2 shows "0.2  (!)".
                    if (_minMetric < targetValue)
                        highlighTarget = true;
                }
                else if (MeshMetricOptionsCombo.Value == "Element Quality")
                {
                    targetMetricLabelTxt.Visible = targetMetricValue.Visible = true;
                    targetValue = AmiMeshHelper.GetElementQuality();
                    targetMetricValue.Value = FormatNumber(targetValue);
                    if (_minMetric < targetValue)
                        highlighTarget = true;
                }

                if (highlighTarget)
                {
                    targetMetricValue.Value += "  (!)";
                    // The target becomes TargetQuality only when it lies below the maximum
                    // default. With a target of 0.2 and a default of 0.9 it is stored, and
                    // UpdatePreMeshMetrics then uses 0.2 as the maximum input's default.
                    if (targetValue < _maxQualityFilter.DefaultValue)
                        BlockingMeshSettings.TargetQuality = (float)targetValue;
                }
            }
            
            stdDevMetricLabelTxt.Visible = stdDevMetricValue.Visible = false;

            // Pushes the inputs to BlockingMeshSettings only while the full range is selected,
            // leaving a user-chosen range untouched.
            if (IsMinMaxSelected)
            {
                UpdatePreMeshMinMaxSetting();
            }

        }

        /// <summary>
        /// Only in pre-mesh mode: refreshes the statistics and then hands the legend a summary
        /// holding just the histogram range.
        /// </summary>
        public void UpdatePreMeshMetricSummary()
        {
            if (IsRegionMesh)
                return;

            string metricTypeString = MeshMetricOptionsCombo.Value;

            UpdatePreMeshMetricStatistic(metricTypeString);

            // This local variable, not the field of the same name, is what the legend receives;
            // the average and standard deviation are set to zero because the histogram yields no
            // such values.
            MetricSummary metricSummary;
            metricSummary._MinMetric = _minMetric;
            metricSummary._MaxMetric = _maxMetric;
            metricSummary._AvgMetric = 0.0;
            metricSummary._StdDeviation = 0.0;

            LegendOptions.MetricSummary = metricSummary;
        }

        public void UpdateBlockingMetricsModules()
        {
            //update the display

            UpdatePreMeshMaxMinSliderValues();
            // The blocking quality display is turned on only in pre-mesh mode and only when
            // AmiMeshHelper.IsShowMetrics is true.
            BlockingMeshSettings.ShowQuality = (!IsRegionMesh)&& AmiMeshHelper.IsShowMetrics;
        }

        /// <summary>
        /// Returns for no window, no mesh modeler or region mode. An active range filter is reset
        /// first. If the window does not show quality, the blocking mesh display is reloaded and
        /// nothing more happens. Otherwise the selection is brought back to the full range, and the
        /// blocking quality command is forced to run whenever the selection differed from that
        /// range.
        /// </summary>
        public void ResetBlockingMetricsModules()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            var meshModeler = AmiMeshHelper.GetMeshModeler(window);
            if (meshModeler == null)
                return;

            if (IsRegionMesh)
                return;

            if (IsMinMaxSelected == false)
            {
                ResetFilters();
            }

            if (window.ShowAmiMeshQuality == false)
            {
                BlockingHelper.LoadBlockingMeshDisplay(window.Document as Document);
                return;
            }

            // After ResetFilters has zeroed the selection, a full range starting at, say, 0.1
            // differs from it, so this branch runs and forces an update.
            if (!Geometry.Accuracy.EqualDoubles(_selMinMetric, _minMetric) ||
                !Geometry.Accuracy.EqualDoubles(_selMaxMetric, _maxMetric))
            {
                _selMinMetric = _minMetric;
                _selMaxMetric = _maxMetric;

                BlockingMeshSettings.MinQuality = (float)_minMetric;
                BlockingMeshSettings.MaxQuality = (float)_maxMetric;                

                this.UpdateBlockingMeshQuality(forceUpdate:true);
            }
        }

        /// <summary>
        /// Both inputs share the slider range as their bounds.
        /// </summary>
        public void UpdatePreMeshMaxMinSliderValues()
        {
            _minQualityFilter.MinimumValue = BlockingMeshSettings.SliderMinQuality;
            _minQualityFilter.MaximumValue = BlockingMeshSettings.SliderMaxQuality;
            _maxQualityFilter.MinimumValue = BlockingMeshSettings.SliderMinQuality;
            _maxQualityFilter.MaximumValue = BlockingMeshSettings.SliderMaxQuality;

        }

        /// <summary>
        /// Must stay in step with GetPreMeshQualityCriterion, because
        /// HandlePreMeshMetricSelectionChanged compares the two. A string with no mapping here
        /// leaves the stored criterion unchanged.
        /// </summary>
        private void SetPreMeshQualityCriterion(string metricTypeString)
        {
			if (metricTypeString == Properties.Resources.AmiJacobianRatioCornerNodesMetric)
                BlockingMeshSettings.QualityCriterion = (int)eIcemHexaQualityType.JACOBIAN_RATIO;
			else if (metricTypeString == Properties.Resources.AmiMinimumAngleMetric)
                BlockingMeshSettings.QualityCriterion = (int)eIcemHexaQualityType.MAX_ANGLE;
			else if (metricTypeString == Properties.Resources.AmiVolumeMetric)
                BlockingMeshSettings.QualityCriterion = (int)eIcemHexaQualityType.DISTORTION_PSI;
			else if (metricTypeString == Properties.Resources.AmiJacobianRatioGaussPointsMetric)
                BlockingMeshSettings.QualityCriterion = (int)eIcemHexaQualityType.JACOBIAN_RATIO_8Point;
			else if (metricTypeString == Properties.Resources.AmiMinimumWarpageMetric)
                BlockingMeshSettings.QualityCriterion = (int)eIcemHexaQualityType.WARPING_FACTOR;
			else if (metricTypeString == Properties.Resources.AmiAspectRatioMetric)
                BlockingMeshSettings.QualityCriterion = (int)eIcemHexaQualityType.LENGTH_RATIO;
			else if (metricTypeString == Properties.Resources.AmiElementQualityMetric)
                BlockingMeshSettings.QualityCriterion = (int)eIcemHexaQualityType.DISTORTION_LARGEST_3X3_SCALED;
			else if (metricTypeString == Properties.Resources.AmiSkewnessMetric)
                BlockingMeshSettings.QualityCriterion = (int)eIcemHexaQualityType.DISTORTION;
			else if (metricTypeString == Properties.Resources.AmiOrthogonalQualityMetric)
                BlockingMeshSettings.QualityCriterion = (int)eIcemHexaQualityType.DISTORTION_MAX_CELL;
			else if (metricTypeString == Properties.Resources.AmiMinEdgeLengthMetric)
                BlockingMeshSettings.QualityCriterion = (int)eIcemHexaQualityType.EDGE_LENGTH;

        }

        /// <summary>
        /// Same mapping as SetPreMeshQualityCriterion, but it returns the value instead of storing
        /// it, and returns -1 for any unmatched string.
        /// </summary>
        private int GetPreMeshQualityCriterion(string metricTypeString)
        {
            int eIcemQualityMetricType = -1;
            if (metricTypeString == Properties.Resources.AmiJacobianRatioCornerNodesMetric)
                eIcemQualityMetricType = (int)eIcemHexaQualityType.JACOBIAN_RATIO;
            else if (metricTypeString == Properties.Resources.AmiMinimumAngleMetric)
                eIcemQualityMetricType = (int)eIcemHexaQualityType.MAX_ANGLE;
            else if (metricTypeString == Properties.Resources.AmiVolumeMetric)
                eIcemQualityMetricType = (int)eIcemHexaQualityType.DISTORTION_PSI;
            else if (metricTypeString == Properties.Resources.AmiJacobianRatioGaussPointsMetric)
                eIcemQualityMetricType = (int)eIcemHexaQualityType.JACOBIAN_RATIO_8Point;
            else if (metricTypeString == Properties.Resources.AmiMinimumWarpageMetric)
                eIcemQualityMetricType = (int)eIcemHexaQualityType.WARPING_FACTOR;
            else if (metricTypeString == Properties.Resources.AmiAspectRatioMetric)
                eIcemQualityMetricType = (int)eIcemHexaQualityType.LENGTH_RATIO;
            else if (metricTypeString == Properties.Resources.AmiElementQualityMetric)
                eIcemQualityMetricType = (int)eIcemHexaQualityType.DISTORTION_LARGEST_3X3_SCALED;
            else if (metricTypeString == Properties.Resources.AmiSkewnessMetric)
                eIcemQualityMetricType = (int)eIcemHexaQualityType.DISTORTION;
            else if (metricTypeString == Properties.Resources.AmiOrthogonalQualityMetric)
                eIcemQualityMetricType= (int)eIcemHexaQualityType.DISTORTION_MAX_CELL;
            else if (metricTypeString == Properties.Resources.AmiMinEdgeLengthMetric)
                eIcemQualityMetricType = (int)eIcemHexaQualityType.EDGE_LENGTH;

            return eIcemQualityMetricType;

        }

        void StartThread()
        {
            // The event set is created once and reused across worker restarts.
            if (syncEvents == null)
                syncEvents = new UpdateQualitySyncEvents();

            if (thread == null)
            {
                //start a separate thread
                thread = new Thread(UpdateDisplayFilters);
                // Lowest priority and background status keep the filter pass from competing with
                // the UI thread and stop it from keeping the process alive.
                thread.Priority = ThreadPriority.Lowest;
                thread.Name = "QualityMetrics";
                thread.IsBackground = true;
                // Copies the UI culture so that resource strings read on the worker, such as
                // progress and status messages, match the UI language.
                thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                thread.Start();
            }
        }

        /// <summary>
        /// Waits for any running pass to finish, signals exit and joins the worker. The finally
        /// block clears the field so the next StartThread creates a fresh thread.
        /// </summary>
        void StopThread()
        {
            try
            {
                if (thread != null)
                {
                    StopUpdate();
                    // signal the thread to exit
                    syncEvents.ExitThreadEvent.Set();
                    thread.Join();
                }
            }
            finally
            {
                thread = null;
            }
        }

        /// <summary>
        /// WaitOne(0) only checks the event; if a pass is still running, the caller blocks until
        /// the worker sets the completed event again.
        /// </summary>
        void StopUpdate()
        {
            // wait for anything to finish processing
            if (thread != null && !(syncEvents.ProcessingCompletedEvent.WaitOne(0, true)))
                syncEvents.ProcessingCompletedEvent.WaitOne(Timeout.Infinite, true);
        }

        /// <summary>
        /// Waits for the previous pass before signalling, so two passes never overlap. During
        /// journal playback the pass runs inline on the caller's thread and is complete when this
        /// returns. Otherwise the worker is started if needed and woken through the start event.
        /// </summary>
        public void StartUpdateDisplayFilters()
        {
            StopUpdate();

            if (JournalManager.Instance.IsJournalRunning)
            {
                AdjustDisplayFilter();
                return;
            }

            if (thread == null)
            {
                StartThread();                
            }

            syncEvents.StartProcessingEvent.Set();
        }

        /// <summary>
        /// Any signal other than exit runs one pass; the completed event is reset before the pass
        /// and set after it, which is what StopUpdate waits on.
        /// </summary>
        void UpdateDisplayFilters()
        {
            // index 1 of the event array signals the thread to exit
            while (WaitHandle.WaitAny(syncEvents.EventArray) != 1)
            {
                syncEvents.ProcessingCompletedEvent.Reset();
                AdjustDisplayFilter();
                syncEvents.ProcessingCompletedEvent.Set();
            }
        }
      
        /// <summary>
        /// Update mesh qulaity metrics summary, including MxiaMetric, MinMetric and AverageAmiMetric
        /// </summary>
        /// <param name="metricsummary"></param>
        public void UpdateMeshMetricStatistic(MetricSummary metricsummary)
        {
            // Resets the selection to the full range on every region summary, so any earlier range
            // selection is discarded.
            LegendOptions.MetricSummary = metricsummary;
            _selMinMetric = _minMetric = metricsummary._MinMetric;
            _selMaxMetric = _maxMetric = metricsummary._MaxMetric;

            LegendOptions.LegendMinMetric = (float) _selMinMetric;
            LegendOptions.LegendMaxMetric = (float) _selMaxMetric;

            // Both inputs get the summary's range as their bounds, and their defaults are the
            // matching ends of that range.
            _minQualityFilter.MinimumValue = _minQualityFilter.DefaultValue = _minMetric;
            _minQualityFilter.MaximumValue = _maxMetric;
            _maxQualityFilter.MinimumValue = _minMetric;
            _maxQualityFilter.MaximumValue = _maxQualityFilter.DefaultValue = _maxMetric;

            minMetricValue.Value = FormatNumber(_minMetric);
            maxMetricValue.Value = FormatNumber(_maxMetric);
 
            // Region summaries carry an average and standard deviation, so those rows are shown
            // and the pre-mesh target row is hidden.
            avgMetricLabelTxt.Visible = avgMetricValue.Visible = true;
            targetMetricLabelTxt.Visible = targetMetricValue.Visible = false;
            stdDevMetricLabelTxt.Visible = stdDevMetricValue.Visible = true;

            avgMetricValue.Value = FormatNumber(metricsummary._AvgMetric);
            stdDevMetricValue.Value = FormatNumber(metricsummary._StdDeviation);
        }

        /// <summary>
        /// Elapsed milliseconds are divided by 1000.0 for the message, so 2345 ms reads as 2.345.
        /// The message is posted only when debug options are on, but the buffer is always cleared.
        /// </summary>
        private void ReportStatusMessage()
        {
            stopwatch.Stop();
            statusMessage.AppendFormat(Properties.Resources.MeshMetricCalcElapsedMessage, stopwatch.ElapsedMilliseconds / 1000.0);
            if (Session.ShowDebugOptions)
            {
                Session.Current.StatusQueue.ReportStatus(statusMessage.ToString(), StatusMessageType.Plain);
            }
            statusMessage.Clear();
        }

        /// <summary>
        /// The new thread realtime update
        /// 1) mesh quality metric setting - calculate the min/max meteric based on the set filter
        /// 2) setting display color - color code based on the meteric setting 
        /// </summary>
        /// <param name="metricType"></param>
        public void UpdateMetricSummary(MetricTypeEnum metricType)
        {
            if (!IsRegionMesh)
                return;

            IInteractionWindow window = InteractionWindow.ActiveWindow;

            List<IEvaluation> nullsEval = new List<IEvaluation>();
            foreach (var item in CurrentPartHelper.GetRootPart(window).WalkAllBodies)
            {
                if (AppearanceHelper.IsVisible(item, window.VisualOverrides))
                    nullsEval.Add(item);
            }
            // An empty selection ends the method here, leaving the previous _meshModeler and
            // summary in place.
            _selectedGeometry = AmiToolHelper.GetGeometryFromSelection(nullsEval);
            if (_selectedGeometry.Count() == 0)
                return;

            _meshModeler = AmiMeshHelper.GetMeshModeler(_selectedGeometry);
            if (_meshModeler == null)
                return;

            var modelManager = _meshModeler.ModelManager;
            if (modelManager == null || _meshModeler.IsInitialized == false)
                return;

            stopwatch.Restart();
            statusMessage.Clear();
            statusMessage.AppendFormat(Properties.Resources.MeshMetricCalcMessage, metricType.ToString());

            // Allows one step per selected item plus five. With 3 bodies the tracker expects 8
            // steps; the steps taken are the fixed ones plus one per part when no journal is
            // running.
            int progressCount = _selectedGeometry.Count + 5;
            using (ProgressTrackerTask progressTracker =
                new ProgressTrackerTask(Properties.Resources.MeshMetricsCalculatingProgress, progressCount, false))
            {
                MeshColoringEnum colorByMetric = GetMeshColoringEnum(metricType);

                IRegionMeshConfig regionMeshConfig = _meshModeler.RegionMeshConfig;

                // A different metric clears the previously generated one from the config before
                // the new one is generated; the initial Unknown value skips the clear.
                if (currentMetricType != metricType)
                {
                    MetricTypeEnum clearMetricType = currentMetricType;
                    currentMetricType = metricType;

                    if (clearMetricType != MetricTypeEnum.MetricType_Unknown)
                        regionMeshConfig.RegionMeshConfigProperty.ClearMeshMetric(clearMetricType);
                }

                progressTracker.Step(Properties.Resources.MeshMetricsCalculatingProgress);

                regionMeshConfig.RegionMeshConfigProperty.GenerateMeshMetric(metricType);

                progressTracker.Step(Properties.Resources.MeshMetricsCalculatingProgress);


                // Returning here still disposes the tracker, but skips ReportStatusMessage and
                // UpdateElementStatistic.
                if (!AmiMeshHelper.HasRegionMeshData(_selectedGeometry))
                    return;

                metricSummary = regionMeshConfig.RegionMeshConfigProperty.GetMeshMetricSummary(metricType);

                // Collects a reference for each selected item that has region mesh data, together
                // with the set of parent part ids, so the summary and filtering cover only those
                // parts.
                var partRefColl = new AnsDSRefDataColl();
                var partIds = new HashSet<uint>();
                foreach (var selGeometry in _selectedGeometry)
                {
                    if (AmiMeshHelper.HasRegionMeshData(new List<IEvaluation>() {selGeometry}))
                    {
                        var topRef = modelManager.QueryHelper.GetTopologyReferenceFromMoniker(selGeometry.Moniker);
                        if (topRef != null)
                        {
                            var partRef = modelManager.QueryHelper.GetParentPartReference(topRef);
                            partIds.AddUnique(partRef.Id);

                            var refData = new DSRefData {m_id = topRef.ReferenceId, m_secondaryId = topRef.PartId};

                            // Only bodies and faces get an explicit reference type; any other
                            // topology type keeps the DSRefData default.
                            switch (topRef.TopologyType)
                            {
                                case eTopologyType.Body:
                                    refData.m_type = DSRefType.kDSTypeBody;
                                    break;
                                case eTopologyType.Face:
                                    refData.m_type = DSRefType.kDSTypeFace;
                                    break;
                            }

                            partRefColl.Add(refData);
                        }
					}
                }

                // Replaces the whole-config summary fetched above with one restricted to the
                // collected references.
                metricSummary = regionMeshConfig.RegionMeshConfigProperty.GetMeshMetricSummaryByRefColl(partRefColl, metricType);
                progressTracker.Step(Properties.Resources.MeshMetricsCalculatingProgress);

                UpdateMeshMetricStatistic(metricSummary);

                // UpdateMeshMetricStatistic has just reset the selection to the full range, so
                // these bounds equal that range unless IsMinMaxSelected turns them into -1.0.
                double minMetric = _selMinMetric;
                double maxMetric = _selMaxMetric;
                if (IsMinMaxSelected)
                {
                    minMetric = -1.0;
                    maxMetric = -1.0;
                }

                // Each part is handled independently: look up its region mesh, skip empty or
                // missing ones, apply the metric coloring and range filter, and flag its display
                // data for redraw.
                var element = Parallel.ForEach(partIds, partId =>
                    {
                        IRegionMesh regionMesh = null;

                        // Return may not exist part in regionMeshConfig, but may still be in _lorlaLin
                        try { regionMesh = regionMeshConfig.GetRegionMesh(partId); }
                        catch (Exception) { regionMesh = null; }
                       
                        if (regionMesh == null || regionMesh.IsEmptyMesh())
                            return;
                        
                        var partMeshDisplayData = _meshModeler.GetPartMeshDisplayData(regionMesh.Id) as IMelmedexRegionMesh;

                        if (partMeshDisplayData == null)
                            return;

                        var regionMeshDisplay = regionMesh.RegionMeshDisplay;
                        regionMeshDisplay.ApplyMeshColoring(colorByMetric);
                        regionMeshDisplay.FilterMeshElementByMetric(minMetric, maxMetric);

                        partMeshDisplayData.ForceChangeUpdateState();

                        // Progress steps are skipped during journal playback.
                        if (!Session.Current.IsJournalRunning)
                            progressTracker.Step(Properties.Resources.MeshMetricsCalculatingProgress);
                    }
                );

            }   // end of progress tracker task

            ReportStatusMessage();

            UpdateElementStatistic();
        }

        /// <summary>
        /// Update mesh quality metrics display based on user input, 
        /// including both Min and Max Metrics input via the panel options and back from the drag line, 
        /// and continues with combo setting changed
        /// </summary>
        public void UpdateMeshQualityContour(MetricTypeEnum metricType, double minMetric = double.MinValue, double maxMetric = double.MaxValue)
        {
            // Needs a mesh modeler captured by UpdateMetricSummary, and runs only in region mode;
            // without a filter range the defaults cover all values, but IsMinMaxSelected replaces
            // them with -1.0.
            if (_meshModeler == null)
                return;

            if (!IsRegionMesh)
                return;

            if (IsMinMaxSelected)
                minMetric = maxMetric = -1.0;

            GetMeshColoringEnum(metricType);

            var regionMeshConfig = _meshModeler.RegionMeshConfig;
            if (regionMeshConfig == null)
                return;

            var modelManager = _meshModeler.ModelManager;
            if (!AmiMeshHelper.HasRegionMeshData(_selectedGeometry))
                return;


            stopwatch.Restart();
            statusMessage.Clear();
            statusMessage.AppendFormat(Properties.Resources.MeshMetricAppliedElementFilterMessage, metricType.ToString());

            var partIds= new HashSet<uint>();
            // If any selected item has no topology reference, the whole method returns before
            // filtering, timing or statistics.
            foreach (var selGeometry in _selectedGeometry)
            {
                var topRef = modelManager.QueryHelper.GetTopologyReferenceFromMoniker(selGeometry.Moniker);
                if (topRef == null)
                    return;

                var partRef = modelManager.QueryHelper.GetParentPartReference(topRef);
                partIds.AddUnique(partRef.Id);
            }


            using (var progressTracker =
                new ProgressTrackerTask(Properties.Resources.MeshMetricsAppliedElementFilterProgress, _selectedGeometry.Count, false))
            {
                // Only the range filter is reapplied here; the coloring set by UpdateMetricSummary
                // is left as it is.
                var element = Parallel.ForEach(partIds, partId =>
                    {
                        IRegionMesh regionMesh = null;

                        // Return may not exist part in regionMeshConfig, but may still be in _lorlaLin
                        try { regionMesh = regionMeshConfig.GetRegionMesh(partId); }
                        catch (Exception) { regionMesh = null; }

                        if (regionMesh == null || regionMesh.IsEmptyMesh())
                            return;

                        var regionMeshDisplay = regionMesh.RegionMeshDisplay;
                        regionMeshDisplay.FilterMeshElementByMetric(minMetric, maxMetric);

                        var partMeshDisplayData = _meshModeler.GetPartMeshDisplayData(regionMesh.Id) as IMelmedexRegionMesh;
                        if (partMeshDisplayData == null)
                            return;

                        partMeshDisplayData.ForceChangeUpdateState();

                        if (!Session.Current.IsJournalRunning)
                            progressTracker.Step(Properties.Resources.MeshMetricsAppliedElementFilterProgress);
                    }
                );

                // All scenes are redrawn once after every part has been filtered, instead of once
                // per part.
                if (_selectedGeometry.Count > 0)
                    GraphicsSceneContext.UpdateAllScenes(UpdateSceneType.Both, true);
            }
            ReportStatusMessage();
            UpdateElementStatistic();
        }

        /// <summary>
        /// Region mesh items are indexed from 1, so Parallel.For runs from 1 up to the count
        /// inclusive; a count of 3 visits 1, 2 and 3. Each mesh gets appearance coloring back. Its
        /// range filter is cleared only when one was active, and in region mode the panel's filter
        /// state is reset to match.
        /// </summary>
        public void ResetMeshColoring()
        {
            if (_meshModeler == null || _meshModeler.RegionMeshConfig == null)
                return;

            var regionMeshConfig = _meshModeler.RegionMeshConfig;
            var regionMeshColl = regionMeshConfig.GetRegionMeshColl();
            regionMeshColl.Count(out var regionMeshCount);
            var clearFilters = !IsMinMaxSelected;
            Parallel.For(1, regionMeshCount + 1, index =>
                {
                    var regionMesh = regionMeshColl.ItemAtIndex((uint)index);
                    if (regionMesh == null || regionMesh.IsEmptyMesh())
                        return;

                    var partMeshDisplayData = _meshModeler.GetPartMeshDisplayData(regionMesh.Id) as IMelmedexRegionMesh;
                    if (partMeshDisplayData == null)
                        return;

                    // restore the appearance coloring
                    var regionMeshDisplay = regionMesh.RegionMeshDisplay;
                    regionMeshDisplay.ApplyMeshColoring(MeshColoringEnum.eAppearance);
                    if (clearFilters)
                        regionMeshDisplay.FilterMeshElementByMetric(-1.0, -1.0);

                    partMeshDisplayData.ForceChangeUpdateState();
                });

            if (this.IsRegionMesh && clearFilters)
                this.ResetFilters();

            GraphicsSceneContext.UpdateAllScenes(UpdateSceneType.Both, true);
        }

        /// <summary>
        /// Stores the flag on the active window's mesh modeler; without one, nothing changes.
        /// </summary>
        public void UpdateShowAmiMeshQualityFlag(bool showAmiMeshQuality)
        {
            ILorlaLin meshModeler = AmiMeshHelper.GetMeshModeler(InteractionWindow.ActiveWindow);
            if (meshModeler == null)
                return;

            meshModeler.ShowAmiMeshQualityFlag = showAmiMeshQuality;
        }

        /// <summary>
        /// Storing -1 as the criterion makes the next HandlePreMeshMetricSelectionChanged take its
        /// recompute branch, because no metric maps to -1.
        /// </summary>
        public void UpdateShowPreMeshQualityFlag(bool showAmiMeshQuality)
        {
            BlockingMeshSettings.ShowQuality = showAmiMeshQuality;
            BlockingMeshSettings.QualityCriterion = -1; //reset so the quality criterion is set again
        }
        /// <summary>
        /// Only in region mode: the active window's mesh modeler receives the metric type.
        /// </summary>
        public void UpdateMetricType(MetricTypeEnum metricType)
        {
            if (!IsRegionMesh)
                return;

            ILorlaLin meshModeler = AmiMeshHelper.GetMeshModeler(InteractionWindow.ActiveWindow);
            if (meshModeler == null)
                return;

            meshModeler.MetricType = metricType;
        }
               
        /// <summary>
        /// A fresh LegendOptions carries its default metric type, and the combo is set to that
        /// type's display string.
        /// </summary>
        public void ResetMetricType()
        {
            LegendOptions = new MeshMetricLegendOptions();
            MeshMetricOptionsCombo.SetValue(LegendOptions.GetMetricTypeString());
            
        }

        /// <summary>
        /// Maps (converts) MetricType to the corresponding MeshColoring.
        /// The MetricType is from the Mesh Metric options on the UI panel and the MeshColoring is the coloring type
        /// used to render the remeshed map per part.
        /// For both modes: Region Mesh and Pre mesh
        /// </summary>
        /// <param name="metricType"></param>
        /// <returns></returns>
        public MeshColoringEnum GetMeshColoringEnum(MetricTypeEnum metricType)
        {
            switch (metricType)
            {
                case MetricTypeEnum.eMax_Angle:
                    return MeshColoringEnum.eMaximumCornerAngle;

                case MetricTypeEnum.eParallel_Deviation:
                    return MeshColoringEnum.eParallelDeviation;

                case MetricTypeEnum.eWarping_Factor:
                    return MeshColoringEnum.eWarpingFactor;

                case MetricTypeEnum.eOrthogonal_Quality:
                    return MeshColoringEnum.eOrthogonalQuality;

                case MetricTypeEnum.eSkewness:
                    return MeshColoringEnum.eSkewness;

                case MetricTypeEnum.eQuality:
                    return MeshColoringEnum.eQuality;

                case MetricTypeEnum.eAspect_Ratio:
                    return MeshColoringEnum.eAspectRatio;

                case MetricTypeEnum.eMin_EdgeLength:
                    return MeshColoringEnum.eEdgeLength;

                case MetricTypeEnum.eCondition_Number:
                    return MeshColoringEnum.eConditionNumber;

                case MetricTypeEnum.eJacobian_Ratio:
                    return MeshColoringEnum.eJacobianRatioCornerNodes;

                case MetricTypeEnum.eJacobian_Ratio_Gauss:
                    return MeshColoringEnum.eJacobianRatioGaussPoints;

                default:
                    return MeshColoringEnum.eAppearance;
            }

        }

        /// <summary>
        /// Sets the visibility of the region mesh of the selected geometry
        /// </summary>
        public void SetRegionMeshVisible(bool visible)
        {
            if (_meshModeler == null)
                return;
            if (_meshModeler.RegionMeshConfig == null)
                return;

            var modelManager = _meshModeler.ModelManager;
            if (!AmiMeshHelper.HasRegionMeshData(_selectedGeometry))
                return;

            Session.Current.AppendCommand("Set Visible", new Task(() =>
            {
                AmiMeshHelper.SetRegionMeshVisible(_selectedGeometry, visible);
            }));
        }
        #endregion

        /// <summary>
        /// Accepts the fourteen names that make up both mode lists plus the MAPDL Jacobian ratio;
        /// any other value returns false, which OnValueChanged uses to drop the event.
        /// </summary>
        public bool IsMetricType(string metricOptionsValue)
        {
            if (metricOptionsValue == Properties.Resources.AmiJacobianRatioMAPDLMetric ||
                metricOptionsValue == Properties.Resources.AmiAspectRatioMetric ||
                metricOptionsValue == Properties.Resources.AmiElementQualityMetric ||
                metricOptionsValue == Properties.Resources.AmiSkewnessMetric ||
                metricOptionsValue == Properties.Resources.AmiMaximumCornerAngleMetric ||
                metricOptionsValue == Properties.Resources.AmiParallelDeviationMetric ||
                metricOptionsValue == Properties.Resources.AmiOrthogonalQualityMetric ||
                metricOptionsValue == Properties.Resources.AmiWarpingFactorMetric ||
                metricOptionsValue == Properties.Resources.AmiMinEdgeLengthMetric ||
                metricOptionsValue == Properties.Resources.AmiJacobianRatioCornerNodesMetric ||
                metricOptionsValue == Properties.Resources.AmiMinimumAngleMetric ||
                metricOptionsValue == Properties.Resources.AmiVolumeMetric ||
                metricOptionsValue == Properties.Resources.AmiJacobianRatioGaussPointsMetric ||
                metricOptionsValue == Properties.Resources.AmiMinimumWarpageMetric)
                return true;

            return false;
        }
        #region input adjustment module

        /// <summary>
        /// Ignores the value when it equals the current selection. If the new minimum reaches the
        /// maximum, the maximum moves up by 5% of the full range, capped at _maxMetric. With range
        /// 0..1, maximum 0.5 and minimum 0.6, the offset is 0.05 and the maximum becomes 0.65. When
        /// the maximum actually moved, this handler stops there. 0.05f is a float literal, so the
        /// factor is about 0.0500000007.
        /// </summary>
        private void HandleMinQualityFilterChanged()
        {
            if (Geometry.Accuracy.EqualDoubles(_selMinMetric, _minQualityFilter.Value))
                return;

            _selMinMetric = _minQualityFilter.Value;
            LegendOptions.LegendMinMetric = (float) _selMinMetric;

            if (_minQualityFilter.Value >= _maxQualityFilter.Value)
            {
                double previousMax = _maxQualityFilter.Value;
                double offset = (_maxMetric - _minMetric) * 0.05f;
                double newMax = _minQualityFilter.Value + offset;
                _maxQualityFilter.Value = newMax < _maxMetric ? newMax : _maxMetric;

                if (!Geometry.Accuracy.EqualDoubles(_maxQualityFilter.Value, previousMax))
                    return;
            }

            // Pre-mesh mode applies the range through BlockingMeshSettings right away; region mode
            // hands it to the background pass.
            if (IsRegionMesh == false)
            {
                HandlePreMeshMinQualityFilterChanged();
                return;
            }
            StartUpdateDisplayFilters();
        }
        /// <summary>
        /// The checked state maps inverted: checked means pre-mesh and unchecked means region mode.
        /// An active range filter is reset first. Pre-mesh mode hides the region mesh and
        /// recomputes the blocking quality, while region mode hides the blocking quality and shows
        /// the region mesh. Both end by refreshing the metrics and statistics and scheduling a
        /// filter pass.
        /// </summary>
        protected void AmiEnableMeshMetricHighFidelity_Execute(Object sender, UICommandEventArgs e)
        {
            UICommand command = sender as UICommand;
            if (command == null)
                return;

            this.IsRegionMesh = !command.Checked;
            if (IsMinMaxSelected == false)
            {
                ResetFilters();
            }

            if (IsRegionMesh == false)
            {
                // Update the mesh quality
                BlockingMeshSettings.ShowQuality = true;

                SetRegionMeshVisible(false);
                ResetBlockingMetricsModules();
                HandlePreMeshMetricSelectionChanged();
            }
            else
            {
                BlockingMeshSettings.ShowQuality = false;
                SetRegionMeshVisible(true);
                UpdateBlockingMeshQuality();

            }
            AmiMeshHelper.UpdateMetrics();
            UpdateElementStatistic();
            StartUpdateDisplayFilters();

        }

        protected void AmiEnableMeshMetricHighFidelity_Update(Object sender, System.EventArgs e)
        {
            UICommand command= sender as UICommand;
            if (command == null)
                return;

            // Both Enabled and Visible follow the physics type, so the command appears only for
            // Mechanical.
            command.Enabled = command.Visible = _activePhysicsType == PhysicsType.Mechanical;
        }
        protected void AmiEnableElementDisplayFilter_Execute(Object sender, UICommandEventArgs e)
        {
            UICommand command = sender as UICommand;
            if (command == null)
                return;

            // The full-range flag follows the command's checked state, and showing elements in
            // range is its opposite.
            IsMinMaxSelected = command.Checked;
            BlockingMeshSettings.ShowElementsInRange = !IsMinMaxSelected;
            
            // Returning to the full range resets the legend to that range and schedules a region
            // pass. In pre-mesh mode BlockingMeshSettings goes back to the full range only when it
            // differs, compared as exact float values.
            if (IsMinMaxSelected)
            {
                LegendOptions.LegendMinMetric = (float) _minMetric;
                LegendOptions.LegendMaxMetric = (float) _maxMetric;

                StartUpdateDisplayFilters();

                if (!IsRegionMesh)
                {
                    if (!Object.Equals(BlockingMeshSettings.MinQuality, (float) _minMetric) ||
                        !Object.Equals(BlockingMeshSettings.MaxQuality, (float) _maxMetric))
                    {
                        BlockingMeshSettings.MinQuality = (float) _minMetric;
                        BlockingMeshSettings.MaxQuality = (float) _maxMetric;

                        StartUpdateDisplayFilters();

                        this.UpdateBlockingMeshQuality();
                    }
                }
            }
            else 
            {
                // Using a range takes the current input values as the selection. Pre-mesh mode
                // pushes them when they differ from the stored settings; region mode schedules a
                // pass only when the selection differs from the full range.
                _selMinMetric = _minQualityFilter.Value;
                _selMaxMetric = _maxQualityFilter.Value;
                LegendOptions.LegendMinMetric = (float) _selMinMetric;
                LegendOptions.LegendMaxMetric = (float) _selMaxMetric;

                if (!IsRegionMesh)
                { 
                    if (!Object.Equals(BlockingMeshSettings.MinQuality, (float)_selMinMetric) ||
                        !Object.Equals(BlockingMeshSettings.MaxQuality, (float)_selMaxMetric))
                    {
                        BlockingMeshSettings.MinQuality = (float)_selMinMetric;
                        BlockingMeshSettings.MaxQuality = (float)_selMaxMetric;

                        StartUpdateDisplayFilters();

                        this.UpdateBlockingMeshQuality();
                    }
                }
                else if (!Geometry.Accuracy.EqualDoubles(_selMinMetric, _minMetric) ||
                         !Geometry.Accuracy.EqualDoubles(_selMaxMetric, _maxMetric))
                {
                    StartUpdateDisplayFilters();
                }
            }
        }

        protected void AmiEnableElementDisplayFilter_Update(Object sender, System.EventArgs e)
        {
            UICommand command = sender as UICommand;
            if (command == null)
                return;

            // Both range inputs can be edited only while the filter command is checked.
            _minQualityFilter.Enabled = _maxQualityFilter.Enabled = command.Checked;
        }

        /// <summary>
        /// Mirror of the minimum handler: if the new maximum reaches the minimum, the minimum moves
        /// down by 5% of the full range, floored at _minMetric. With range 0..1, minimum 0.5 and
        /// maximum 0.4, the minimum becomes 0.35.
        /// </summary>
        private void HandleMaxQualityFilterChanged()
        {
            if (Geometry.Accuracy.EqualDoubles(_selMaxMetric, _maxQualityFilter.Value))
                return;

            _selMaxMetric = _maxQualityFilter.Value;
            LegendOptions.LegendMaxMetric = (float) _selMaxMetric;

            if (_maxQualityFilter.Value <= _minQualityFilter.Value)
            {
                double previousMin = _minQualityFilter.Value;
                double offset = (_maxMetric - _minMetric) * 0.05f;
                double newMin = _maxQualityFilter.Value - offset;
                _minQualityFilter.Value = newMin > _minMetric ? newMin : _minMetric;

                if (!Geometry.Accuracy.EqualDoubles(_minQualityFilter.Value, previousMin))
                    return;
            }
            if (IsRegionMesh == false)
            {
                HandlePreMeshMaxQualityFilterChanged();
                return;
            }
            StartUpdateDisplayFilters();
        }
        #endregion


        #region Mesh Metric Statistic Module 
        /// <summary>
        /// Label and value pairs for the statistics rows; the update methods write the value texts
        /// and toggle row visibility.
        /// </summary>
        public ILabelOption minMetricLabelTxt;
        public ILabelOption minMetricValue;
        public ILabelOption maxMetricLabelTxt;
        public ILabelOption maxMetricValue;
        public ILabelOption avgMetricLabelTxt;
        public ILabelOption avgMetricValue;
        public ILabelOption targetMetricLabelTxt;
        public ILabelOption targetMetricValue;
        public ILabelOption stdDevMetricLabelTxt;
        public ILabelOption stdDevMetricValue;
        

        

        /// <summary>
        /// Min, Max and Average - update the values
        /// </summary>
        void InitMeshMetricStatisticModule()
        {

            // A horizontal container holds one column of labels and one of values; pairs are added
            // in the same order so each row lines up.
            IOptionGroup meshMetricStatContainer = this.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            IOptionGroup meshMetricStatLabelContainer = this.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            IOptionGroup meshMetricStatValueContainer = this.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            meshMetricStatContainer.SubItems.AddRange(new IOption[] { meshMetricStatLabelContainer, meshMetricStatValueContainer });

            //Min Metric
            minMetricLabelTxt = this.CreateLabel(delegate
            {
                return Properties.Resources.AmiMeshMetricStatsMinLabel;
            });
            minMetricValue = this.CreateLabel(delegate
            {
                return "";
            });
            meshMetricStatLabelContainer.SubItems.Add(minMetricLabelTxt);
            meshMetricStatValueContainer.SubItems.Add(minMetricValue);

            //Max Metric
            maxMetricLabelTxt = this.CreateLabel(delegate
            {
                return Properties.Resources.AmiMeshMetricStatsMaxLabel;
            });
            maxMetricValue = this.CreateLabel(delegate
            {
                return "";
            });
            meshMetricStatLabelContainer.SubItems.Add(maxMetricLabelTxt);
            meshMetricStatValueContainer.SubItems.Add(maxMetricValue);

            //Avg Metric
            avgMetricLabelTxt = this.CreateLabel(delegate
            {
                return Properties.Resources.AmiMeshMetricStatsAverageLabel;
            });
            avgMetricValue = this.CreateLabel(delegate
            {
                return "";
            });
            meshMetricStatLabelContainer.SubItems.Add(avgMetricLabelTxt);
            meshMetricStatValueContainer.SubItems.Add(avgMetricValue);

            //Target value
            targetMetricLabelTxt = this.CreateLabel(delegate
            {
                return Properties.Resources.AmiMeshMetricStatsTargetLabel;
            });
            targetMetricValue = this.CreateLabel(delegate
            {
                return "";
            });
            meshMetricStatLabelContainer.SubItems.Add(targetMetricLabelTxt);
            meshMetricStatValueContainer.SubItems.Add(targetMetricValue);

            //StdDev Metric
            stdDevMetricLabelTxt = this.CreateLabel(delegate
            {
                return Properties.Resources.AmiMeshMetricStatsStdDevLabel;
            });
            stdDevMetricValue = this.CreateLabel(delegate
            {
                return "";
            });
            meshMetricStatLabelContainer.SubItems.Add(stdDevMetricLabelTxt);
            meshMetricStatValueContainer.SubItems.Add(stdDevMetricValue);


            // Aligns the value column so the numbers share one left edge.
            this.AddAlignmentGroup(new IOption[] { minMetricValue, maxMetricValue, avgMetricValue, targetMetricValue, stdDevMetricValue });

            this.SubItems.Add(this.CreateVerticalSpacer(10));
            this.SubItems.Add(meshMetricStatContainer);

        }

        /// <summary>
        /// Creates the statistics group from the counts in statisticsInfo, then hides its node
        /// containers through ResetQualityStatistic.
        /// </summary>
        void InitMeshElementStaticModule(IDynamicToolOptionsPanel panel, IMeshStatisticsInfo statisticsInfo)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;          
            meshQualityStatisticsGroup = new MeshStatisticsOptionsGroup(panel, window, this,
                statisticsInfo.TotalNodes,
                statisticsInfo.TotalElements,
                statisticsInfo.NumberOfMidNodes,
                statisticsInfo.NumberOfCornerNodes,
                statisticsInfo.NumberOfSharedNodes,
                statisticsInfo.NumberOfLineElements,
                statisticsInfo.NumberOfBeamElements,
                statisticsInfo.NumberOfTriangleElements,
                statisticsInfo.NumberOfQuadrilateralElements,
                statisticsInfo.NumberOfWedgeElements,
                statisticsInfo.NumberOfPyramidElements,
                statisticsInfo.NumberOfTetrahedralElements,
                statisticsInfo.NumberOfHexahedralElements,
                statisticsInfo.NumberOfPolyhedralElements
                );
            ResetQualityStatistic();
        }

        /// <summary>
        /// Needs a non-empty selection. In pre-mesh mode an existing group is only hidden. In
        /// region mode the group is created on the first call and updated with fresh counts on
        /// later calls.
        /// </summary>
        public void UpdateElementStatistic()
        {
            if (_selectedGeometry == null || _selectedGeometry.Any() == false)
                return;

            if (!IsRegionMesh)
            {
                if (meshQualityStatisticsGroup != null)
                    meshQualityStatisticsGroup.Visible = false;

                return;
            }

            IMeshStatisticsInfo statisticsInfo = AmiMeshHelper.GetMeshStatisticsInfo(_selectedGeometry, true);

            if (meshQualityStatisticsGroup == null)
            {
                InitMeshElementStaticModule(Panel, statisticsInfo);
                return;
            }
            meshQualityStatisticsGroup.UpdateMeshStatisticsOptionsGroup(
                statisticsInfo.TotalNodes,
                statisticsInfo.TotalElements,
                statisticsInfo.NumberOfMidNodes,
                statisticsInfo.NumberOfCornerNodes,
                statisticsInfo.NumberOfSharedNodes,
                statisticsInfo.NumberOfLineElements,
                statisticsInfo.NumberOfBeamElements,
                statisticsInfo.NumberOfTriangleElements,
                statisticsInfo.NumberOfQuadrilateralElements,
                statisticsInfo.NumberOfWedgeElements,
                statisticsInfo.NumberOfPyramidElements,
                statisticsInfo.NumberOfTetrahedralElements,
                statisticsInfo.NumberOfHexahedralElements,
                statisticsInfo.NumberOfPolyhedralElements);
            ResetQualityStatistic();
        }

        /// <summary>
        /// Hides the node distribution and total nodes containers after every create or update of
        /// the group.
        /// </summary>
        private void ResetQualityStatistic()
        {
            if (meshQualityStatisticsGroup == null)
                return;
            meshQualityStatisticsGroup._nodeDistributionContainer.Visible = false;
            meshQualityStatisticsGroup._totalNodesContainer.Visible = false;
        }
         #endregion

        /// <summary>
        /// Keeps the current metric when the new list contains it, otherwise falls back to index 0.
        /// Switching to region mode with "Volume" selected drops to the corner-node Jacobian ratio,
        /// the first entry.
        /// </summary>
        public void UpdateMetricOptionsList()
        {
            // Update the Metric options list
            string[] metricOptionsValues = GetValidMetricOptions();
            if (metricOptionsValues.Contains(MeshMetricOptionsCombo.Value))
                MeshMetricOptionsCombo.SetItems( metricOptionsValues, MeshMetricOptionsCombo.Value) ;
            else
                MeshMetricOptionsCombo.SetItems(metricOptionsValues, metricOptionsValues[0]);
        }
        /// <summary>
        /// Each summary method returns at once in the other mode, so only one does work. The
        /// blocking update is skipped unless the window shows quality. With the filter command
        /// checked, the input values become the selection and are applied inline rather than on the
        /// worker.
        /// </summary>
        public void UpdateMetricSummary()
        {
            LegendOptions.ChangeMetricType(MeshMetricOptionsCombo.Value);

            UpdateMetricSummary(LegendOptions.MetricType);
            UpdatePreMeshMetricSummary();
            UpdateBlockingMeshQuality();

            if (UICommandManager.Instance.GetUICommand("Ami.EnableElementDisplayFilter").Checked)
            {
                _selMaxMetric = _maxQualityFilter.Value;
                _selMinMetric = _minQualityFilter.Value;
                AdjustDisplayFilter();
            }
        }

        /// <summary>
        /// The contour update only does work in region mode. Afterwards each input counts as
        /// user-modified when the selection differs from the full range (region mode) or from the
        /// stored BlockingMeshSettings range, compared as exact float values (pre-mesh mode).
        /// </summary>
        public void AdjustDisplayFilter()
        {
            LegendOptions.ChangeMetricType(MeshMetricOptionsCombo.Value);

            UpdateMeshQualityContour(LegendOptions.MetricType, _selMinMetric, _selMaxMetric);

            if (IsRegionMesh)
            {
                _minQualityFilter.IsUserModified = !Geometry.Accuracy.EqualDoubles(_selMinMetric, _minMetric);
                _maxQualityFilter.IsUserModified = !Geometry.Accuracy.EqualDoubles(_selMaxMetric, _maxMetric);
            }
            else
            {
                _minQualityFilter.IsUserModified = !Object.Equals((float)_selMinMetric, BlockingMeshSettings.MinQuality);
                _maxQualityFilter.IsUserModified = !Object.Equals((float)_selMaxMetric, BlockingMeshSettings.MaxQuality);
            }

        }

        /// <summary>
        /// Zeroes the selection instead of setting it to the full range, so a later comparison with
        /// _minMetric/_maxMetric, as in ResetBlockingMetricsModules, sees a difference and updates.
        /// </summary>
        public void ResetFilters()
        {
            UICommandManager.Instance.GetUICommand("Ami.EnableElementDisplayFilter").Checked = false;
            _selMaxMetric = _selMinMetric = 0.0;
            BlockingMeshSettings.ShowElementsInRange = false;
            IsMinMaxSelected = true;
        }

        #endregion

    }
}
