/*
 * Holds a tool for fixing sharp edges and vertices on meshes, plus a non-manifold fix tool that
 * adds nothing to its base. The sharps tool links itself to its handler on construction. It builds
 * its extended and expanded option groups when the panel enables them and tears them down when the
 * panel disables them. The extended group gets the handler and listens to both text inputs.
 * PanelSetValues pushes values only once both groups exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class MeshFixSharpsTool : BaseFixTool<MeshFixSharpsHandler>, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo
    {
        public HudMeshFixSharpsToolExtendedOptionsGroup fixSharpsToolExtendedOptionsGroup;

        public HudMeshFixSharpsToolExpandedOptionsGroup fixSharpsToolExpandedOptionsGroup;

        private bool _isExpanded;

        protected bool IsExtendedInitialized { get; set; }

        protected bool IsExpandedInitialized { get; set; }

        /// <summary>
        /// Fixed command name reported to the HUD. ToolState is always empty and GestureHints is
        /// always an empty list.
        /// </summary>
        public string CommandName
        {
            get
            {
                return "AdditiveMfgFixSharpsTool";
            }
        }

        public string ToolState
        {
            get
            {
                return string.Empty;
            }
        }

        public IList<UICommand> GestureHints
        {
            get
            {
                return EmptyCollection<UICommand>.Default.ToList<UICommand>();
            }
        }

        public bool IsExpanded
        {
            get
            {
                return this._isExpanded;
            }

            // Assigning the current value returns early, and the shown setter raises no change
            // notification in either case.
            set
            {
                if (this._isExpanded == value)
                {
                    return;
                }
                this._isExpanded = value;
            }
        }

        /// <summary>
        /// A call with enable true must come before a call with false, because the disable branch
        /// uses the group without a null check. The handler is passed through an 'as' cast, so the
        /// group receives null if the handler is not a MeshFixSharpsHandler.
        /// </summary>
        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                fixSharpsToolExtendedOptionsGroup = new HudMeshFixSharpsToolExtendedOptionsGroup(extended, base.Handler as MeshFixSharpsHandler);
                fixSharpsToolExtendedOptionsGroup.AddInputControls(extended);
                fixSharpsToolExtendedOptionsGroup.sharpEdgesTextInput.ValueChanged += new EventHandler(fixSharpsToolExtendedOptionsGroup.OptionsGroup_ValueChanged);
                fixSharpsToolExtendedOptionsGroup.sharpVerticesTextInput.ValueChanged += new EventHandler(fixSharpsToolExtendedOptionsGroup.OptionsGroup_ValueChanged);
                IsExtendedInitialized = true;
                return;
            }
            // Removing a new delegate built from the same target and method detaches the handler
            // added above, since delegates compare by target and method.
            fixSharpsToolExtendedOptionsGroup.sharpEdgesTextInput.ValueChanged -= new EventHandler(fixSharpsToolExtendedOptionsGroup.OptionsGroup_ValueChanged);
            fixSharpsToolExtendedOptionsGroup.sharpVerticesTextInput.ValueChanged -= new EventHandler(fixSharpsToolExtendedOptionsGroup.OptionsGroup_ValueChanged);
            fixSharpsToolExtendedOptionsGroup.Dispose();
            this.fixSharpsToolExtendedOptionsGroup = null;
            IsExtendedInitialized = false;
        }

        public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
            if (enable)
            {
                fixSharpsToolExpandedOptionsGroup = new HudMeshFixSharpsToolExpandedOptionsGroup(expandedOptionsPanel);
                fixSharpsToolExpandedOptionsGroup.AddInputControls(expandedOptionsPanel);
                IsExpandedInitialized = true;
                return;
            }
            this.fixSharpsToolExpandedOptionsGroup.Dispose();
            this.fixSharpsToolExpandedOptionsGroup = null;
            IsExpandedInitialized = false;
        }

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }

        /// <summary>
        /// Does nothing until both option groups have been built, and only the extended group
        /// receives the values.
        /// </summary>
        public void PanelSetValues()
        {
            if (!IsExtendedInitialized || !IsExpandedInitialized)
            {
                return;
            }
            fixSharpsToolExtendedOptionsGroup.DoSetValues();
        }

        public MeshFixSharpsTool(IInteractionWindow window)
            : base(window)
        {
            // Gives the handler a back reference to this tool.
            base.Handler.Tool = this;
        }
    }

    internal class MeshFixNonManifoldTool : BaseFixTool<MeshFixNonManifoldToolHandler>
    {
        public MeshFixNonManifoldTool(IInteractionWindow window)
            : base(window)
        {
        }
    }
}
