/*
 * Drives a mesh subtraction tool. It collects a first mesh target and then further bodies, and
 * runs a MeshSubtractCommand with two keep flags. Enabling or disabling the handler adds or
 * removes the check box command handlers and passes the flags to their persistent storage.
 * InitializeToolOptions creates or disposes the options panel group. A pickbox plugin can supply
 * cutters through ExecuteCommand(cutters), which appends them as targets and then runs the
 * parameterless overload. On success, that overload adds the result mesh as a new target.
 */
namespace OblaLio.UserInterface
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using OblaLio.Commands;
    using OblaLio.Properties;
    using OblaLio.UICommands;

    internal partial class MeshSubtractHandler : BaseMeshClickHandler
    {
        /// <summary>
        /// Both flags start false, and each enable or disable hands them to TransferValue.
        /// </summary>
        private readonly PersistentToolOption<bool> keepOriginal = new PersistentToolOption<bool>("KeepOriginal", false, true);
        private readonly PersistentToolOption<bool> keepCutter = new PersistentToolOption<bool>("KeepCutter", false, true);
        private MeshSubtractOptionsGroup optionsGroup;

        public MeshSubtractHandler(IInteractionWindow window)
            : base(window)
        {
        }

        public override bool IsEnabled
        {
            get => base.IsEnabled;

            // The base state is set first, and then value serves as the add flag for the command
            // handlers, so the check box commands are served only while the handler is enabled.
            set
            {
                base.IsEnabled = value;
                this.SetCommandHandlers(value);
                this.keepOriginal.TransferValue(this, value);
                this.keepCutter.TransferValue(this, value);
            }
        }

        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            // A call with enable false expects an earlier call with enable true, since the group
            // is disposed without a null check.
            if (enable)
            {
                this.optionsGroup = new MeshSubtractOptionsGroup(optionsPanel, this);
            }
            else
            {
                optionsGroup.Dispose();
                optionsGroup = null;
            }
        }

        private bool KeepOriginal
        {
            get => this.keepOriginal.CurrentValue;

            set => this.keepOriginal.CurrentValue = value;
        }

        private bool KeepCutter
        {
            get => this.keepCutter.CurrentValue;

            set => this.keepCutter.CurrentValue = value;
        }

        /// <summary>
        /// The first target must be a mesh, and nominal bodies are accepted only once an alive
        /// target exists. Anything already in Targets is rejected. For example, with nothing
        /// picked, a nominal body gives false, but after one mesh is picked the same body gives
        /// true.
        /// </summary>
        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            if (!(target is IMesh))
            {
                if (this.AliveTargets.Count == 0 || !(target is INominalBody))
                {
                    return false;
                }
            }

            return !this.Targets.Contains(target);
        }

        /// <summary>
        /// Cutters already present as target points are skipped, so repeated entries in the list
        /// are added only once.
        /// </summary>
        public void ExecuteCommand(ICollection<IEvaluation> cutters)
        {
            foreach (IEvaluation eval in cutters)
            {
                if (!this.TargetPoints.Any((tp => object.Equals((object)tp.Target, (object)eval)))) this.TargetPoints.Add((ISelectionPoint)new SelectionPoint(eval, (ISelectionInfo)null));
            }
            this.ExecuteCommand();
        }

        public override bool ExecuteCommand()
        {
            // With fewer than two alive targets nothing is executed, yet true is still returned.
            if (this.AliveTargets.Count > 1)
            {
                // The alive targets are widened to all their instances in the design context, and
                // each instance not yet a target point is added before the command is built.
                foreach (IEvaluation eval in BodyCombineHelper.UpSelectToAllInstances(base.Window, this.CurrentContext as IDesignContext, (ICollection<IEvaluation>)this.AliveTargets, false))
                {
                    if (!this.TargetPoints.Any((tp => object.Equals((object)tp.Target, (object)eval)))) this.TargetPoints.Add((ISelectionPoint)new SelectionPoint(eval, (ISelectionInfo)null));
                }
                // The command receives a snapshot list of the alive target points together with
                // the current keep flags.
                MeshSubtractCommand command = new MeshSubtractCommand(base.Window, this.AliveTargetPoints.ToList<ISelectionPoint>(), this.KeepOriginal, this.KeepCutter);

                if (Session.Current.ExecuteCommand((ICommand)command))
                {
                    // After a successful command, any result mesh joins the target points before
                    // the highlighting is refreshed.
                    if (command.ResultMesh != null)
                    {
                        this.TargetPoints.Add((ISelectionPoint)new SelectionPoint((IEvaluation)command.ResultMesh, (ISelectionInfo)null));
                    }

                    this.UpdateHighlighting();
                }
            }
            return true;
        }

        public override string Hint
        {
            get
            {
                return this.SelectingTarget ? HintResources.MeshSubtractSelectTarget : HintResources.MeshSubtractSelectOtherBody;
            }
        }

        /// <summary>
        /// True while no target is alive. This selects the hint and makes the pickbox plugin ignore
        /// mouse-downs and box selections.
        /// </summary>
        public bool SelectingTarget => Collections.CollectionHelper.IsEmpty<IEvaluation>((ICollection<IEvaluation>)this.AliveTargets);

        private void SetCommandHandlers(bool add)
        {
            // These command names must match the ones the check boxes are created with in both
            // options group builders.
            UICommandHelper.SetCommandHandlers("KeepOriginalMeshBody", new UICommandEventHandler(this.KeepOriginalMeshBody_Execute), new EventHandler(this.KeepOriginalMeshBody_Update), add);
            UICommandHelper.SetCommandHandlers("KeepCutterMeshBodySubtract", new UICommandEventHandler(this.KeepCutterMeshBodySubtract_Execute), new EventHandler(this.KeepCutterMeshBodySubtract_Update), add);
        }

        /// <summary>
        /// Each handler returns early unless the tool is active, so a shared command does not touch
        /// the flags of an inactive tool.
        /// </summary>
        private void KeepOriginalMeshBody_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            this.KeepOriginal = !this.KeepOriginal;
        }

        private void KeepOriginalMeshBody_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = this.KeepOriginal;
        }

        private void KeepCutterMeshBodySubtract_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            this.KeepCutter = !this.KeepCutter;
        }

        /// <summary>
        /// While keep original is on, the cutter box shows as checked and is disabled. The stored
        /// KeepCutter value is left unchanged, so it reappears when keep original is turned off.
        /// </summary>
        private void KeepCutterMeshBodySubtract_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = this.KeepCutter || this.KeepOriginal;
            ((UICommand)sender).Enabled = !this.KeepOriginal;
        }

        private sealed partial class MeshSubtractOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            /// <summary>
            /// The keep-original and keep-cutter check boxes, bound to the commands the handler serves.
            /// </summary>
            public MeshSubtractOptionsGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
                : base(panel)
            {
                // The names match those in SetCommandHandlers, which is how the boxes reach the
                // Execute and Update callbacks.
                this.SubItems.Add(this.CreateCheckBox("KeepOriginalMeshBody"));
                this.SubItems.Add(this.CreateCheckBox("KeepCutterMeshBodySubtract"));
            }

            protected override string HeaderText => Resources.MeshSubtractOptionsTitle;

            protected override Image HeaderImage => ImageResources.ToolOptionsHeader16;
        }
    }
}
