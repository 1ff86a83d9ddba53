using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Options group with no header for the merge tool's keep-original check box, laid out like the
    /// intersect tool's group.
    /// </summary>
    internal sealed class HudMeshMergeToolExtendedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        public HudMeshMergeToolExtendedOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel)
            : base(extendedOptionsPanel, null, null, null, null)
        {
        }

        protected override string HeaderText
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// The input controls for the mesh merge tool.
        /// </summary>
        private ICheckBoxOption meshMergeKeepOriginalBodies;

        /// <summary>
        /// Creates the input controls.
        /// </summary>
        public void AddInputControls(IDynamicToolOptionsPanel extendedOptionsPanel)
        {
            // Put controls in a group in the tool panel:
            var groupBuilder = extendedOptionsPanel.CreateGroup(true);
            var groupContainer = groupBuilder.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            // The check box name must match the UI command id bound by the handler.
            this.meshMergeKeepOriginalBodies = base.CreateCheckBox("KeepOriginalMeshBody", false);
            groupContainer.SubItems.Add(this.meshMergeKeepOriginalBodies);
            ((IOptionGroup)groupBuilder).SubItems.Add(groupContainer);
        }
    }

    /// <summary>
    /// The handler used when the Mesh Merge tool is active.
    /// </summary>
    internal class MeshMergeHandler : BaseMeshClickHandler
    {
        #region Command parameter fields

        /// <summary>
        /// Defines the persistent state for whether original bodies are to be retained after a mesh merge operation.
        /// </summary>
        private readonly PersistentToolOption<bool> keepOriginal = new PersistentToolOption<bool>("KeepOriginal", false, true);

        /// <summary>
        /// The tolerance between which the meshes will be combined.
        /// </summary>
        private const double initialUniteTolerance = 0.0; 

        #endregion

        /// <summary>
        /// The user interface controls for the tool.
        /// </summary>
        private MeshMergeOptionsGroup optionsGroup;

        /// <summary>
        /// Initializes the added UI elements when the mesh merge tool is active.
        /// </summary>
        /// <param name="optionsPanel">- the options panel in which the add-in adds
        /// or removes its controls.</param>
        /// <param name="enable">- controls if the options are added or removed.</param>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            // ValueChanged is subscribed on enable and unsubscribed before Dispose on disable, so
            // the group holds no handler reference once released.
            if (enable)
            {
                this.optionsGroup = new MeshMergeOptionsGroup(optionsPanel, this);
                this.optionsGroup.ValueChanged += optionsGroup_ValueChanged;
            }
            else
            {
                // Assumes an earlier enable call; a disable without one meets a null group.
                this.optionsGroup.ValueChanged -= optionsGroup_ValueChanged;
                this.optionsGroup.Dispose();
                this.optionsGroup = null;
            }
        }

        /// <summary>
        /// Handles the ValueChanged event of the optionsGroup control.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The event data.</param>
        private void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether bodies that have been merged should be retained.
        /// </summary>
        private bool KeepOriginal
        {
            get { return this.keepOriginal.CurrentValue; }
            set { this.keepOriginal.CurrentValue = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MeshMergeHandler" /> class.
        /// </summary>
        /// <param name="window">The window.</param>
        public MeshMergeHandler(IInteractionWindow window)
          : base(window)
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is enabled].
        /// </summary>
        /// <value><c>true</c> if [is enabled]; otherwise, <c>false</c>.</value>
        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Base state, command handlers and the persistent option are updated before the
                // automatic merge is scheduled.
                base.IsEnabled = value;
                this.SetCommandHandlers(value);
                this.keepOriginal.TransferValue(this, value);

                //if there are targets but no command, execute it
                if (value && !UndoManagerBase.Instance.IsRolling)
                {
                    // The selection collection is captured now but read later inside the deferred
                    // call.
                    ICollection<SelectionPoint> selection = ((IHasSelection)this.CurrentContext).SelectionPoints;
                    ((IHostWindow)this.Window).ActiveView.BeginInvoke(new MethodInvoker(() =>
                    {
                        foreach (SelectionPoint selectionPoint in selection)
                        {
                            // Each point is checked in turn, so a nominal body is accepted only
                            // after a mesh has been added, and duplicates are skipped.
                            if (this.IsValid(selectionPoint.Target, true, true))
                            { this.TargetPoints.Add(selectionPoint); }

                        }

                        // Merges at once only when the existing selection gave two or more
                        // targets; otherwise the user keeps picking.
                        if (this.AliveTargets.Count > 1)
                        {
                            this.ExecuteCommand();
                        }
                    }));

                }
            }
        }

        /// <summary>
        /// Determines whether the given target can be used by the tool.
        /// </summary>
        /// <param name="target">The target object.</param>
        /// <returns>Whether the tool is valid for the given target.</returns>
        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            // meshes are always valid targets
            if (!(target is IMesh))
            {
                // nominal bodies are valid targets only when a target
                // is already selected
                if (this.AliveTargets.Count == 0 || !(target is INominalBody))
                {
                    // Non-mesh targets are rejected unless a target already exists and the target
                    // is a nominal body.
                    return false;
                }
            }

            // only return a result if the target is not already in the tool
            return !this.Targets.Contains(target);
        }

        /// <summary>
        /// Executes the mesh merge command.
        /// If the bodies share an instance root, all of their instances are
        /// included in the command.
        /// </summary>
        /// <returns>Always <c>true</c>.</returns>
        public override bool ExecuteCommand()
        {
            if (this.AliveTargets.Count > 1)
            {
                // Ensure that both independent and shared bodies are included
                foreach (IEvaluation eval in BodyCombineHelper.UpSelectToAllInstances(this.Window, this.CurrentContext as IDesignContext, this.AliveTargets, false))
                {
                    // Up-selected instances are added only if they are not already targets, which
                    // keeps the list free of duplicates.
                    if (!this.TargetPoints.Any(tp => Equals(tp.Target, eval)))
                    {
                        this.TargetPoints.Add(new SelectionPoint(eval, null));
                    }
                }
                // The tolerance is the constant 0.0 from UniteTolerance.
                var command = new MeshMergeCommand(this.Window, this.AliveTargetPoints.ToList(), this.KeepOriginal, this.UniteTolerance);
                if (Session.Current.ExecuteCommand(command))
                {
                    // On success the result mesh becomes a target, so further picks merge into it;
                    // nothing is cleared here, unlike the intersect tool.
                    if (command.ResultMesh != null)
                    {
                        this.TargetPoints.Add(new SelectionPoint(command.ResultMesh, null));
                    }
                    // Highlighting is refreshed so the changed targets are shown.
                    this.UpdateHighlighting();
                }
            }

            // True is returned whether or not a merge ran.
            return true;
        }

        /// <summary>
        /// Gets the hint.  The hint is printed
        /// on the left side of the InteractionWindow.  Use the hint to indicate in plain
        /// language what the next step should be.
        /// </summary>
        /// <value>The hint.</value>
        public override string Hint
        {
            get
            {
                if (this.AliveTargets.Count > 0)
                    return OblaLio.Properties.HintResources.MeshMergeSelectOtherBody;
                return OblaLio.Properties.HintResources.MeshMergeSelectTarget;
            }
        }

        /// <summary>
        /// Gets the unite tolerance.
        /// </summary>
        /// <value>The unite tolerance.</value>
        public double UniteTolerance
        {
            get
            {
                // Always the constant; no user input changes this value.
                return MeshMergeHandler.initialUniteTolerance;
            }
        }

        /// <summary>
        /// Sets up command handlers for the tool option.
        /// </summary>
        /// <param name="add">if set to <c>true</c> [add].</param>
        private void SetCommandHandlers(bool @add)
        {
            UICommandHelper.SetCommandHandlers(
                  "KeepOriginalMeshBody",
              this.KeepOriginalMeshBody_Execute,
              this.KeepOriginalMeshBody_Update,
              @add);
        }

        /// <summary>
        /// Executes the keep original mesh body command.
        /// </summary>
        /// <param name="sender">- the sender</param>
        /// <param name="e">- event handler args.</param>
        private void KeepOriginalMeshBody_Execute(object sender, UICommandEventArgs e)
        {
            // Ignores the shared command when this tool is not active.
            if (!this.IsActive)
            {
                return;
            }

            this.KeepOriginal = !this.KeepOriginal;
        }

        /// <summary>
        /// Updates the keep original mesh body command.
        /// </summary>
        /// <param name="sender">- the sender</param>
        /// <param name="e">- event handler args.</param>
        private void KeepOriginalMeshBody_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = this.KeepOriginal;
        }

        /// <summary>
        /// Class for defining the merge mesh options in the tool options area.
        /// </summary>
        private sealed class MeshMergeOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public MeshMergeOptionsGroup(IDynamicToolOptionsPanel panel, BaseToolHandler handler)
            : base(panel, null, null, null, null)
                {
                ICheckBoxOption keepOriginalMeshOption = this.CreateCheckBox("KeepOriginalMeshBody", false);
                this.SubItems.Add(keepOriginalMeshOption);
                }

            protected override string HeaderText
                {
                get { return OblaLio.Properties.Resources.MeshMergeOptionsTitle; }
                }

            protected override System.Drawing.Image HeaderImage
                {
                get { return OblaLio.Properties.ImageResources.ToolOptionsHeader16; }
                }

            public INumericInputOptionWithDefault UniteTolerance
                {
                get
                {
                    // Always null; no tolerance input is created by this group.
                    return null;
                }
                }
            }
        }
    }
