/*
 * Defines a mesh tool whose standard pickbox accepts meshes, bodies and faces. Its
 * selection-bucket rules and tree clicks are delegated to a MeshShrinkwrapHandler. All three HUD
 * groups are built on enable and disposed on disable, each with its input handlers hooked to that
 * group's ValueChanged event. Flags track only the extended and expanded groups, and
 * PanelSetValues checks both before pushing values into all three groups. The next selection
 * bucket and the control-selection setting are read from the handler on every query.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class MeshShrinkwrapTool : BaseMeshTool, IHasExpandedHudViewModelInfo, ICustomSelectionBucket, ITreeHandler
    {
        public HudMeshShrinkWrapToolPrimaryOptionsGroup shrinkWrapToolPrimaryOptionsGroup;

        public HudMeshShrinkWrapToolExtendedOptionsGroup shrinkWrapToolExtendedOptionsGroup;

        public HudMeshShrinkWrapToolExpandedOptionsGroup shrinkWrapToolExpandedOptionsGroup;

        private readonly PickboxPlugin pickboxPlugin;

        /// <summary>
        /// The handler gets this tool, so it can push its values into the HUD groups.
        /// </summary>
        public MeshShrinkwrapTool(IInteractionWindow window)
            : base(window)
        {
            Handler = new MeshShrinkwrapHandler(window, this);
            // The plugin comes from PickboxPlugin's standard helper. Its filter combines meshes,
            // bodies and faces.
            pickboxPlugin = PickboxPlugin.RegisterStandardPickboxPlugin(this, PickBoxFilter.Mesh | PickBoxFilter.Bodies | PickBoxFilter.Faces);
        }

        protected bool IsExtendedInitialized { get; set; }

        protected bool IsExpandedInitialized { get; set; }

        public override string CommandName
        {
            get
            {
                return "AdditiveMfgShrinkwrapTool";
            }
        }

        public override string ToolState
        {
            get
            {
                return "";
            }
        }

        public override IList<UICommand> GestureHints
        {
            get
            {
                return OblaLio.Collections.EmptyCollection<UICommand>.Default.ToList<UICommand>();
            }
        }

        public override void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                MeshShrinkwrapHandler handler = Handler as MeshShrinkwrapHandler;
                shrinkWrapToolExtendedOptionsGroup = new HudMeshShrinkWrapToolExtendedOptionsGroup(extended, handler);
                // The flag is set before AddInputControls, so it is already true while the
                // controls are being added.
                IsExtendedInitialized = true;
                shrinkWrapToolExtendedOptionsGroup.AddInputControls(extended);
                shrinkWrapToolExtendedOptionsGroup.ValueChanged +=
                    shrinkWrapToolExtendedOptionsGroup.AngleThresholdInput_ValueChanged;
            }
            else
            {
                shrinkWrapToolExtendedOptionsGroup.ValueChanged -=
                    shrinkWrapToolExtendedOptionsGroup.AngleThresholdInput_ValueChanged;
                shrinkWrapToolExtendedOptionsGroup.Dispose();
                shrinkWrapToolExtendedOptionsGroup = null;
                IsExtendedInitialized = false;
            }
        }

        public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
            if (enable)
            {
                MeshShrinkwrapHandler handler = Handler as MeshShrinkwrapHandler;
                shrinkWrapToolExpandedOptionsGroup = new HudMeshShrinkWrapToolExpandedOptionsGroup(expandedOptionsPanel, handler);
                IsExpandedInitialized = true;
                shrinkWrapToolExpandedOptionsGroup.AddInputControls(expandedOptionsPanel);
                // Three handlers share the one ValueChanged event, so any change in the expanded
                // group runs all three, in the order they were added.
                shrinkWrapToolExpandedOptionsGroup.ValueChanged +=
                    shrinkWrapToolExpandedOptionsGroup.SecondarySizeInput_ValueChanged;
                shrinkWrapToolExpandedOptionsGroup.ValueChanged +=
                    shrinkWrapToolExpandedOptionsGroup.CurvatureDependentInput_ValueChanged;
                shrinkWrapToolExpandedOptionsGroup.ValueChanged +=
                    shrinkWrapToolExpandedOptionsGroup.CurvatureNormalAngleInput_ValueChanged;
            }
            else
            {
                // The same three handlers are removed before Dispose. Any handler added above
                // needs a matching removal here.
                shrinkWrapToolExpandedOptionsGroup.ValueChanged -=
                    shrinkWrapToolExpandedOptionsGroup.SecondarySizeInput_ValueChanged;
                shrinkWrapToolExpandedOptionsGroup.ValueChanged -=
                    shrinkWrapToolExpandedOptionsGroup.CurvatureDependentInput_ValueChanged;
                shrinkWrapToolExpandedOptionsGroup.ValueChanged -=
                    shrinkWrapToolExpandedOptionsGroup.CurvatureNormalAngleInput_ValueChanged;
                shrinkWrapToolExpandedOptionsGroup.Dispose();
                shrinkWrapToolExpandedOptionsGroup = null;
                IsExpandedInitialized = false;
            }
        }

        public override void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            if (enable)
            {
                MeshShrinkwrapHandler handler = Handler as MeshShrinkwrapHandler;
                shrinkWrapToolPrimaryOptionsGroup = new HudMeshShrinkWrapToolPrimaryOptionsGroup(primaryOptionsPanel, handler);
                shrinkWrapToolPrimaryOptionsGroup.AddInputControls(primaryOptionsPanel);
                // No flag is kept for the primary group, so whether it exists is not tracked.
                shrinkWrapToolPrimaryOptionsGroup.ValueChanged +=
                    shrinkWrapToolPrimaryOptionsGroup.GapSizeInput_ValueChanged;
            }
            else
            {
                shrinkWrapToolPrimaryOptionsGroup.ValueChanged -=
                    shrinkWrapToolPrimaryOptionsGroup.GapSizeInput_ValueChanged;
                shrinkWrapToolPrimaryOptionsGroup.Dispose();
                shrinkWrapToolPrimaryOptionsGroup = null;
            }
        }

        public void PanelSetValues()
        {
            // Returns unless the extended and expanded groups exist. It then refreshes the primary
            // group first, then the expanded group, then the extended group.
            if (!IsExtendedInitialized || !IsExpandedInitialized)
            {
                return;
            }
            shrinkWrapToolPrimaryOptionsGroup.DoSetValues();
            shrinkWrapToolExpandedOptionsGroup.DoSetValues();
            shrinkWrapToolExtendedOptionsGroup.DoSetValues();
        }

        /// <summary>
        /// Both bucket members are read from the handler on each access, so the tool holds no
        /// selection state of its own.
        /// </summary>
        SelectionBucket ICustomSelectionBucket.NextSelectionBucket => (Handler as MeshShrinkwrapHandler).NextSelectionBucket;

        bool? ICustomSelectionBucket.ControlSelection => (Handler as MeshShrinkwrapHandler).ControlSelection;

        bool ITreeHandler.TreeClicked(IEvaluation obj)
        {
            MeshShrinkwrapHandler meshShrinkwrapHandler = Handler as MeshShrinkwrapHandler;
            // An object that fails IsValid(obj, true, false) is ignored, and the handler is not
            // started.
            if (meshShrinkwrapHandler.IsValid(obj, true, false))
            {
                meshShrinkwrapHandler.StartClickInternal(obj);
            }
            // Always reports false, whether or not the handler was started.
            return false;
        }
    }
}
