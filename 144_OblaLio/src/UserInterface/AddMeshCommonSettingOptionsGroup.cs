/*
 * Builds and drives the tool-options panel group for mesh settings: element shape and order,
 * sizing, tolerances, and curvature and proximity size functions. Each option's edits go through a
 * handler looked up by source option in ModuleValueChangedHandlers. A panel refresh runs every
 * entry of ModuleUpdateHandlers in order while _disableCheckedChangedHandlers is raised.
 * SetupCommandHandlers attaches or detaches the UI command handlers. Their Execute methods change
 * Handler state or apply settings to the resolved selection, then refresh the panel. When the
 * group works for enhanced properties, changes are also written to the selected bodies, faces and
 * beams. Dispose restores the numbered ids, calls each Initialize...Module with false and then
 * empties both handler tables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using BriveVik.MeshModeler;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal partial class AddMeshCommonSettingOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// Adapter that supplies the current and modified mesh settings, the meshing types and the
        /// IsActive check that almost every handler below tests before doing anything.
        /// </summary>
        private readonly ISettingsOptionsGroupAdapter _handler;
        private readonly IInteractionWindow _window;
        protected ISettingsOptionsGroupAdapter Handler => _handler;
        protected IInteractionWindow Window => _window;

        /// <summary>
        /// The group of the handler's mesh settings in the window; each settings module builds its
        /// options when its Initialize...Module is first called with add set.
        /// </summary>
        protected AddMeshCommonSettingOptionsGroup(IDynamicToolOptionsPanel panel, ISettingsOptionsGroupAdapter handler, IInteractionWindow window)
            : base(panel)
        {
            _handler = handler;
            _window = window;
        }
        /// <summary>
        /// Null means no value is chosen; SwitchMeshingType sets ActiveSizeFunction to null when
        /// the default for SizeFunction is not an int.
        /// </summary>
        protected SizeFunctionType? ActiveSizeFunction;
        protected BlockingDecompositionType? ActiveBlockingDecomposition;
        protected BlockMaterialOptionType? ActiveBlockMaterialOption;
        protected MidsideNodesType? ActiveElementOrderOption;
        public ExplodeType CurrentExplodeMode { get; set; }

        public OptionsGroupMode OptionsMode { get; set; }
        public bool SettingsChanged { get; set; }
        /// <summary>
        /// ApplySettingChangesForEnhancedProperties sets this to true each time it writes settings
        /// to the selection; nothing in this class sets it back to false.
        /// </summary>
        public bool EnhancedPropertiesNeedsUpdate { get; set; }

        /// <summary>
        /// Keyed by the option object that raised the change; HandValueChangedModule looks the
        /// source up here, and an unknown source is reported as a status message instead of being
        /// applied.
        /// </summary>
        protected readonly Dictionary<object, ModuleValueChangedHandler> ModuleValueChangedHandlers = new Dictionary<object, ModuleValueChangedHandler>();
        /// <summary>
        /// UpdateValues invokes these in list order, so a handler that depends on another module's
        /// refreshed state must be added after it.
        /// </summary>
        protected readonly List<ModuleUpdateHandler> ModuleUpdateHandlers = new List<ModuleUpdateHandler>();
        private Journal.JournalExecutableAction loadBlockingAction = null;
        /// <summary>
        /// Raised for the whole of UpdateValues, which lets code that reads it tell a programmatic
        /// refresh from a user edit.
        /// </summary>
        protected readonly Flag _disableCheckedChangedHandlers = new Flag();
        /// <summary>
        /// Feeds the Enabled state of the 3D shape commands (hex and tet);
        /// SurfaceElementShapeEnabled does the same for the three 2D shape commands.
        /// </summary>
        public bool SolidElementShapeEnabled { get; set; }
        public bool SurfaceElementShapeEnabled { get; set; }
        #region submenu for 2D Element Shape

        private ILabelOption _elementShapeLabel;
        private IButtonOption _shapeQuadDominant;
        private IButtonOption _shapeAllQuad;
        private IButtonOption _shapeTriangle;
        private IButtonOption _shapeHexahedral;
        private IButtonOption _shapeTetrahedral;
        private IButtonOption _shapeBeam;
        private IOptionGroup _shapeContainer;
        #endregion

        #region submenu for 2D Element Order

        private ILabelOption _elementOrderLabel;
        private IButtonOption _elementOrderLinear;
        private IButtonOption _elementOrderQuadratic;
        private IOptionGroup _elementOrderContainer;
        #endregion

        #region submenu for SizingBehavior

        private ILabelOption _sizingBehaviorLabel;
        private IDropdownButtonOption _sizingBehaviorButtonMenu;
        private IButtonOption _sizingBehaviorUniform;
        private IButtonOption _sizingBehaviorSizeFunction;
        private IOptionGroup _sizingBehaviorContainer;
        #endregion

        #region submenu for element size

        private INumericInputOptionWithDefault _elementSize;

        /// <summary>
        /// Dispose restores this and the other preset ids (CurvatureMinimumSizeId through
        /// NumCellsAcrossGapId) to these same starting values, so a change here must be repeated
        /// there.
        /// </summary>
        protected int MaximumSizeId = 4;

        private IOptionGroup _elementSizeContainer;
        #endregion

        #region submenu for Beam numbers

        private IOptionGroup _BeamNumbersContainer;
        protected int currentBeamDivision;

        #endregion

        #region submenu for Defeature Size

        public INumericInputOptionWithDefault DefeatureSize;
        protected int DefeatureSizeId = 0;
        protected IOptionGroup DefeatureSizeContainer;

        #endregion

        #region submenu for Thickness

        public INumericInputOptionWithDefault Thickness;
        protected int ThicknessId = 0;
        protected IOptionGroup ThicknessContainer;

        public ISpinInputOptionWithDefault SweepNumDivisions;
        protected int SweepNumDivisionsId = 0;
        protected IOptionGroup SweepNumDivisionsContainer;

        #endregion
        #region submenu for Cartesian Size

        public INumericInputOptionWithDefault CartesianSize;
        protected int CartesianSizeId = 0;
        protected IOptionGroup CartesianSizeContainer;

        #endregion

        #region submenu for Connect Tolerance

        public INumericInputOptionWithDefault ConnectTolerance;
        public ISliderOption<int> ConnectToleranceSliderDropDown;
        protected int ConnectToleranceId = 0;
        protected IOptionGroup ConnectToleranceContainer;

        private double? initialConnectToleranceValue;
        #endregion

        #region submenu for KeyPoint Tolerance

        public INumericInputOptionWithDefault KeyPointTolerance;
        public ISliderOption<int> KeyPointToleranceSliderDropDown;
        protected int KeyPointToleranceId = 0;
        protected IOptionGroup KeyPointToleranceContainer;

        private double? initialKeyPointToleranceValue;
        #endregion

        #region subenu for GrowthRate

        private INumericInputOptionWithDefault _growthRate;

        protected int GrowthRateId = 6;
        private IOptionGroup _growthRateContainer;
        #endregion

        #region subenu for CurvatureSizing

        private ICheckBoxOption _curvatureSfCheckBox;
        private INumericInputOptionWithDefault _curvatureMinimumSize;
        private INumericInputOptionWithDefault _curvatureNormalAngle;

        protected int CurvatureMinimumSizeId = 5;
        protected int CurvatureNormalAngleId = 7;

        private IOptionGroup _curvatureSizingContainer;
        private IOptionGroup _curvMinimumSizeContainer;
        private IOptionGroup _curvNormAngleContainer;

        #endregion

        #region subenu for ProximitySizing

        private ICheckBoxOption _proximitySfCheckBox;
        private ICheckBoxOption _proximityDirectionInwards;
        private ICheckBoxOption _proximityDirectionOutwards;
        private INumericInputOptionWithDefault _proximityMinimumSize;
        private ISpinInputOptionWithDefault _numCellsAcrossGap;
        private ICheckBoxOption _proximitySourcesFaces;
        private ICheckBoxOption _proximitySourcesEdges;

        private ProximityDirectionType _proximityDirection;
        private ProximitySizeFunctionSourcesType _proximitySources;

        private IOptionGroup _proximitySizingContainer;
        private IOptionGroup _proximityDirectionContainer;
        private IOptionGroup _numCellsAcrossGapContainer;
        private IOptionGroup _proximityOptionsContainer;
        private IOptionGroup _proximitySourcesContainer;

        protected int ProximityMinimumSizeId = 8;
        protected int NumCellsAcrossGapId = 9;
        #endregion

        #region submenu for New Decomposition

        public IComboOption<string> DecompositionCombo;
        protected int DecompositionSizeId = 0;

        #endregion

        #region submenu for Cartesian Grid Spacing

        public IComboOption<string> GridSpacingCombo;
        protected int CartesianGridSpacingId = 0;
        /// <summary>
        /// Enum.GetNames returns one name per BlockingGridSpacingType member, ordered by underlying
        /// value, so an index into this array follows that order.
        /// </summary>
        protected string[] CartesiaonGridSpacingValues = Enum.GetNames(typeof(BlockingGridSpacingType));

        #endregion


        #region submenu for Blocking Block Material

        public IComboOption<string> BlockMaterialOptionCombo;
        protected int BlockMaterialOptionId = 0;

        #endregion

        #region surface improve assocition

        protected ICheckBoxOption ImproveAssociationCheckBox;

        #endregion

        /// <summary>
        /// When the change comes from enhanced properties, the base handling is skipped: the module
        /// handler stores the value, then the modified settings are written to the selection. In
        /// every other case only the base class handles the change.
        /// </summary>
        public override void OnValueChanged(IOption source)
        {
            if( IsFromEnhancedProperties() )
            {
                HandValueChangedModule( source );
                ApplySettingChangesForEnhancedProperties();
            }
            else
            {
                base.OnValueChanged( source );
            }
        }

        /// <summary>
        /// Resets the group so a later build starts from the initial ids and Shell mode. Each
        /// module is called with add set to false, and the tables are emptied afterwards, so any
        /// entries still left after those calls are dropped before the base class disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                MaximumSizeId = 4;
                CurvatureMinimumSizeId = 5;
                GrowthRateId = 6;
                CurvatureNormalAngleId = 7;
                ProximityMinimumSizeId = 8;
                NumCellsAcrossGapId = 9;
                OptionsMode = OptionsGroupMode.Shell;
                InitializeElementShapeModule(false);
                InitializeNewDecompositionModule(false);
                InitializeSizingBehaviorModule(false, true);
                InitializeElementSizeModule(false);
                InitializeCartesianSizeModule(false);
                InitializeConnectToleranceModule(false);
                InitializeKeyPointToleranceModule(false);
                InitializeCartesianGridSpacingModule(false);
                InitializeGrowthRateModule(false);
                InitializeCurvatureSizeFunctionModule(false);
                InitializeProximitySizeFunctionModule(false);
                InitializeElementOrderModule(false);
                InitializeBlockMaterialOptionModule(false);
                InitializeImproveAssociationModule(false);
                InitializeThicknessModule(false);
                InitializeSweepNumDivisionsModule(false);
                
                ModuleValueChangedHandlers.Clear();
                ModuleUpdateHandlers.Clear();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The add flag is passed unchanged to every UICommandHelper.SetCommandHandlers call, so
        /// the same method both attaches (true) and detaches (false) the whole set of handlers.
        /// </summary>
        public virtual void SetupCommandHandlers(bool add)
        {  
            // The two meshing-type commands are wired only when UICommandManager has them
            // registered; every other command below is wired without such a check.
            if (UICommandManager.Instance.GetUICommand("Ami.SettingOptionsDirectMeshingtype") != null)
            {
                UICommandHelper.SetCommandHandlers("Ami.SettingOptionsDirectMeshingtype",
                    AmiDirectMeshing_Execute,
                    AmiDirectMeshing_Update,
                    add);
            }
            if (UICommandManager.Instance.GetUICommand("Ami.SettingOptionsBlockingMeshingtype") != null)
            {
                UICommandHelper.SetCommandHandlers("Ami.SettingOptionsBlockingMeshingtype",
                            AmiBlockingMeshing_Execute,
                            AmiBlockingMeshing_Update,
                             add);
            }

            // The command.Execute is triggered by control Click event which is after the
            // command.Update event. So we cannot check the command.Checked in command.Execute.
            // We should check the command.Checked and update the servie function with new value in command.update.
            UICommandHelper.SetCommandHandlers("Ami.SettingOptionsBeam",
                AmiSettingOptionsBeam_Execute,
                AmiSettingOptionsBeam_Update,
                add);
            
            UICommandHelper.SetCommandHandlers("Ami.SettingOptions2DShapeAllQuad",
                Ami2DShapeAllQuad_Execute,
                Ami2DShapeAllQuad_Update,
                add);

            UICommandHelper.SetCommandHandlers("Ami.SettingOptions2DShapeQuad",
                Ami2DShapeQuadDominant_Execute,
                Ami2DShapeQuadDominant_Update,
                add);

            UICommandHelper.SetCommandHandlers("Ami.SettingOptions2DShapeTri",
                Ami2DShapeTriangle_Execute,
                Ami2DShapeTriangle_Update,
                add);

            UICommandHelper.SetCommandHandlers("Ami.SettingOptions3DShapeHex",
                Ami3DShapeHex_Execute,
                Ami3DShapeHex_Update,
                add);

            UICommandHelper.SetCommandHandlers("Ami.SettingOptions3DShapeTet",
                Ami3DShapeTet_Execute,
                Ami3DShapeTet_Update,
                add);

            UICommandHelper.SetCommandHandlers("Ami.SettingOptionsSFCurvature",
                AmiSettingOptionsSFCurvature_Execute,
                AmiSettingOptionsSFCurvature_Update,
                add);

            UICommandHelper.SetCommandHandlers("Ami.SettingOptionsSFProximity",
                AmiSettingOptionsSFProximity_Execute,
                AmiSettingOptionsSFProximity_Update,
                add);

            UICommandHelper.SetCommandHandlers("Ami.SettingOptionsProxDirectionInwards",
                AmiSettingOptionsProxDirectionInwards_Execute,
                AmiSettingOptionsProxDirectionInwards_Update,
                add);

            UICommandHelper.SetCommandHandlers("Ami.SettingOptionsProxDirectionOutwards",
                AmiSettingOptionsProxDirectionOutwards_Execute,
                AmiSettingOptionsProxDirectionOutwards_Update,
                add);

            UICommandHelper.SetCommandHandlers("Ami.SettingOptionsProxSourcesEdges",
                AmiSettingOptionsProxSourcesEdges_Execute,
                AmiSettingOptionsProxSourcesEdges_Update,
                add);

            UICommandHelper.SetCommandHandlers("Ami.SettingOptionsProxSourcesFaces",
                AmiSettingOptionsProxSourcesFaces_Execute,
                AmiSettingOptionsProxSourcesFaces_Update,
                add);

            UICommandHelper.SetCommandHandlers("Ami.SettingOptionsOrderLinear",
                AmiElementOrderLinear_Execute,
                AmiElementOrderLinear_Update,
                add);

            UICommandHelper.SetCommandHandlers("Ami.SettingOptionsOrderQuadratic",
                AmiElementOrderQuadratic_Execute,
                AmiElementOrderQuadratic_Update,
                add);
            
            UICommandHelper.SetCommandHandlers("Ami.SettingOptionsImproveAssociation",
                AmiImproveAssociation_Execute,
                AmiImproveAssociation_Update,
                add);
        }

        /// <summary>
        /// The first matching type check wins. Changes from the expanded HUD group only run the
        /// module handler. Changes from a group of this type also run it inside a SetFlag scope on
        /// AmiMeshHelper.DisableCommandCompleted, which is conditioned on no journal running and
        /// the change not coming from enhanced properties. They then push to enhanced properties,
        /// which does nothing outside that mode. Changes from any other sender type are ignored.
        /// </summary>
        public void HandleValueChanged(object sender, InputValueChangedEventArgs e)
        {
            if( sender is HudAmiAddMeshToolExpandedOptionsGroup )
            {
                HandValueChangedModule( e.Source );
            }
            else if( sender is AddMeshCommonSettingOptionsGroup )
            {
                using( new SetFlag( AmiMeshHelper.DisableCommandCompleted,  !ApplicationHelper.IsJournalRunning && !IsFromEnhancedProperties() , true))
                {
                    HandValueChangedModule( e.Source );
                }
                ApplySettingChangesForEnhancedProperties();
            }
        }

        /// <summary>
        /// A missing handler and a handler that throws InvalidDataException to reject a value end
        /// the same way. The message goes to the status queue as information, and
        /// UpdateOptionsPanel redraws the options from the stored settings, which replaces the
        /// rejected entry. Other exception types are not caught here.
        /// </summary>
        public void HandValueChangedModule(object source)
        {
            try
            {
                if (!ModuleValueChangedHandlers.TryGetValue(source, out var handler))
                {
                    throw new InvalidDataException("An error occurred when saving the modified input value.");
                }
                handler();
            }
            catch (InvalidDataException ex)
            {
                Session.Current.StatusQueue.ReportStatus(ex.Message, StatusMessageType.Information);
                UpdateOptionsPanel();
            }
        }
        /// <summary>
        /// Does nothing outside enhanced properties. Otherwise the resolved selection is split by
        /// type, and each non-empty group gets one create-or-update call with
        /// Handler.ModifiedCurrentSettings. For example, two bodies and one face lead to a body
        /// call and a face call and no beam call. An item that implements more than one of these
        /// interfaces lands in more than one group.
        /// </summary>
        public void ApplySettingChangesForEnhancedProperties()
        {
            if( !IsFromEnhancedProperties() )
                return;
            EnhancedPropertiesNeedsUpdate = true;
            ICollection<IEvaluation> selected = ResolveSelectionForSettingsChange();
            var bodySelection = selected.OfType<INominalBody>().ToList();
            var faceSelection = selected.OfType<INominalFace>().ToList();
            var beamSelection = selected.OfType<IBeam>().ToList(); 
            if (bodySelection.Any())
            {
                CreateOrUpdateBodySettings(bodySelection, Handler.ModifiedCurrentSettings, false);
            }
            if (faceSelection.Any())
            {
                CreateOrUpdateFaceSettings(faceSelection, Handler.ModifiedCurrentSettings, false);
            }
            if (beamSelection.Any())
            {
                CreateOrUpdateBeamSettings(beamSelection, Handler.ModifiedCurrentSettings, false);
            }
        }
        /// <summary>
        /// Skipped while the handler is inactive or another window is active. It is also skipped
        /// during mesh generation, unless the group works for enhanced properties.
        /// </summary>
        public virtual void UpdateOptionsPanel()
        {
            if (!Handler.IsActive || Window != InteractionWindow.ActiveWindow)
                return;

            // Do not update if a mesh generation is in progress
            if (AmiMeshHelper.IsMeshingInProgress() && !IsFromEnhancedProperties())
            {
                return;
            }

            UpdateValues();
        }
        /// <summary>
        /// The SetFlag scope is disposed even if an update handler throws; the handlers after the
        /// one that throws are not run.
        /// </summary>
        public void UpdateValues()
        {
            using (new SetFlag(_disableCheckedChangedHandlers, true, true))
            {
                foreach (ModuleUpdateHandler updateHandler in ModuleUpdateHandlers)
                    updateHandler();
            }
         }
        /// <summary>
        /// Always stores the new type on an active handler. The follow-up runs only when the type
        /// actually changes, the group is not working for enhanced properties, and the selection is
        /// null or empty. It then resets the size function to its default and refreshes the
        /// curvature, proximity and shape values. For example, switching from Direct to Blocking
        /// with nothing selected reloads the default size function, while switching to the current
        /// type changes nothing else.
        /// </summary>
        private void SwitchMeshingType(MeshingType newMeshingType)
        {
            if (!Handler.IsActive)
                return;

            MeshingType oldMeshingType = Handler.MeshingType;
            Handler.MeshingType = newMeshingType;

            // When enhanced properties is opened, we don't need to update related options.
            if (!IsFromEnhancedProperties() && oldMeshingType != Handler.MeshingType)
            {
                ICollection<IEvaluation> selected = ResolveSelectionForSettingsChange();
                if (selected == null || !selected.Any())
                {
                    // The default is used only when it is boxed as an int; any other value,
                    // including null, leaves no active size function.
                    ActiveSizeFunction
                            = GetDefaultValueForSetting(AnalysisMeshSettingsParameterType.SizeFunction) is int size
                                ? (SizeFunctionType)size
                                : (SizeFunctionType?)null;

                    if (Handler.CurrentMeshSettings != null)
                    {
                        Handler.CurrentMeshSettings.SizeFunction = ActiveSizeFunction;
                    }

                    UpdateCurvatureSizeFunctionValues();
                    UpdateProximitySizeFunctionValues();
                    UpdateElementShapeValues();
                }
            }
        }

        /// <summary>
        /// Stores the new type first and then refreshes, so the panel shows the options for the new
        /// type.
        /// </summary>
        private void AmiDirectMeshing_Execute(object sender, UICommandEventArgs e)
        {
            if (!Handler.IsActive)
                return;

            SwitchMeshingType(MeshingType.Direct);
            UpdateOptionsPanel();
        }

        /// <summary>
        /// Visible and Enabled both follow the MelmedexMeshingIntegration incubator option. Checked
        /// mirrors the handler's current type, so this command and the blocking command show as a
        /// mutually exclusive pair.
        /// </summary>
        private void AmiDirectMeshing_Update(object sender, EventArgs e)
        {
            if (!Handler.IsActive)
                return;
            var command = (UICommand)sender;
            command.Visible = IncubatorOptions.MelmedexMeshingIntegration;
            command.Enabled = IncubatorOptions.MelmedexMeshingIntegration;
            command.Checked = Handler.MeshingType == MeshingType.Direct;
        }

        /// <summary>
        /// Same sequence as the Direct command, with Blocking as the target type.
        /// </summary>
        private void AmiBlockingMeshing_Execute(object sender, UICommandEventArgs e)
        {
            if (!Handler.IsActive)
                return;

            SwitchMeshingType(MeshingType.Blocking);
            UpdateOptionsPanel();
        }
        private void AmiBlockingMeshing_Update(object sender, EventArgs e)
        {
            if (!Handler.IsActive)
                return;
            var command = (UICommand)sender;
            command.Visible = IncubatorOptions.MelmedexMeshingIntegration;
            command.Enabled = IncubatorOptions.MelmedexMeshingIntegration;
            command.Checked = Handler.MeshingType == MeshingType.Blocking;
        }

        private void AmiSettingOptionsBeam_Execute(object sender, UICommandEventArgs e)
        {
            if (!Handler.IsActive)
                return;

            // The command.Execute is triggered by control Click event which is after the
            // command.Update event. So we cannot check the command.Checked in command.Execute.
            // We should check the command.Checked and update the servie function with new value in command.update.
            UICommand command = (UICommand)sender;
            if (!command.Checked)
            {
                return;
            }

        }
        /// <summary>
        /// Enabled comes from CheckBeamButtonEnabled; the command is visible only when the model
        /// has beam bodies and checked when the selection contains a beam. Window must implement
        /// IHasRootContext, or the cast throws.
        /// </summary>
        private void AmiSettingOptionsBeam_Update(object sender, EventArgs e)
        {
            if (!Handler.IsActive)
                return;
            IHasSelection selected = ((IHasRootContext)Window).RootContext;
            var command = (UICommand)sender;

            command.Enabled = CheckBeamButtonEnabled();
            command.Visible = AmiMeshSettingsHelper.CheckModelHasBeamBodies(Window);
            command.Checked = AmiMeshSettingsHelper.isBeamSelected(selected);
        }
        /// <summary>
        /// Checked still holds the state from before the click, as the note in SetupCommandHandlers
        /// explains. A click on the shape already in use therefore clears it, and a click on any
        /// other shape switches to it.
        /// </summary>
        private void Ami2DShapeAllQuad_Execute(object sender, UICommandEventArgs e)
        {
            if (!Handler.IsActive)
                return;
            var command = (UICommand)sender;
            if (command.Checked)
            {
                Clear2DElementShapeOption(command);
            }
            else
            {
                SwitchElementShapeOption(ElementShapeType.AllQuadMeshing);
            }
        }
        /// <summary>
        /// Only Enabled is set here; the checked state is not set in this method.
        /// </summary>
        private void Ami2DShapeAllQuad_Update(object sender, EventArgs e)
        {
            if (!Handler.IsActive)
                return;
            var command = (UICommand)sender;
            command.Enabled = SurfaceElementShapeEnabled;
        }
        /// <summary>
        /// Same toggle as the all-quad command: clear when already checked, otherwise switch to
        /// quad-dominant.
        /// </summary>
        private void Ami2DShapeQuadDominant_Execute(object sender, UICommandEventArgs e)
        {
            if (!Handler.IsActive)
                return;

            var command = (UICommand)sender;
            if (command.Checked)
            {
                Clear2DElementShapeOption(command);
            }
            else
            {
                SwitchElementShapeOption(ElementShapeType.QuadDominant);
            }
        }

        private void Ami2DShapeQuadDominant_Update(object sender, EventArgs e)
        {
            if (!Handler.IsActive)
                return;
            var command = (UICommand)sender;
            command.Enabled = SurfaceElementShapeEnabled;
        }

        /// <summary>
        /// Same toggle as the other 2D shapes, for triangles.
        /// </summary>
        private void Ami2DShapeTriangle_Execute(object sender, UICommandEventArgs e)
        {
            if (!Handler.IsActive)
                return;
            var command = (UICommand)sender;
            if (command.Checked)
            {
                Clear2DElementShapeOption(command);
            }
            else
            {
                SwitchElementShapeOption(ElementShapeType.Triangle);
            }
        }
        private void Ami2DShapeTriangle_Update(object sender, EventArgs e)
        {
            if (!Handler.IsActive)
                return;
            var command = (UICommand)sender;
            command.Enabled = SurfaceElementShapeEnabled;
        }
        /// <summary>
        /// Unlike the 2D shapes, a click on the already checked tet command does nothing instead of
        /// clearing. The blocking meshing type is set to PentraHex before the shape is applied, and
        /// the meshing type itself is left unchanged.
        /// </summary>
        private void Ami3DShapeTet_Execute(object sender, UICommandEventArgs e)
        {
            if (!Handler.IsActive)
                return;

            var command = (UICommand)sender;
            if (command.Checked)
            {
                return;
            }

            Handler.BlockingMeshingType = BlockingMeshingType.PentraHex;

            SwitchElementShapeOption(ElementShapeType.Tetrahedral);

            UpdateOptionsPanel();
        }

        private void Ami3DShapeTet_Update(object sender, EventArgs e)
        {
            if (!Handler.IsActive)
                return;
            var command = (UICommand)sender;
            command.Enabled = SolidElementShapeEnabled;
        }

        /// <summary>
        /// The early return for an already checked command applies only under
        /// LegacyBehavior.IsCurrent(1.319); otherwise the hex settings are applied again even when
        /// hex is already checked. The order matters. SwitchMeshingType runs before the
        /// decomposition is adjusted, so Handler.MeshingType is already Blocking when that
        /// adjustment runs, and the panel refresh comes last.
        /// </summary>
        private void Ami3DShapeHex_Execute(object sender, UICommandEventArgs e)
        {
            if (!Handler.IsActive)
                return;
          
            var command = (UICommand)sender;
            if (LegacyBehavior.IsCurrent(1.319) && command.Checked)
            {
                return;
            }

            Handler.BlockingMeshingType = BlockingMeshingType.HexDominant;

            // forcing back to blocking if necessary since only BlockingHex3d is available for now
            SwitchMeshingType(MeshingType.Blocking);            

            SwitchElementShapeOption(ElementShapeType.Hexahedral);

            AdjustDecompositonBasedOnSolidElementShapeAndMeshingType(ElementShapeType.Hexahedral);

            UpdateOptionsPanel();
        }
        private void Ami3DShapeHex_Update(object sender, EventArgs e)
        {
            if (!Handler.IsActive)
                return;
            var command = (UICommand)sender;
            command.Enabled = SolidElementShapeEnabled;
        }

        /// <summary>
        /// Does nothing when no surface element shape is stored. Otherwise it unchecks the command
        /// and applies SurfaceElementShape with an empty value string to the resolved selection.
        /// </summary>
        private void Clear2DElementShapeOption(UICommand command)
        {
            var originalShape = Handler.CurrentMeshSettings.ElementShape == null
                ? null : (int?)Handler.CurrentMeshSettings.ElementShape;

            if( originalShape == null )
                return;

            command.Checked = false;

            ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType.SurfaceElementShape
                , string.Empty
                , ResolveSelectionForSettingsChange());
        }

        /// <summary>
        /// Prism, tetrahedral and hexahedral count as 3D changes and go to SolidElementShape; every
        /// other shape goes to SurfaceElementShape. The body and face steps compare the new shape
        /// with the shape currently stored and apply it only when it differs or none is stored. The
        /// method then pushes to enhanced properties and refreshes the shape options. For example,
        /// picking Triangle with one solid body selected while ElementShape is already Triangle
        /// skips the body step, and with no faces selected only the refresh remains.
        /// </summary>
        private void SwitchElementShapeOption(ElementShapeType shapeType)
        {
            bool is3DElementShapeChange = shapeType == ElementShapeType.Prism
                                          || shapeType == ElementShapeType.Tetrahedral
                                          || shapeType == ElementShapeType.Hexahedral;

            int? originalBodyShape = null;
            int? originalFaceShape = null;
            bool hasFaceSelection = false;
            // The body's current shape is read only when bodies are selected; with no bodies it
            // stays null, so the body step below always runs.
            if (GetAllSelectedBodies().Any())
            {
                originalBodyShape = is3DElementShapeChange
                    ? Handler.CurrentMeshSettings.SolidElementShape == null
                        ? null
                        : (int?)Handler.CurrentMeshSettings.SolidElementShape
                    : Handler.CurrentMeshSettings.ElementShape == null
                        ? null
                        : (int?)Handler.CurrentMeshSettings.ElementShape;
            }
            if (GetAllSelectedFaces().Any())
            {
                hasFaceSelection = true;
                originalFaceShape = Handler.CurrentMeshSettings.ElementShape == null
                    ? null
                    : (int?)Handler.CurrentMeshSettings.ElementShape;
            }

            if (originalBodyShape == null || originalBodyShape.Value != (int)shapeType)
            {
                AnalysisMeshSettingsParameterType type3d = is3DElementShapeChange ? AnalysisMeshSettingsParameterType.SolidElementShape : AnalysisMeshSettingsParameterType.SurfaceElementShape;
                string valueStr3d = Convert.ToString((int)shapeType);
                // For a 2D change, selected sheet bodies and selected faces are merged, and Union
                // drops duplicates. For a 3D change, only the selected solid bodies are targeted.
                ICollection<IEvaluation> bodySelection = !is3DElementShapeChange ? GetSelectedSheetBodies().Union(GetAllSelectedFaces()).ToList() : GetSelectedSolidBodies();
                ApplyMeshSettingsChange(
                    type3d,
                    valueStr3d, bodySelection);

                // A 2D change is also applied to the whole resolved selection. A tetrahedral
                // change under fluid physics also sets triangles as the surface shape.
                if( !is3DElementShapeChange )
                {
                    ApplyMeshSettingsChange(
                        AnalysisMeshSettingsParameterType.SurfaceElementShape,
                        Convert.ToString((int)shapeType), ResolveSelectionForSettingsChange());
                }
                else if (AmiMeshHelper.GetPhysicsType() == PhysicsType.Fluid && shapeType == ElementShapeType.Tetrahedral)
                {
                    ApplyMeshSettingsChange(
                        AnalysisMeshSettingsParameterType.SurfaceElementShape,
                        Convert.ToString((int)ElementShapeType.Triangle), ResolveSelectionForSettingsChange());
                }
            }

            // Selected faces get a separate apply call when their stored ElementShape differs from
            // the new shape. The parameter type follows the same 2D and 3D split as above.
            if (hasFaceSelection)
            {
                if (originalFaceShape == null || originalFaceShape.Value != (int)shapeType)
                {
                    ApplyMeshSettingsChange(
                        is3DElementShapeChange ? AnalysisMeshSettingsParameterType.SolidElementShape : AnalysisMeshSettingsParameterType.SurfaceElementShape,
                        Convert.ToString((int)shapeType),
                        GetAllSelectedFaces().ToList());
                }
            }

            ApplySettingChangesForEnhancedProperties();

            UpdateElementShapeValues();
        }
    }
}
