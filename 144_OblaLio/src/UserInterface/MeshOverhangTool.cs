/*
 * Defines a mesh tool backed by a MeshOverhangHandler, which is given this tool, and a custom
 * cursor. Primary and extended HUD groups are built on enable and disposed on disable. Each
 * group's ValueChanged event is hooked to one of that group's own handlers. Two flags record which
 * groups exist, so PanelSetValues refreshes the primary group only when both are built. A flip
 * cursor, loaded from an embedded resource and shared by every instance, is shown while a handle
 * is selected.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OblaLio;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class MeshOverhangTool : BaseMeshTool, IHasExpandedHudViewModelInfo, ICustomCursor
    {
        public HudMeshOverhangToolPrimaryOptionsGroup meshOverhangToolPrimaryOptionsGroup;

        public HudMeshOverhangToolExtendedOptionsGroup meshOverhangToolExtendedOptionsGroup;

        /// <summary>
        /// Static: the first constructor that finds it null loads it, and every later instance
        /// reuses that cursor.
        /// </summary>
        private static ColorCursor flipCursor;

        protected bool IsExtendedInitialized { get; set; }

        protected bool IsPrimaryInitialized { get; set; }

        public override string CommandName
        {
            get
            {
                return "AdditiveMfgOverhangsTool";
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
                MeshOverhangHandler handler = Handler as MeshOverhangHandler;
                meshOverhangToolExtendedOptionsGroup = new HudMeshOverhangToolExtendedOptionsGroup(extended, handler);

                meshOverhangToolExtendedOptionsGroup.AddInputControls(extended);
                // Hooked after the controls are added. The disable branch must unhook the same
                // handler before Dispose.
                meshOverhangToolExtendedOptionsGroup.ValueChanged +=
                    meshOverhangToolExtendedOptionsGroup.IgnoreSmallAreaInput_ValueChanged;

                IsExtendedInitialized = true;
            }
            else
            {
                meshOverhangToolExtendedOptionsGroup.ValueChanged -=
                    meshOverhangToolExtendedOptionsGroup.IgnoreSmallAreaInput_ValueChanged;
                meshOverhangToolExtendedOptionsGroup.Dispose();
                meshOverhangToolExtendedOptionsGroup = null;
                IsExtendedInitialized = false;
            }
        }

        public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
        }

        public override void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            if (enable)
            {
                MeshOverhangHandler handler = Handler as MeshOverhangHandler;
                meshOverhangToolPrimaryOptionsGroup = new HudMeshOverhangToolPrimaryOptionsGroup(primaryOptionsPanel, handler);

                meshOverhangToolPrimaryOptionsGroup.AddInputControls(primaryOptionsPanel);
                // The primary group's event drives its overhang angle handler, with the same
                // pairing rule as the extended group.
                meshOverhangToolPrimaryOptionsGroup.ValueChanged +=
                    meshOverhangToolPrimaryOptionsGroup.OverhangAngleInput_ValueChanged;

                IsPrimaryInitialized = true;
            }
            else
            {
                meshOverhangToolPrimaryOptionsGroup.ValueChanged -=
                    meshOverhangToolPrimaryOptionsGroup.OverhangAngleInput_ValueChanged;
                meshOverhangToolPrimaryOptionsGroup.Dispose();
                meshOverhangToolPrimaryOptionsGroup = null;
                IsPrimaryInitialized = false;
            }
        }

        public void PanelSetValues()
        {
            // Returns unless both groups exist, and then pushes values only into the primary
            // group.
            if (!IsExtendedInitialized || !IsPrimaryInitialized)
            {
                return;
            }
            meshOverhangToolPrimaryOptionsGroup.DoSetValues();
        }

        public MeshOverhangTool(IInteractionWindow window) : base(window)
        {
            Handler = new MeshOverhangHandler(window, this);

            if (flipCursor is null)
            {
                // The cursor is read from the FlipCursor.cur resource embedded in this assembly.
                flipCursor = new ColorCursor(Assembly.GetExecutingAssembly(), "OblaLio.Resources.FlipCursor.cur");
            }
        }

        /// <summary>
        /// Reads SelectedHandle on each query, so the cursor switches to the flip cursor while a
        /// handle is selected and back to the default when none is.
        /// </summary>
        public Cursor Cursor => SelectedHandle != null ? flipCursor.Cursor : Cursors.Default;
    }
}
