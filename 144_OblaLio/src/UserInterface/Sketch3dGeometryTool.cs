/*
 * Base class for sketch tools that create 3D geometry. It tracks an extrude mode that the PullAdd,
 * PullCut and PullIndependent UI commands toggle, and a near-side-only flag held in a static
 * field, so every instance shares it. Its context factory returns the base factory's context when
 * that context is both a design and a native-space context; otherwise it prefers the window's
 * active model-space design context. InitializeCommands binds the execute and update handlers,
 * InitializeExtendedOptions builds a command list for the three pull commands, and
 * UpdateHudAddCuttNomerge keeps that list's selection in step with the mode.
 */
using System;
using System.Collections.ObjectModel;
using OblaLio.Commands;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Base class for 3D sketch geometry tools
    /// </summary>
    internal abstract class Sketch3dGeometryTool : SketchTool, ISketch3dGeometryTool
    {
        protected Sketch3dGeometryTool(IInteractionWindow window) : base(window)
        {
            this.contextFactory = new Sketch3dGeometryToolContextFactory(this);
            // The three commands are looked up once and reused both as the items of the option
            // list and as the keys for finding its selected index.
            this.pullAddCommand = UICommandManager.Instance.GetUICommand("PullAdd");
            this.pullCutCommand = UICommandManager.Instance.GetUICommand("PullCut");
            this.pullIndependentCommand = UICommandManager.Instance.GetUICommand("PullIndependent");
        }

        ExtrudeType extrudeMode;

        /// <summary>
        /// Because this field is static, the near-side-only choice is shared by all tools of this
        /// type and persists between instances.
        /// </summary>
        private static bool nearSideBodyOnly;
        public ExtrudeType ExtrudeMode
        {
            get
            {
                return extrudeMode;
            }

            set
            {
                extrudeMode = value;
            }
        }

        public bool NearSideBodyOnly
        {
            get { return nearSideBodyOnly; }
            set { nearSideBodyOnly = value; }
        }

        protected override IContextFactory CurrentContextFactory
        {
            get { return contextFactory; }
        }

        /// <summary>
        /// The nested factory needs this path because reading CurrentContextFactory would return
        /// the factory itself and recurse.
        /// </summary>
        private IContextFactory GetBaseCurrentContextFactory()
        {
            return base.CurrentContextFactory;
        }

        private readonly Sketch3dGeometryToolContextFactory contextFactory;
        private readonly UICommand pullAddCommand;
        private readonly UICommand pullCutCommand;
        private readonly UICommand pullIndependentCommand;
        private IComboExtendedOption<UICommand> pullOptionsButton;
        private Collection<UICommand> pullOptionsCommands;

        private class Sketch3dGeometryToolContextFactory : IContextFactory
        {
            private readonly Sketch3dGeometryTool tool;

            public Sketch3dGeometryToolContextFactory(Sketch3dGeometryTool tool)
            {
                this.tool = tool;
            }

            public IInteractionContext GetCurrentContext(IInteractionWindow window)
            {
                IInteractionContext baseContext = tool.GetBaseCurrentContextFactory().GetCurrentContext(window);
                if (baseContext is IDesignContext && baseContext is INativeSpaceInteractionContext)
                {
                    return baseContext;
                }
                IInteractionContext active = window.GetActiveContext<IModelSpaceDesignContext>();
                // If the window has no active model-space design context, the base context is
                // returned even when it is not a design context.
                return active ?? baseContext;
            }

            public bool TryConvertToPreferredContext(IInteractionWindow window, IEvaluation windowObj, out IEvaluation contextObj, out IInteractionContext context)
            {
                context = GetCurrentContext(window);
                if (context == null)
                {
                    return TryGetHelper.Failed(out contextObj, out context);
                }
                // The cast throws if the context does not implement IHasSelection. Success is
                // reported from windowObj not being null, not from the result of the conversion.
                contextObj = ((IHasSelection)context).ConvertToContext(windowObj);
                return windowObj != null;
            }
        }

        public override Boolean IsEnabled
        {
            set
            {
                // Setting the current value returns early, so a design context is demanded only
                // when the tool actually changes from disabled to enabled.
                if (value == IsEnabled)
                    return;
                // No design context is demanded while the undo manager is rolling.
                if (value && !UndoManagerBase.Instance.IsRolling)
                    SketchHandler.DemandDesignContextFor3DTools(Window);
                base.IsEnabled = value;
            }
        }

        public override ToolSectionRequirement SectionRequirement
        {
            get
            {
                return ToolSectionRequirement.BeforeTool;
            }
        }

        public override SectionMode SupportedModes
        {
            get
            {
                // When the legacy check passes, Dimension mode is left out of the supported modes.
                if (LegacyBehavior.IsLegacy(1.179))
                    return SectionMode.Line | SectionMode.Arc;
                return SectionMode.Line | SectionMode.Arc | SectionMode.Dimension;
            }
        }

        public override Boolean Require3DContext
        {
            get { return true; }
        }

        public void ExecutePullAdd(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            
            // The command toggles: from ForceMergeBodies it goes to ForceIndependentMerge, and
            // from any other mode to ForceMergeBodies. The Cut and Independent handlers follow the
            // same pattern with their own modes.
            ExtrudeMode = ExtrudeMode == ExtrudeType.ForceMergeBodies ? ExtrudeType.ForceIndependentMerge : ExtrudeType.ForceMergeBodies;

            UpdateHudAddCuttNomerge();
        }

        private void UpdatePullAdd(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            (sender as UICommand).Checked = ExtrudeMode == ExtrudeType.ForceMergeBodies || ExtrudeMode == ExtrudeType.ForceIndependentMerge;
        }

        public void ExecutePullCut(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            ExtrudeMode = ExtrudeMode == ExtrudeType.ForceCut ? ExtrudeType.ForceIndependentMerge : ExtrudeType.ForceCut;
            UpdateHudAddCuttNomerge();
        }

        private void UpdatePullCut(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            (sender as UICommand).Checked = ExtrudeMode == ExtrudeType.ForceCut;
        }

        public void ExecutePullIndependent(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            ExtrudeMode = ExtrudeMode == ExtrudeType.ForceIndependent ? ExtrudeType.ForceIndependentMerge : ExtrudeType.ForceIndependent;
            UpdateHudAddCuttNomerge();
        }

        private void UpdatePullIndependent(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            UICommand command = (UICommand)sender;
            // This update handler always enables the Independent command before setting its
            // checked state.
            command.Enabled = true;
            command.Checked = ExtrudeMode == ExtrudeType.ForceIndependent;
        }

        public void ExecuteNearSideBodyOnly(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            NearSideBodyOnly = !NearSideBodyOnly;
        }

        private void UpdateNearSideBodyOnly(object sender, EventArgs e)
        {
            // The while loop runs once and serves only to allow an early exit when the tool is
            // inactive.
            while (true)
            {
                if (!IsActive)
                    break;
                (sender as UICommand).Checked = NearSideBodyOnly;
                (sender as UICommand).Enabled = ExtrudeMode != ExtrudeType.Cut && ExtrudeMode != ExtrudeType.ForceCut && ExtrudeMode != ExtrudeType.ForceIndependent;
                break;
            }
        }

        protected override void InitializeCommands(Boolean enable)
        {
            base.InitializeCommands(enable);

            // The same enable flag passed to the base is used for each command binding; the
            // near-side command's name matches the checkbox created in InitializeExpandedOptions.
            UICommandHelper.SetCommandHandlers("PullAdd", new UICommandEventHandler(ExecutePullAdd), new EventHandler(UpdatePullAdd), enable);
            UICommandHelper.SetCommandHandlers("PullCut", new UICommandEventHandler(ExecutePullCut), new EventHandler(UpdatePullCut), enable);
            UICommandHelper.SetCommandHandlers("SphereToolNearSideBodyOnly", new UICommandEventHandler(ExecuteNearSideBodyOnly), new EventHandler(UpdateNearSideBodyOnly), enable);
            UICommandHelper.SetCommandHandlers("PullIndependent", new UICommandEventHandler(ExecutePullIndependent), new EventHandler(UpdatePullIndependent), enable);
        }

        public MiniToolbarBase MiniToolbarInstance
        {
            // Each read creates a new mini toolbar instance.
            get { return new ThreePointCylinderMiniToolbar(); }
        }

        public bool DisplayedOnSelection(object selectedObject)
        {
            return false;
        }

        public override void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, Boolean enable)
        {
            while (true)
            {
                if (enable)
                {
                    IDynamicToolOptionsPanelGroup radiusGroup = extended.CreateGroup(true);
                    // The order of this collection fixes the list indices at 0 for Add, 1 for Cut
                    // and 2 for Independent.
                    pullOptionsCommands = new Collection<UICommand>() { this.pullAddCommand, this.pullCutCommand, this.pullIndependentCommand };
                    // The label delegate always returns an empty string.
                    pullOptionsButton = radiusGroup.CreateCommandListInput(radiusGroup.SubItems, () =>
                    {
                        return ("");
                    },
                    pullOptionsCommands,
                    this, 0, 0, true);
                    pullOptionsButton.UpdateItems(pullOptionsCommands);
                    // The initial selection follows the same mapping as UpdateHudAddCuttNomerge;
                    // for any other mode no index is set here.
                    if (ExtrudeMode == ExtrudeType.ForceMergeBodies || ExtrudeMode == ExtrudeType.ForceIndependentMerge)
                    {
                        pullOptionsButton.UpdateIndex(pullOptionsCommands.IndexOf(this.pullAddCommand));
                    }
                    else if (ExtrudeMode == ExtrudeType.ForceCut)
                    {
                        pullOptionsButton.UpdateIndex(pullOptionsCommands.IndexOf(this.pullCutCommand));
                    }
                    else if (ExtrudeMode == ExtrudeType.ForceIndependent)
                    {
                        pullOptionsButton.UpdateIndex(pullOptionsCommands.IndexOf(this.pullIndependentCommand));
                    }


                    break;
                }
                break;
            }
        }

        public override void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, Boolean enable)
        {
            if (enable)
            {
                var group = expandedOptionsPanel.CreateGroup(true);
                group.SubItems.Add(group.CreateButton("SphereToolNearSideBodyOnly", OptionButtonStyle.CheckBox));
            }
        }

        public void UpdateHudAddCuttNomerge()
        {
            while (true)
            {
                // Does nothing until InitializeExtendedOptions has built the option list.
                if (pullOptionsButton == null || pullOptionsCommands == null)
                    break;
                // The index stays -1 for any mode other than the four handled below, such as
                // ExtrudeType.Cut, and in that case -1 is what gets passed to UpdateIndex.
                int selectedIndex = -1;
                if (ExtrudeMode == ExtrudeType.ForceMergeBodies || ExtrudeMode == ExtrudeType.ForceIndependentMerge)
                {
                    selectedIndex = pullOptionsCommands.IndexOf(this.pullAddCommand);
                }
                else if (ExtrudeMode == ExtrudeType.ForceCut)
                {
                    selectedIndex = pullOptionsCommands.IndexOf(this.pullCutCommand);
                }
                else if (ExtrudeMode == ExtrudeType.ForceIndependent)
                {
                    selectedIndex = pullOptionsCommands.IndexOf(this.pullIndependentCommand);
                }

                // UpdateIndex is called only when the selection would actually change.
                if (pullOptionsButton.SelectedIndex != selectedIndex)
                    pullOptionsButton.UpdateIndex(selectedIndex);
                break;
            }
        }
    }
}
