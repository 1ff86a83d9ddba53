/*
 * Runs the lattice tool. While it is enabled, it follows selection changes and registers the
 * LatticeComplete command, which builds a LatticeCommand from four numeric settings. A nested
 * options group feeds those settings into instance fields. InitializeToolOptions restores the
 * settings from static fields when the panel opens and saves them back when it closes. A target is
 * valid when ThinHelper.CanShell accepts it as a body, or accepts a face's parent body. The
 * command is enabled only when faces are selected.
 */
using System;
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Commands;
using OblaLio.UICommands;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    partial class LatticeToolHandler : BaseToolHandler, IHasToolHints
    {
        LatticeToolOptionsGroup _optionsGroup;

        public LatticeToolHandler(IInteractionWindow window)
            : base(window)
        {
        }

        /// <summary>
        /// These are the starting values until the panel has been closed once; after that, the
        /// static _last fields take over.
        /// </summary>
        const double DefaultLatticeRadius = 0.0001;
        const double DefaultShellThickness = 0.001;
        const double DefaultInnerLatticeDensity = 0.003;
        const double DefaultOuterLatticeDensity = 0.003;

        double _latticeRadius = DefaultLatticeRadius;
        double _shellThickness = DefaultShellThickness;
        double _innerLatticeDensity = DefaultInnerLatticeDensity;
        double _tetLatticeDensity = DefaultOuterLatticeDensity;

        /// <summary>
        /// Static, so every handler instance shares them and they outlive one activation. Null
        /// means no panel has been closed yet.
        /// </summary>
        static double? _lastLatticeRadius;
        static double? _lastShellThickness;
        static double? _lastInnerLatticeDensity;
        static double? _lastOuterLatticeDensity;

        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                // Each enable builds a new group, and the disable branch disposes it. Enable and
                // disable calls must therefore alternate; disabling first finds _optionsGroup
                // null.
                _optionsGroup = new LatticeToolOptionsGroup(optionsPanel, this);

                // Each setting falls back to the current field when nothing is stored. On first
                // use _latticeRadius stays 0.0001; after the panel was closed at 0.0005, it
                // becomes 0.0005.
                _latticeRadius = _lastLatticeRadius ?? _latticeRadius;
                _shellThickness = _lastShellThickness ?? _shellThickness;
                _innerLatticeDensity = _lastInnerLatticeDensity ?? _innerLatticeDensity;
                _tetLatticeDensity = _lastOuterLatticeDensity ?? _tetLatticeDensity;

                _optionsGroup.LatticeRaidusInput.SetValue(_latticeRadius);
                _optionsGroup.ShellThicknessInput.SetValue(_shellThickness);
                _optionsGroup.InnerLatticeDensityInput.SetValue(_innerLatticeDensity);
                _optionsGroup.TetDensityInput.SetValue(_tetLatticeDensity);

                // The handler is attached only after the inputs hold the restored values, and the
                // panel is refreshed afterwards.
                _optionsGroup.ValueChanged += optionsGroup_ValueChanged;
                _optionsGroup.UpdateInputs();
            }
            else
            {
                // The saved values are read from the inputs, so they match what the panel shows at
                // close.
                _lastLatticeRadius = _optionsGroup.LatticeRaidusInput.Value;
                _lastShellThickness = _optionsGroup.ShellThicknessInput.Value;
                _lastInnerLatticeDensity = _optionsGroup.InnerLatticeDensityInput.Value;
                _lastOuterLatticeDensity = _optionsGroup.TetDensityInput.Value;

                _optionsGroup.ValueChanged -= optionsGroup_ValueChanged;
                _optionsGroup.Dispose();
            }
        }

        private void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            // All four settings are read again on any single change, so after each event the
            // fields match every input.
            _latticeRadius = _optionsGroup.LatticeRaidusInput.Value;
            _shellThickness = _optionsGroup.ShellThicknessInput.Value;
            _innerLatticeDensity = _optionsGroup.InnerLatticeDensityInput.Value;
            _tetLatticeDensity = _optionsGroup.TetDensityInput.Value;

            UpdatePreview();
        }

        sealed partial class LatticeToolOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            readonly INumericInputOption _latticeRaidusInput;
            readonly INumericInputOption _shellThicknessInput;
            readonly INumericInputOption _innerLatticeDensityInput;
            readonly INumericInputOption _tetDensityInput;
            readonly IDynamicToolOptionsPanel panel;

            /// <summary>
            /// The lattice radius, shell thickness and the inner and outer (tetrahedral) lattice
            /// densities, in that order; the panel is kept to refresh the inputs.
            /// </summary>
            public LatticeToolOptionsGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
                : base(panel)
            {
                this.panel = panel;
                int index = 0;
                // index++ places the inputs at positions 0 to 3 in creation order. Radius and
                // thickness are lengths; the two densities are unitless.
                _latticeRaidusInput = CreateTextInput(SubItems, OptionValueType.Length, () => Properties.Resources.AdditiveMfgShellLatticeRadius, handler, index++);
                _shellThicknessInput = CreateTextInput(SubItems, OptionValueType.Length, () => Properties.Resources.AdditiveMfgShellThickness, handler, index++);
                _innerLatticeDensityInput = CreateTextInput(SubItems, OptionValueType.Unitless, () => Properties.Resources.AdditiveMfgShellInfillPercent, handler, index++);
                _tetDensityInput = CreateTextInput(SubItems, OptionValueType.Unitless, () => Properties.Resources.AdditiveMfgShellInfillOuterPercent, handler, index++);
            }

            public void UpdateInputs()
            {
                panel.Refresh();
            }

            protected override string HeaderText
            {
                get { return Properties.Resources.GeneralOptionsGroup; }
            }
            protected override Image HeaderImage
            {
                get { return Properties.ImageResources.ToolOptionsHeader16; }
            }

            public INumericInputOption LatticeRaidusInput
            {
                get { return _latticeRaidusInput; }
            }

            public INumericInputOption ShellThicknessInput
            {
                get { return _shellThicknessInput; }
            }

            public INumericInputOption InnerLatticeDensityInput
            {
                get { return _innerLatticeDensityInput; }
            }

            public INumericInputOption TetDensityInput
            {
                get { return _tetDensityInput; }
            }
        }

        void ExecuteCommand()
        {
            // The command is built from the fields, so it gets the values last taken from the
            // inputs. The selection is cleared only when the session reports success.
            var command = new LatticeCommand(Window, _latticeRadius, _shellThickness, _innerLatticeDensity, _tetLatticeDensity);
            if (Session.Current.ExecuteCommand(command))
            {
                this.CurrentContext.ClearSelection();
            }
        }

        private void UpdatePreview()
        {

        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // The window's SelectionChanged is attached on enable and detached on disable. The
                // base state is set before the command handlers are added or removed.
                if (value)
                {
                    Window.SelectionChanged += SelectionChanged;
                    UpdatePreview();
                }
                else
                {
                    Window.SelectionChanged -= SelectionChanged;
                }
                base.IsEnabled = value;

                SetCommandHandlers(value);
            }
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // add command buttons for this tool
            dialog.AddButton(UICommandManager.Instance.GetUICommand("LatticeComplete"));
        }

        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            INominalBody body = target as INominalBody;
            if (body != null)
            {
                // A body is checked directly and a face through its parent body; any other target
                // is rejected.
                return Commands.ThinHelper.CanShell(body);
            }
            INominalFace face = target as INominalFace;
            if (face != null)
            {
                return Commands.ThinHelper.CanShell(face.Parent);
            }
            return false;
        }

        private void SelectionChanged(object sender, SelectionEventArgs e)
        {
            UpdatePreview();
        }


        public override void StartClick(ILine cursorRay)
        {
            // A click passes selection handling to the window at its root context.
            Window.HandleSelection(Window.RootContext);
        }

        public override string Hint
        {
            get { return Properties.HintResources.Lattice; }
        }

        void SetCommandHandlers(bool add)
        {
            // When add is true, both the execute and update handlers for LatticeComplete are
            // registered; when false, they are removed.
            UICommandHelper.SetCommandHandlers("LatticeComplete",
                new UICommandEventHandler(LatticeComplete_Execute), LatticeComplete_Update, add);
        }

        /// <summary>
        /// Executes the LatticeComplete command
        /// </summary>
        /// <param name="sender">The object that sent the event</param>
        /// <param name="e">Additional event arguments</param>
        void LatticeComplete_Execute(object sender, UICommandEventArgs e)
        {
            // Does nothing while the tool is not active.
            if (!IsActive)
                return;

            ExecuteCommand();
        }

        /// <summary>
        /// Updates the availability of the LatticeComplete command
        /// </summary>
        /// <param name="sender">The object that sent the event</param>
        /// <param name="e">Additional event arguments</param>
        void LatticeComplete_Update(object sender, EventArgs e)
        {
            // While inactive, Enabled is left as it was. Otherwise the sender is taken to be a
            // UICommand and enabled when a face is in the primary or secondary selection, so
            // selecting only bodies leaves it disabled.
            if (!IsActive)
                return;
            UICommand uiCommand = sender as UICommand;
            uiCommand.Enabled =
                this.CurrentContext.FilterSelection<INominalFace>().Count > 0 ||
                this.CurrentContext.FilterSecondarySelection<INominalFace>().Count > 0;
        }
    }
}
