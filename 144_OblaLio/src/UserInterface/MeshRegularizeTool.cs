/*
 * Defines a mesh tool that starts a MeshRegularizeHandler on an object chosen either in the
 * viewport through a mesh-only pickbox or in the tree. Both paths check the object with the
 * handler's IsValid(obj, true, false) and call StartClickInternal only if that passes. Only the
 * extended HUD group is built. Its ValueChanged event is hooked on enable and unhooked before
 * disposal, and a flag lets PanelSetValues push values only while the group exists.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class MeshRegularizeTool : BaseMeshTool, IHasExpandedHudViewModelInfo, ITreeHandler
    {
        public HudMeshRegularizeToolExtendedOptionsGroup regularizeToolExtendedOptionsGroup;

        private readonly MeshRegularizePickboxPlugin pickboxPlugin;

        public MeshRegularizeTool(IInteractionWindow window) : base(window)
        {
            // The handler receives this tool. The plugin is kept in a field as well as registered.
            Handler = new MeshRegularizeHandler(window, this);
            pickboxPlugin = new MeshRegularizePickboxPlugin(this, PickBoxFilter.Mesh);
            RegisterPlugin(pickboxPlugin);
        }

        protected bool IsExtendedInitialized { get; set; }


        public override string CommandName
        {
            get
            {
                return "AdditiveMfgRegularizeTool";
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
                MeshRegularizeHandler handler = Handler as MeshRegularizeHandler;
                regularizeToolExtendedOptionsGroup = new HudMeshRegularizeToolExtendedOptionsGroup(extended, handler);

                regularizeToolExtendedOptionsGroup.AddInputControls(extended);
                regularizeToolExtendedOptionsGroup.ValueChanged +=
                    regularizeToolExtendedOptionsGroup.extendedOptions_ValueChanged;
                IsExtendedInitialized = true;
            }
            else
            {
                regularizeToolExtendedOptionsGroup.ValueChanged -=
                    regularizeToolExtendedOptionsGroup.extendedOptions_ValueChanged;
                regularizeToolExtendedOptionsGroup.Dispose();
                regularizeToolExtendedOptionsGroup = null;
                IsExtendedInitialized = false;
            }
        }

        public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
        }

        public override void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }

        public void PanelSetValues()
        {
            // Returns until the extended group is built, so calls before enable or after disable
            // do nothing.
            if (!IsExtendedInitialized)
            {
                return;
            }
            regularizeToolExtendedOptionsGroup.DoSetValues();
        }

        /// <summary>
        /// Overrides the base tool's completion command name with this tool's own.
        /// </summary>
        protected override string CompleteCommandNameInternal => "ToolGuideMeshRegularizeComplete";

        bool ITreeHandler.TreeClicked(IEvaluation obj)
        {
            MeshRegularizeHandler meshRegularizeHandler = Handler as MeshRegularizeHandler;
            // Objects that fail IsValid are ignored.
            if (meshRegularizeHandler.IsValid(obj, true, false))
            {
                meshRegularizeHandler.StartClickInternal(obj);
            }
            // Always returns false, whether or not the handler was started.
            return false;
        }

        private class MeshRegularizePickboxPlugin : PickboxPlugin
        {
            private MeshRegularizeTool tool;

            /// <summary>
            /// This plugin accepts any WindowTool, and applyPostFilter defaults to true.
            /// </summary>
            public MeshRegularizePickboxPlugin(WindowTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate = null, 
                bool applyPostFilter = true) : base(tool, pickBoxFilter, showDelegate, applyPostFilter)
            {
                // The cast leaves tool null when the given tool is not a MeshRegularizeTool.
                this.tool = tool as MeshRegularizeTool;
            }

            protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
            {
                // The base selection runs first; the handler is started only afterwards.
                base.Select(pickBox, originalSelection, pickboxSelection);
                if (pickboxSelection.Any())
                {
                    MeshRegularizeHandler meshRegularizeHandler = tool.Handler as MeshRegularizeHandler;
                    // Only the first picked point's target is used. If two meshes are picked, the
                    // handler starts on whichever one the collection yields first.
                    IEvaluation obj = pickboxSelection.First().Target;
                    if(meshRegularizeHandler.IsValid(obj, true, false))
                    {
                        meshRegularizeHandler.StartClickInternal(obj);
                    }
                }
            }
        }
    }
}
