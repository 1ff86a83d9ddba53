/*
 * Converts nominal bodies to meshes using four limits (deviation, angle, aspect ratio, edge
 * length) and a keep-original switch. The limits live in an options panel that is loaded from the
 * user's mesh settings and written back to them on every change; a negative stored aspect ratio or
 * edge length keeps the number while marking that limit switched off. Enabling the tool registers
 * the keep-original command handler and restores that option. When the undo manager is not
 * rolling, it also queues a pass that takes the valid part of the current selection as targets and
 * converts them at once. ExecuteCommand reads the panel, so InitializeToolOptions must have built
 * it before then.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal partial class MeshConvertHandler : BaseMeshClickHandler
    {
        public MeshConvertHandler(IInteractionWindow window) : base(window) {}

        #region ToolOptionPanel
        public sealed partial class MeshConvertOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            protected override string HeaderText
            {
                get { return Properties.Resources.MeshConvertOptionsTitle; }
            }

            protected override System.Drawing.Image HeaderImage
            {
                get
                {
                    return Properties.ImageResources.ToolOptionsHeader16;
                }
            }

            readonly INumericInputOption maxDeviation;
            public INumericInputOption MaxDeviation { get { return maxDeviation; } }

            readonly INumericInputOption maxAngle;
            public INumericInputOption MaxAngle { get { return maxAngle; } }

            readonly IInputOptionWithCheck aspectRatio;
            public IInputOptionWithCheck AspectRatio { get { return aspectRatio; } }

            readonly IInputOptionWithCheck maxEdgeLength;
            public IInputOptionWithCheck MaxEdgeLength { get { return maxEdgeLength; } }

            /// <summary>
            /// Adds the four inputs in order, each at the next index: deviation as a distance,
            /// angle as an angle, then aspect ratio as a plain number and edge length as a
            /// distance, each of these last two with its own check box.
            /// </summary>
            public MeshConvertOptionsGroup(IDynamicToolOptionsPanel panel, MeshConvertHandler handler)
                : base(panel)
            {
                int index = 0;
                maxDeviation = CreateTextInput(SubItems, OptionValueType.Distance, () => Properties.Resources.AdditiveMfgConvertMaxDeviation, handler, index++);
                maxAngle = CreateTextInput(SubItems, OptionValueType.Angle, () => Properties.Resources.AdditiveMfgConvertMaxAngle, handler, index++);
                aspectRatio = CreateSelfContainedCheckBoxTextInput(SubItems, OptionValueType.Double, handler, index++, "MeshConvertAspectRatio");
                maxEdgeLength = CreateSelfContainedCheckBoxTextInput(SubItems, OptionValueType.Distance, handler, index++, "MeshConvertMaxEdgeLength");
            }
        }

        MeshConvertOptionsGroup optionsGroup;
        public MeshConvertOptionsGroup OptionsGroup { get { return optionsGroup; } }
        /// <summary>
        /// Constant passed as the third argument when the keep-original persistent option is
        /// created below.
        /// </summary>
        const bool convertOptionsPanelEnable = true;
        /// <summary>
        /// With enable true, builds the panel and loads it from the user's mesh settings. The angle
        /// is stored in radians, limited to 1 to 90 degrees (π/180 to π/2), and the aspect ratio is
        /// limited to 1 to 10. A stored aspect ratio or edge length of -3 shows as 3 with its box
        /// cleared, 3 shows as 3 with its box checked, and 0 shows as 0 with its box cleared. With
        /// enable false, unhooks all three handlers and disposes the panel, so it must follow an
        /// earlier call with true.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                MeshSettings settings = UserSettings.Default.MeshSettings;
                optionsGroup = new MeshConvertOptionsGroup(optionsPanel, this);
                optionsGroup.MaxDeviation.SetValue(settings.Deviation);
                optionsGroup.MaxAngle.SetValue(Angle.ToRadians(settings.Angle));
                optionsGroup.MaxAngle.MinimumValue = Math.PI / 180;
                optionsGroup.MaxAngle.MaximumValue = Math.PI / 2;
                optionsGroup.AspectRatio.SetValue(Math.Abs(settings.AspectRatio));
                optionsGroup.AspectRatio.Checked = settings.AspectRatio > 0;
                optionsGroup.AspectRatio.MinimumValue = 1;
                optionsGroup.AspectRatio.MaximumValue = 10;
                optionsGroup.MaxEdgeLength.SetValue(Math.Abs(settings.MaxEdgeLength));
                optionsGroup.MaxEdgeLength.Checked = settings.MaxEdgeLength > 0;
                optionsGroup.ValueChanged += optionsGroup_ValueChanged;
                optionsGroup.AspectRatio.CheckedChanged += optionsGroup_ValueChanged;
                optionsGroup.MaxEdgeLength.CheckedChanged += optionsGroup_ValueChanged;
            }
            else
            {
                optionsGroup.ValueChanged -= optionsGroup_ValueChanged;
                optionsGroup.AspectRatio.CheckedChanged -= optionsGroup_ValueChanged;
                optionsGroup.MaxEdgeLength.CheckedChanged -= optionsGroup_ValueChanged;
                optionsGroup.Dispose();
                optionsGroup = null;
            }
        }
        /// <summary>
        /// Runs on any value or check change and copies the whole panel back to the user's mesh
        /// settings, converting the angle to degrees. A cleared check box is stored as the negated
        /// value, so InitializeToolOptions can restore both the number and the check state; an
        /// unchecked aspect ratio of 4 is stored as -4.
        /// </summary>
        private void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            MeshSettings settings = UserSettings.Default.MeshSettings;
            settings.Deviation = optionsGroup.MaxDeviation.Value;
            settings.Angle = Angle.ToDegrees(optionsGroup.MaxAngle.Value);
            if (optionsGroup.AspectRatio.Checked)
                settings.AspectRatio = optionsGroup.AspectRatio.Value;
            else
                settings.AspectRatio = -optionsGroup.AspectRatio.Value;
            if (optionsGroup.MaxEdgeLength.Checked)
                settings.MaxEdgeLength = optionsGroup.MaxEdgeLength.Value;
            else
                settings.MaxEdgeLength = -optionsGroup.MaxEdgeLength.Value;
        }
        #endregion

        #region CommandHandlers
        protected void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("MeshConvertKeepOriginalBodies",
                new UICommandEventHandler(MeshConvertKeepOriginalBody_Execute),
                MeshConvertKeepOriginalBody_Update,
                add);
        }

        /// <summary>
        /// Flips the persistent keep-original value; the Update handler below copies it into the
        /// command's check mark.
        /// </summary>
        private void MeshConvertKeepOriginalBody_Execute(object sender, UICommandEventArgs e)
        {
            keepOriginal.CurrentValue = !keepOriginal.CurrentValue;
        }

        private void MeshConvertKeepOriginalBody_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = sender as UICommand;
            uiCommand.Checked = keepOriginal.CurrentValue;
        }

        /// <summary>
        /// Its third argument is the constant convertOptionsPanelEnable; TransferValue in IsEnabled
        /// moves its value in and out as the tool turns on and off.
        /// </summary>
        PersistentToolOption<bool> keepOriginal = new PersistentToolOption<bool>("KeepOriginal", false, convertOptionsPanelEnable);
        #endregion

        #region InteractionHandler
        /// <summary>
        /// Accepts only nominal bodies that are not already targets, so picking the same body twice
        /// adds it once.
        /// </summary>
        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            if (!(target is INominalBody))
                return false;

            return !Targets.Contains(target);
        }

        /// <summary>
        /// Replaces any earlier targets with the given points and converts them at once.
        /// </summary>
        public void Convert(ICollection<ISelectionPoint> targets)
        {
            TargetPoints.Clear();
            TargetPoints.AddRange(targets);
            ExecuteCommand();
        }

        public override bool ExecuteCommand()
        {
            if (AliveTargets.Count > 0)
            {
                double maxDeviation = optionsGroup.MaxDeviation.Value;
                double maxAngle = optionsGroup.MaxAngle.Value;
                // A limit whose box is cleared is sent to the command as -1, not as the negated
                // value kept in the settings.
                double maxAspectRatio = optionsGroup.AspectRatio.Checked ? optionsGroup.AspectRatio.Value : -1;
                double maxEdgeLength = optionsGroup.MaxEdgeLength.Checked ? optionsGroup.MaxEdgeLength.Value : -1;
                MeshConvertCommand command = new MeshConvertCommand(this.Window, AliveTargetPoints, maxDeviation, maxAngle, maxAspectRatio, maxEdgeLength, keepOriginal.CurrentValue);
                Session.Current.ExecuteCommand(command);
                // Only targets that are still alive are converted, and the target list is emptied
                // afterwards so the next pick starts fresh.
                TargetPoints.Clear();
            }
            return true;
        }

        public override string Hint
        {
            get { return Properties.HintResources.MeshConvertSelectBody; }
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Acts only when the value actually changes, so setting the same value again does
                // not register or remove the command handlers a second time.
                if (value != IsEnabled)
                {
                    base.IsEnabled = value;
                    keepOriginal.TransferValue(this, value);
                    SetCommandHandlers(value);
                    if (value && !UndoManagerBase.Instance.IsRolling)
                    {
                        // The selection is read now but handled in a delegate posted through
                        // BeginInvoke on the active view, so it runs after this setter returns.
                        // Invalid picks are skipped, the conversion runs only if some target is
                        // alive, and the selection is cleared in every case.
                        ICollection<SelectionPoint> selection = this.CurrentContext.SelectionPoints;
                        Window.ActiveView.BeginInvoke(new System.Windows.Forms.MethodInvoker(delegate()
                        {
                            foreach (SelectionPoint point in selection)
                            {
                                if (this.IsValid(point.Target, true, true))
                                    TargetPoints.Add(point);
                            }
                            if (AliveTargets.Count > 0)
                                ExecuteCommand();
                            this.CurrentContext.ClearSelection();
                        }));
                    }
                }
            }
        }
        #endregion
    }
}
