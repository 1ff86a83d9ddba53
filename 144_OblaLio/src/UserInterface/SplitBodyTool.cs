/*
 * Drives the split-body tool's interface on top of SplitIntersectBaseTool, usually with a
 * SplitBodyHandler, while subclasses can pass their own handler. The constructor registers a
 * pickbox plugin that is active only in some handler states. The HUD state, the expanded options
 * and the pickbox handling read the handler's State and LocalSlicing values. When the expanded
 * options are enabled, a handler on the local-slicing command enables or disables the
 * split-surfaces sub group to match.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Core;
using OblaLio.UICommands;
using System.Windows.Forms;
using OblaLio.Properties;
using ToolState = OblaLio.UserInterface.ToolState;
using OblaLio.Drawing;
using Keys = System.Windows.Forms.Keys;
using Resources = OblaLio.Properties.Resources;

namespace OblaLio.UserInterface
{
    internal class SplitBodyTool : SplitIntersectBaseTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, ITreeHandler, ICustomizePickboxRadialMenu
    {
        /// <summary>
        /// Fetched by name when the instance is created; its Update event drives the enabled state
        /// of the split-surfaces group.
        /// </summary>
        private readonly UICommand intersectLocalSlicingCommand = UICommandManager.Instance.GetUICommand("IntersectLocalSlicing");
        private IOptionGroup intersectCreateSplitSurfacesContainer;
        private SplitBodyToolOptionsPanel optionsPanel;

        string IHasHudViewModelInfo.CommandName {
            get {
                return "SplitBodyTool";
            }
        }
        string IHasHudViewModelInfo.ToolState {
            get {
                // Only the local-slice step has its own HUD hint; every other state shows the
                // default.
                if (Handler.State == ToolState.SelectingLocalSlice) {
                    return Properties.SubToolHintResources.SplitBodyToolStateLocalSlice;
                }
                return Properties.SubToolHintResources.SplitBodyToolStateDefault;
            }
        }

        /// <summary>
        /// A fresh empty list on every read, and the setter does nothing, so this tool shows no
        /// gesture hints.
        /// </summary>
        public IList<UICommand> GestureHints { 
            get {
                return new List<UICommand>();
            }
            private set {
            }
        }

        public bool IsExpanded { get; set; }

        public virtual void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable) {
        }

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable) {
        }

        public virtual void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable) {
            if (enable) {
                IDynamicToolOptionsPanelGroup panel = expandedOptionsPanel.CreateGroup(true);
                panel.SubItems.Add(panel.CreateButton("IntersectMergeBodies", OptionButtonStyle.CheckBox));
                panel.SubItems.Add(panel.CreateButton("SplitBodyExtendFaces", OptionButtonStyle.CheckBox));
                panel.SubItems.Add(panel.CreateButton("IntersectLocalSlicing", OptionButtonStyle.CheckBox));

                // Subscribed only while the expanded options are enabled and removed again when
                // they are disabled.
                intersectLocalSlicingCommand.Update += this.intersectLocalSlicingCommand_Update;

                //sub group
                this.intersectCreateSplitSurfacesContainer = panel.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
                this.intersectCreateSplitSurfacesContainer.SubItems.Add(panel.CreateIndentedContainer(panel.CreateButton("IntersectCreateSplitSurfaces", OptionButtonStyle.CheckBox)));
                panel.SubItems.Add(intersectCreateSplitSurfacesContainer);
            }
            else {
                intersectLocalSlicingCommand.Update -= this.intersectLocalSlicingCommand_Update;
            }
        }

        /// <summary>
        /// Uses the container built in InitializeExpandedOptions and enables it only while the
        /// handler has local slicing switched on.
        /// </summary>
        private void intersectLocalSlicingCommand_Update(object sender, EventArgs e) {
            this.intersectCreateSplitSurfacesContainer.Enabled = Handler.LocalSlicing;
        }

        public SplitBodyTool(IInteractionWindow window) :
            this(window, new SplitBodyHandler(window)) {
        }

        /// <summary>
        /// Subclasses supply their own handler here; the public constructor passes a new
        /// SplitBodyHandler.
        /// </summary>
        protected SplitBodyTool(IInteractionWindow window, SplitIntersectBaseHandler handler)
            : base(window, handler) {
            PickBoxFilter pickBoxFilter = PickBox.Default3DFilter | PickBox.Default2DFilter;
            // The predicate makes the pickbox active only while selecting the target, selecting
            // the cutter or removing regions; in MergeRegion, SelectingLocalSlice or any other
            // state it returns false.
            IToolPlugin pickboxPlugin = new SplitIntersectPickboxPlugin(this, pickBoxFilter, (bool a) => {
                var state = Handler.State;
                if (state == ToolState.SelectingTarget || state == ToolState.SelectingTool || state == ToolState.RemoveRegion) {
                    return true;
                }

                return false;
            });
            RegisterPlugin(pickboxPlugin);
        }

        public override MiniToolbarBase MiniToolbarInstance
        {
            get { return new SplitBodyToolMiniToolbar(); }
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSplitBodyTarget"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSplitBodyCutter"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideIntersectLocalSliceSelect"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSplitBodyRegion"));
        }

        // No WinForms panel: the options come through InitializeToolOptions, as in IntersectTool.
        public override System.Windows.Forms.UserControl OptionsPanel
        {
            get { return null; }
        }

        public override string OptionsPanelName
        {
            get { return Properties.Resources.SplitSolidOptionsTitle; }
        }

        /// <summary>
        /// Objects the handler rejects are ignored, yet true is still returned, so the click counts
        /// as handled either way.
        /// </summary>
        public bool TreeClicked(OblaLio.IEvaluation obj)
        {
            if (!Handler.IsValid(obj, preselection: false))
            {
                return true;
            }

            Handler.Select(CollectionHelper.Create(obj));
            return true;
        }

        AllowedPickboxSelectionModeFlags ICustomizePickboxRadialMenu.SupportedSelectionModes => AllowedPickboxSelectionModeFlags.Bodies | AllowedPickboxSelectionModeFlags.Faces | AllowedPickboxSelectionModeFlags.Edges;

        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                this.optionsPanel = new SplitBodyToolOptionsPanel(optionsPanel);
                // Fills the new panel from the window right after creation.
                this.optionsPanel.Update(Window);
            }
            else
                this.optionsPanel = null;
        }

        /// <summary>
        /// During cutter selection each non-empty pickbox point is mapped to model space if it lies
        /// in a drawing view, then kept as a splitter face when TryGetSplitterFace finds one, or
        /// kept as itself when it is a datum.
        /// </summary>
        public override bool ProcessPixboxSelection(ICollection<SelectionPoint> pickboxSelection) {
            switch (Handler.State)
            {
                case ToolState.SelectingTool:
                    {
                        Set<IEvaluation> selection = new Set<IEvaluation>();
                        foreach (var point in pickboxSelection)
                        {
                            if (!point.IsEmpty)
                            {
                                IEvaluation target = point.Target;
                                //convert from drawing view to modelspace with corresponding body rotated
                                var occurrence = target as IOccurrence;
                                if (occurrence != null && occurrence.RootInstance is IDrawingView)
                                {
                                    target = DrawingViewHelper.ConvertToModelSpace(target);
                                }
                                // The splitter-face test comes before the datum test, so a target
                                // that yields a splitter face is added as that face rather than as
                                // itself.
                                var filteredEvaluation = SplitBodyHandler.TryGetSplitterFace(target);
                                if (filteredEvaluation != null)
                                {
                                    selection.Add(filteredEvaluation);
                                }
                                else if (target is IDatum)
                                {
                                    selection.Add(target);
                                }
                            }
                        }
                        // Unlike IntersectTool, unusable points are simply skipped; the collected
                        // set, even if empty, is selected and the pickbox is always consumed in
                        // this state.
                        Select(selection);
                        return true;
                    }
                default:
                    {
                        return false;
                    }
            }
        }
    }
}
