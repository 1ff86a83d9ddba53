using System;
using System.Linq;
using OblaLio.Commands;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Options group with no header that places the keep-original check box in a horizontal
    /// container of the extended options panel.
    /// </summary>
    internal sealed class HudMeshIntersectToolExtendedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        public HudMeshIntersectToolExtendedOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel)
    : base(extendedOptionsPanel, null, null, null, null)
            {
        }

        protected override string HeaderText
            {
            get { return string.Empty; }
            }

        /// <summary>
        /// The input controls for the mesh intersect tool.
        /// </summary>
        private ICheckBoxOption meshIntersectKeepOriginalBodies;

        /// <summary>
        /// Creates the input controls.
        /// </summary>
        public void AddInputControls(IDynamicToolOptionsPanel extendedOptionsPanel)
            {
            // Put controls in a group in the tool panel:
            var groupBuilder = extendedOptionsPanel.CreateGroup(true);
            var groupContainer = groupBuilder.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            // The check box name matches the UI command id that the handler binds in
            // SetCommandHandlers, so renaming one side breaks the toggle.
            this.meshIntersectKeepOriginalBodies = base.CreateCheckBox("KeepOriginalMeshBody", false);
            groupContainer.SubItems.Add(this.meshIntersectKeepOriginalBodies);
            ((IOptionGroup)groupBuilder).SubItems.Add(groupContainer);
            }
        }

    /// <summary>
    /// The handler used when the Mesh Intersect tool is active.
    /// </summary>
    internal class MeshIntersectHandler : BaseMeshClickHandler
    {
        #region Command parameter fields

        /// <summary>
        /// Defines the persistent state for whether original bodies are to be retained after a
        /// mesh intersect operation.
        /// </summary>
        private readonly PersistentToolOption<bool> keepOriginal = new PersistentToolOption<bool>("KeepOriginal", false, true);

        #endregion

        /// <summary>
        /// The user interface controls for the tool.
        /// </summary>
        private MeshIntersectOptionsGroup optionsGroup;

        /// <summary>
        /// Initializes the added UI elements when the mesh intersect tool is active.
        /// </summary>
        /// <param name="optionsPanel">- the options panel in which the add-in adds
        /// or removes its controls.</param>
        /// <param name="enable">- controls if the options are added or removed.</param>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                // A new group is built each time the tool is enabled and released on disable, so
                // enable and disable calls must come in pairs.
                this.optionsGroup = new MeshIntersectOptionsGroup(optionsPanel, this);
            }
            else
            {
                // Assumes an earlier enable call; disabling without one throws because
                // optionsGroup is still null.
                this.optionsGroup.Dispose();
                this.optionsGroup = null;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the input bodies are to be retained or not.
        /// </summary>
        private bool KeepOriginal
        {
            get { return this.keepOriginal.CurrentValue; }
            set { this.keepOriginal.CurrentValue = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MeshIntersectHandler" /> class.
        /// </summary>
        /// <param name="window">The window.</param>
        public MeshIntersectHandler(IInteractionWindow window)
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
                // The base state is set first, then command handlers are added or removed and the
                // persistent option value is carried over in the same direction as the enable
                // flag.
                base.IsEnabled = value;
                this.SetCommandHandlers(value);
                this.keepOriginal.TransferValue(this, value);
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
                    // A nominal body is rejected when it is offered as the first pick, and any
                    // object that is neither a mesh nor a nominal body is always rejected.
                    return false;
                }
            }

            // only return a result if the target is not already in the tool
            return !this.Targets.Contains(target);
        }

        /// <summary>
        /// Executes the intersect mesh command.
        /// If the two bodies share an instance root (parent-channel) like imprinted sheet metal,
        /// the command will do up select to include both bodies and execute the command.
        /// </summary>
        /// <returns>
        /// Always <c>true</c>.
        /// </returns>
        public override bool ExecuteCommand()
        {
            // At least two live targets are needed to intersect; with fewer, nothing runs but the
            // method still reports the input as handled.
            if (this.AliveTargets.Count > 1)
            {
                // Ensure that both independent and shared bodies are included
                foreach (var eval in BodyCombineHelper.UpSelectToAllInstances(this.Window, this.CurrentContext as IDesignContext, this.AliveTargets, false))
                {
                    // Only instances that are not already targets are added, so a body is never
                    // passed to the command twice.
                    if (!this.TargetPoints.Any(tp => Equals(tp.Target, eval)))
                    {
                        this.TargetPoints.Add(new SelectionPoint(eval, null));
                    }
                }
                // The target list is taken after the up-select step, so instances that were added
                // are part of the intersection.
                var command = new MeshIntersectCommand(this.Window, this.AliveTargetPoints.ToList(), this.KeepOriginal);
                if (Session.Current.ExecuteCommand(command))
                {
                    // Targets are cleared only on success; after a failure the selection stays so
                    // the user can adjust it and try again.
                    this.TargetPoints.Clear();
                }
            }

            // True is returned whether or not a command ran.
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
                // The hint switches once the first target is picked, asking for the next body.
                if (this.AliveTargets.Count > 0)
                    return OblaLio.Properties.HintResources.MeshIntersectSelectOtherBody;
                return OblaLio.Properties.HintResources.MeshIntersectSelectFirstMesh;
            }
        }

        /// <summary>
        /// Sets up command handlers for the tool option.
        /// </summary>
        /// <param name="add">if set to <c>true</c> [add].</param>
        private void SetCommandHandlers(bool @add)
        {
            // The same command id is bound on enable and unbound on disable; the add flag picks
            // which.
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
            // Commands from the shared UI id are ignored while this tool is not the active one, so
            // only the active handler responds.
            if (!this.IsActive)
            {
                return;
            }

            // Toggles the persistent option, so the value is kept for the next use of the tool.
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
        /// Class for defining the intersect mesh options in the tool options area.
        /// </summary>
        private sealed class MeshIntersectOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            /// <summary>
            /// The handler argument is not used; the group only adds the keep-original check box.
            /// </summary>
            public MeshIntersectOptionsGroup(IDynamicToolOptionsPanel panel, BaseToolHandler handler)
            : base(panel, null, null, null, null)
                {
                ICheckBoxOption keepOriginalMeshOption = this.CreateCheckBox("KeepOriginalMeshBody", false);
                this.SubItems.Add(keepOriginalMeshOption);
                }

            protected override string HeaderText
                {
                get { return OblaLio.Properties.Resources.MeshIntersectOptionsTitle; }
                }

            protected override System.Drawing.Image HeaderImage
                {
                get { return OblaLio.Properties.ImageResources.ToolOptionsHeader16; }
                }
            }
        }
    }
