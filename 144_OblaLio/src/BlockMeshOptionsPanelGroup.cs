/*
 * Builds a panel group where the user picks a hexa mesh quality metric and sets a minimum and
 * maximum quality bound. The choices are written into BlockingMeshSettings, and
 * BlockingMeshQualityCommand is run again on the active interaction window. The constructor builds
 * the metric combo first, then the two numeric filters, then matches their visibility and defaults
 * to the settings and sets the group's own visibility. Each control is registered in
 * ModuleValueChangedHandlers, and OnValueChanged sends each change to the handler for that
 * control. The two _userModified flags are set by the filter handlers and cleared when quality
 * display is off; they decide whether UpdateBlockingMetricsModules may overwrite a filter's
 * default from the settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;
using OblaLio.Commands;
using OblaLio.Properties;
using OblaLio.Collections;
using Melmedex.Common.Interop.IcemGateway;
using OblaLio.BlockModeler;

namespace OblaLio
{
    internal class BlockMeshOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder, IHasIsActive
    {
        /// <summary>
        /// Keyed by the option instance that OnValueChanged receives as its source, so a control
        /// must be registered here before its changes do anything beyond the base handling.
        /// </summary>
        protected readonly Dictionary<object, ModuleValueChangedHandler> ModuleValueChangedHandlers = new Dictionary<object, ModuleValueChangedHandler>();
        /// <summary>
        /// Becomes true once the user edits that filter; while true, UpdateBlockingMetricsModules
        /// leaves that filter's default alone.
        /// </summary>
        protected bool _userModifiedMaxValue = false;
        protected bool _userModifiedMinValue = false;

        #region Mesh Metric Selection Variables
        bool _metricSelectionInitialized = false;
        int MaximumSizeId = 72;
        #endregion
        #region Max/Min Quality filters Variables
        /// <summary>
        /// Starting range for both filters, used only until UpdateMaxMinSliderValues replaces it
        /// with the slider bounds from the settings at the end of InitMaxMinFilters.
        /// </summary>
        double _minMetricSlider = Constants.BlockingPanel.MinQualitySlider;
        double _maxMetricSlider = Constants.BlockingPanel.MaxQualitySlider;

        /// <summary>
        /// Overwritten by the histogram computation before first use, then copied into the filters
        /// as their defaults.
        /// </summary>
        double _minMetric = Constants.BlockingPanel.DefaultMinQuality;
        double _maxMetric = Constants.BlockingPanel.DefaultMaxQuality;

        bool _minMaxMetricInitialized = false;
        int MinFilterId = 73;
        internal INumericInputOptionWithDefault _minQualityFilter;
        int MaxFilterId = 74;
        internal INumericInputOptionWithDefault _maxQualityFilter;
        #endregion
        
        /// <summary>
        /// The group in the panel: the metric combo, then the min and max quality filters, shown as the
        /// blocking settings say.
        /// </summary>
        public BlockMeshOptionsPanelGroup(IDynamicToolOptionsPanel panel)
            : base(panel)
        {
            // UpdateBlockingMetricsModules reads the combo and both filters, so both Init calls
            // must come before it.
            InitMetricSelectionModule();
            InitMaxMinFilters();
            UpdateBlockingMetricsModules();
            UpdateVisibility();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Once the map is empty, later change events for these controls find no handler
                // and only post a status message.
                ModuleValueChangedHandlers.Clear();
                _userModifiedMaxValue = false;
                _userModifiedMinValue = false;
            }
            base.Dispose(disposing);
        }

        public override void OnValueChanged(IOption source)
        {
            try
            {
                ModuleValueChangedHandler valueChangedHandler;
                if (ModuleValueChangedHandlers.TryGetValue(source, out valueChangedHandler))
                {
                    valueChangedHandler();
                }
                else
                {
                    // This is thrown and caught within the same method, so an unregistered source
                    // only produces a status message, and base.OnValueChanged still runs for every
                    // source.
                    throw new System.IO.InvalidDataException(string.Format("Unhandled changed event. No handler defined for source : {0}", source));
                }
            }
            catch (System.IO.InvalidDataException ex)
            {
                Session.Current.StatusQueue.ReportStatus(ex.Message);
            }

            base.OnValueChanged(source);
        }

        protected delegate void ModuleValueChangedHandler();

        public bool IsActive
        {
            get
            {
                // Each handler below fetches this same window and does nothing when it is null.
                return InteractionWindow.ActiveWindow != null;
            }
        }

        private IComboOption<string> MeshMetricOptionsCombo { get; set; }

        /// <summary>
        /// The order here is the order shown in the combo. A string only changes the criterion if
        /// it matches one of the comparisons in HandleMetricSelectionChanged.
        /// </summary>
        private string[] GetValidMetricOptions()
        {
            var _options = new List<string>();

            _options.Add(Properties.Resources.AmiJacobianRatioCornerNodesMetric);
            _options.Add(Properties.Resources.AmiMinimumAngleMetric);
            _options.Add(Properties.Resources.AmiVolumeMetric);
            
            _options.Add(Properties.Resources.AmiJacobianRatioGaussPointsMetric);
            _options.Add(Properties.Resources.AmiMinimumWarpageMetric);
            _options.Add(Properties.Resources.AmiAspectRatioMetric);
            return _options.ToArray();
        }

        private void InitMetricSelectionModule()
        {
            var _Options = GetValidMetricOptions();
            var optionContainer = CreateItemContainer(OptionGroupOrientation.Horizontal);

            MeshMetricOptionsCombo = CreateComboInput(
                       optionContainer.SubItems
                       , () => Properties.Resources.AmiMeshMetricOptionLable
                       , _Options
                       , this, MaximumSizeId
                       );
            MeshMetricOptionsCombo.Hint = Properties.Resources.AmiMeshMetricOptionLable;
            // Hidden until quality display is on; UpdateBlockingMetricsModules keeps this in step
            // with the setting afterwards.
            MeshMetricOptionsCombo.Visible = BlockingMeshSettings.ShowQuality;

            SubItems.AddRange(
                new List<IOption> {
                    CreateIndentedContainer(optionContainer)
                }
            );

            SubItems.Add(CreateVerticalSpacer());

            // The flag and AddUnique both keep the combo from being mapped to its handler more
            // than once.
            if (!_metricSelectionInitialized)
                ModuleValueChangedHandlers.AddUnique(new KeyValuePair<object, ModuleValueChangedHandler>(
                    MeshMetricOptionsCombo, HandleMetricSelectionChanged));

            _metricSelectionInitialized = true;
        }

        /// <summary>
        /// Maps the selected string to a quality type, asks for that metric's global min and max
        /// over the mesh, and resets both filters and the four quality settings to that range. It
        /// then re-runs the quality command and redraws. If the string matches none of the
        /// comparisons, the previous criterion stays and its range is recomputed.
        /// </summary>
        private void HandleMetricSelectionChanged()
        {

            var callbackWindow = InteractionWindow.ActiveWindow;
            // With no active window, nothing is written, not even the criterion.
            if (callbackWindow == null) return;
            if (MeshMetricOptionsCombo.Value == (Properties.Resources.AmiJacobianRatioCornerNodesMetric))
            {
                //Hex_JacobianRatioAtCorners
                BlockingMeshSettings.QualityCriterion = (int)eIcemHexaQualityType.Hex_JacobianRatioAtCorners;

            }
            if (MeshMetricOptionsCombo.Value == Properties.Resources.AmiMinimumAngleMetric)
            {
                //Hex_MinAngle
                BlockingMeshSettings.QualityCriterion = (int)eIcemHexaQualityType.Hex_MinAngle;
            }
            if (MeshMetricOptionsCombo.Value == Properties.Resources.AmiVolumeMetric)
            {
                //Hex_Volume
                BlockingMeshSettings.QualityCriterion = (int)eIcemHexaQualityType.Hex_Volume;
            }
            if (MeshMetricOptionsCombo.Value == Properties.Resources.AmiJacobianRatioGaussPointsMetric)
            {
                //Hex_JacobianRatioAtPoints
                BlockingMeshSettings.QualityCriterion = (int)eIcemHexaQualityType.Hex_JacobianRatioAtPoints;
            }
            if (MeshMetricOptionsCombo.Value == Properties.Resources.AmiMinimumWarpageMetric)
            {
                //Hex_Warpage
                BlockingMeshSettings.QualityCriterion = (int)eIcemHexaQualityType.Hex_Warpage;
            }
            if (MeshMetricOptionsCombo.Value == Properties.Resources.AmiAspectRatioMetric)
            {
                //Hex_RatioLtoW
                BlockingMeshSettings.QualityCriterion = (int)eIcemHexaQualityType.Hex_RatioLtoW;
            }
            if (MeshMetricOptionsCombo.Value == Properties.Resources.AmiElementQualityMetric)
            {
                //Hex_Quality
                BlockingMeshSettings.QualityCriterion = (int)eIcemHexaQualityType.Hex_Quality;
            }
            if (MeshMetricOptionsCombo.Value == Properties.Resources.AmiSkewnessMetric)
            {
                //Hex_Skewness
                BlockingMeshSettings.QualityCriterion = (int)eIcemHexaQualityType.Hex_Skewness;
            }
            if (MeshMetricOptionsCombo.Value == Properties.Resources.AmiOrthogonalQualityMetric)
            {
                //Hex_OrthogonalQuality
                BlockingMeshSettings.QualityCriterion = (int)eIcemHexaQualityType.Hex_OrthogonalQuality;
            }
            if (MeshMetricOptionsCombo.Value == Properties.Resources.AmiMinEdgeLengthMetric)
            {
                //Hex_MinEdgeLength
                BlockingMeshSettings.QualityCriterion = (int)eIcemHexaQualityType.Hex_MinEdgeLength;
            }
            // The range comes back through the out fields. For example, a result of 0.2 and 1.0
            // makes both filter defaults, both values and all four settings 0.2 and 1.0.
            BlockingHelper.ComputeMeshGlobalQualityHistogram((eIcemHexaQualityType)BlockingMeshSettings.QualityCriterion, out _minMetric, out _maxMetric);

            // Defaults are set before the values so that resetting a filter later returns it to
            // the new metric's range.
            _minQualityFilter.DefaultValue = _minMetric;
            _maxQualityFilter.DefaultValue = _maxMetric;

            _minQualityFilter.Value = _minMetric;
            _maxQualityFilter.Value = _maxMetric;
            
            // The filters hold doubles but the settings store floats, so precision is narrowed
            // here.
            BlockingMeshSettings.MinQuality = (float)_minQualityFilter.Value;
            BlockingMeshSettings.MaxQuality = (float)_maxQualityFilter.Value;
            BlockingMeshSettings.SliderMinQuality = (float)_minQualityFilter.Value;
            BlockingMeshSettings.SliderMaxQuality = (float)_maxQualityFilter.Value;

            // Runs only after every setting above is written, and the scenes are redrawn after it.
            Session.Current.ExecuteCommand(new BlockingMeshQualityCommand(callbackWindow));
            callbackWindow.UpdateScenes();
        }

        /// <summary>
        /// Builds the two double inputs in one indented container and registers their handlers.
        /// Their defaults are seeded from the current criterion's histogram range.
        /// </summary>
        private void InitMaxMinFilters()
        {
            // A newly built pair of filters starts as not user-edited, so settings-driven defaults
            // apply to it.
            _userModifiedMaxValue = false;
            _userModifiedMinValue = false;
            
            // The result seeds _minMetric and _maxMetric, which become the filter defaults below.
            BlockingHelper.ComputeMeshGlobalQualityHistogram((eIcemHexaQualityType)BlockingMeshSettings.QualityCriterion, out _minMetric, out _maxMetric);

            var optionContainer = CreateItemContainer();

            _minQualityFilter = CreateTextInputWithDefault(
                optionContainer.SubItems
                , OblaLio.UserInterface.OptionValueType.Double
                , () => Properties.Resources.AmiMeshMetricMinimum
                , this, MinFilterId);
                
            _minQualityFilter.MinimumValue = _minMetricSlider;
            _minQualityFilter.MaximumValue = _maxMetricSlider;
 
            _minQualityFilter.DefaultValue = _minMetric;

            // Twelve decimal places allow small differences in quality values to be entered and
            // shown.
            _minQualityFilter.DecimalPlaces = 12;
            _minQualityFilter.Enabled = true;
            _minQualityFilter.Visible = BlockingMeshSettings.ShowQuality;

            _maxQualityFilter = CreateTextInputWithDefault(
                optionContainer.SubItems 
                , OblaLio.UserInterface.OptionValueType.Double
                , () => Properties.Resources.AmiMeshMetricMaximum
                , this, MaxFilterId);

            _maxQualityFilter.MinimumValue = _minMetricSlider;
            _maxQualityFilter.MaximumValue = _maxMetricSlider;

            _maxQualityFilter.DefaultValue = _maxMetric;

            _maxQualityFilter.DecimalPlaces = 12;
            _maxQualityFilter.Enabled = true;
            _maxQualityFilter.Visible = BlockingMeshSettings.ShowQuality;

SubItems.AddRange(
                new List<IOption> {
                    CreateIndentedContainer(optionContainer)
                }
            );
            // Lays out the min and max inputs as one aligned pair.
            AddAlignmentGroup(_minQualityFilter, _maxQualityFilter);

            // Replaces the constant bounds set above with the slider range stored in the settings.
            UpdateMaxMinSliderValues();

            if (!_minMaxMetricInitialized)
            {
                ModuleValueChangedHandlers.AddUnique(new KeyValuePair<object, ModuleValueChangedHandler>(
                    _minQualityFilter, HandleMinQualityFilterChanged));
                ModuleValueChangedHandlers.AddUnique(new KeyValuePair<object, ModuleValueChangedHandler>(
                    _maxQualityFilter, HandleMaxQualityFilterChanged));
            }

            _minMaxMetricInitialized = true;
        }

        /// <summary>
        /// Writes only MinQuality; the slider range and the defaults stay as they were.
        /// </summary>
        private void HandleMinQualityFilterChanged()
        {
            var callbackWindow = InteractionWindow.ActiveWindow;
            if (callbackWindow == null) return;
            // Set before the settings write, so later syncs stop overwriting this filter's
            // default.
            _userModifiedMinValue = true;

            BlockingMeshSettings.MinQuality = (float)_minQualityFilter.Value;

            Session.Current.ExecuteCommand(new BlockingMeshQualityCommand(callbackWindow));

            callbackWindow.UpdateScenes();
        }
        
        /// <summary>
        /// Mirrors the min handler for the upper bound, writing only MaxQuality.
        /// </summary>
        private void HandleMaxQualityFilterChanged()
        {
            var callbackWindow = InteractionWindow.ActiveWindow;
            if (callbackWindow == null) return;
            _userModifiedMaxValue = true;

            BlockingMeshSettings.MaxQuality = (float)_maxQualityFilter.Value;

            Session.Current.ExecuteCommand(new BlockingMeshQualityCommand(callbackWindow));
            callbackWindow.UpdateScenes();
        }

        /// <summary>
        /// Shows or hides all three controls from ShowQuality. When quality is hidden, it clears
        /// both edit flags and puts each filter back to its default. When quality is shown, it
        /// updates the range and copies the settings' min and max into the defaults of any filter
        /// the user has not edited.
        /// </summary>
        public void UpdateBlockingMetricsModules()
        {
            MeshMetricOptionsCombo.Visible = BlockingMeshSettings.ShowQuality;
            _minQualityFilter.Visible = BlockingMeshSettings.ShowQuality;
            _maxQualityFilter.Visible = BlockingMeshSettings.ShowQuality;

            if (!BlockingMeshSettings.ShowQuality)
            {
                _userModifiedMaxValue = false;
                _userModifiedMinValue = false;
                // DefaultValue can be null, so a filter without a default keeps its current value.
                if (_minQualityFilter.DefaultValue != null)
                    _minQualityFilter.Value = (double)_minQualityFilter.DefaultValue;
                if (_maxQualityFilter.DefaultValue != null)
                    _maxQualityFilter.Value = (double)_maxQualityFilter.DefaultValue;

                return;
            }
            UpdateMaxMinSliderValues();
            // Example: after the user types 0.3 into the min filter, a later MinQuality change in
            // the settings does not move that filter's default.
            if (!_userModifiedMinValue)
            {
                _minQualityFilter.DefaultValue = (double)BlockingMeshSettings.MinQuality;

            }
            if (!_userModifiedMaxValue)
            {
                _maxQualityFilter.DefaultValue = (double)BlockingMeshSettings.MaxQuality;
            }
           
        }

        /// <summary>
        /// Both filters share one range taken from the settings' slider bounds, so neither can be
        /// set outside what the slider allows.
        /// </summary>
        public void UpdateMaxMinSliderValues()
        {
            _minQualityFilter.MinimumValue = BlockingMeshSettings.SliderMinQuality;
            _minQualityFilter.MaximumValue = BlockingMeshSettings.SliderMaxQuality;

            _maxQualityFilter.MinimumValue = BlockingMeshSettings.SliderMinQuality;
            _maxQualityFilter.MaximumValue = BlockingMeshSettings.SliderMaxQuality;
        }

        public void UpdateVisibility()
        {
            // The group is shown only when both the integration option and the advanced-tools
            // setting are on.
            Visible = IncubatorOptions.MelmedexMeshingIntegration && UserSettings.Default.BlockingSettings.EnableAdvancedTools;
            if (Visible == true)
            {
                BlockingVisibility.ShowVertices = true;
                BlockingVisibility.ShowWire = true;
            }
            else
            {
                // A hidden group also turns off the vertex, wire, block-volume and projected-shape
                // display it would otherwise control.
                BlockingVisibility.ShowVertices = false;
                BlockingVisibility.ShowWire = false;
                BlockingVisibility.SetShowBlockVolumes(false, false);
                BlockingVisibility.UseProjectedShape = false;
            }
        }
        
        protected override string HeaderText
        {
            get { return Properties.Resources.BlockMeshOptionsPanelGroupHeaderText; }
        }

        protected override System.Drawing.Image HeaderImage
        {
            get { return ImageResources.AmiBlock16; }
        }
    }
}
