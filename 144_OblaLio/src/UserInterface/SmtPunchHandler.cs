/*
 * Runs the sheet-metal punch tool. While enabled, it registers seven UI commands: their Execute
 * handlers set static option flags, and their Update handlers copy those flags into checked and
 * enabled states and switch the options panel inputs on or off. In SelectFaces mode only faces
 * accepted by PunchSheetMetalCommand are valid targets. The Complete command calls DoPunch, which
 * reads the arguments from the current context and executes a PunchSheetMetalCommand with the
 * depth and optional countersink settings. The options group is created by
 * InitializeToolOptions(..., true) and must exist before DoPunch or the partial-hole and
 * countersink updates run, because they read or enable its inputs.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.UICommands;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Handler for the Punch tool.
    /// </summary>
    internal class SmtPunchHandler : AbstractSmtBaseHandler
    {
        #region Private Constants

        private const int indent = 15;
        /// <summary>
        /// Starting depth used until a depth has been saved back into persistentDistance.
        /// </summary>
        private const double DefaultDistance = 0.0005;
        /// <summary>
        /// Starting value loaded into the countersink diameter input.
        /// </summary>
        private const double DefaultCountersinkDiameter = 0;

        #endregion

        #region Private Instance Fields

        /// <summary>
        /// Created when tool options are enabled and disposed when they are disabled; null before
        /// the first enable.
        /// </summary>
        private PunchToolOptionsPanelGroup optionsGroup;

        private ToolMode mode;

        #endregion

        #region IContextActive

        /// <summary>
        /// Enabling builds a fresh group that loads the static persistent values. Disabling copies
        /// the current depth back into persistentDistance before disposing the group, so the next
        /// panel opens with the last depth. The countersink diameter is not copied back here.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                optionsGroup = new PunchToolOptionsPanelGroup(optionsPanel, this);
            }
            else
            {
                persistentDistance = optionsGroup.DistanceInput.Value;
                optionsGroup.Dispose();
            }
        }

        private void EnableDistanceControl(bool enable)
        {
            optionsGroup.DistanceInput.Enabled = enable;
        }

        private void EnableCountersinkWidthControl(bool enable)
        {
            optionsGroup.CountersinkDiameterInput.Enabled = enable;
        }
        #endregion

        #region SmtBaseHandler overrides

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            // Setting true adds the command handlers and setting false removes them. Setting the
            // same value twice calls SetCommandHandlers again.
            set
            {
                base.IsEnabled = value;
                SetCommandHandlers(value);
            }
        }

        #endregion

        #region Public Properties

        public ToolMode Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        public override string Hint
        {
            get { return String.Empty; }
        }

        #endregion

        #region Constructors

        public SmtPunchHandler(IInteractionWindow window)
            : base(window)
        { }

        #endregion

        /// <summary>
        /// Countersinking needs a through hole and a single selected face whose edge collection
        /// yields one member lying on a circle. A partial hole, a non-face selection, several edges
        /// or a non-circular edge all give false.
        /// </summary>
        bool CanCountersink
        {
            get
            {
                if (!throughHole)
                    return false;

                INominalFace face = CurrentContext.SingleSelection as INominalFace;
                if (face == null)
                    return false;

                INominalEdge edge;
                if (!face.Edges.TryGetSingleMember(out edge))
                    return false;

                if (edge.ModelerEdge.GetCurve<ICircle>() == null)
                    return false;

                return true;
            }
        }

        #region Registering Handlers

        /// <summary>
        /// The add flag decides whether each command's Execute and Update pair is registered or
        /// removed. The same list serves both directions, so enabling and disabling stay matched.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideSmtPunchSelectFaces", ToolGuideSmtPunchSelectFaces_Execute, ToolGuideSmtPunchSelectFaces_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideSmtPunchComplete", ToolGuideSmtPunchComplete_Execute, ToolGuideSmtPunchComplete_Update, add);
            UICommandHelper.SetCommandHandlers("SmtPunchThroughHole", smtPunchThroughHole_Execute, smtPunchThroughHole_Update, add);
            UICommandHelper.SetCommandHandlers("SmtPunchPartialHole", smtPunchPartialHole_Execute, smtPunchPartialHole_Update, add);
            UICommandHelper.SetCommandHandlers("SmtPunchCountersink", smtPunchCountersink_Execute, smtPunchCountersink_Update, add);
            UICommandHelper.SetCommandHandlers("SmtPunchCountersinkFull", smtPunchCountersinkFull_Execute, smtPunchCountersinkFull_Update, add);
            UICommandHelper.SetCommandHandlers("SmtPunchCountersinkPartial", smtPunchCountersinkPartial_Execute, smtPunchCountersinkPartial_Update, add);
        }

        #endregion

        #region Event Handlers

        private void ToolGuideSmtPunchSelectFaces_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            Mode = ToolMode.SelectFaces;
        }

        /// <summary>
        /// When the tool is inactive, the command's checked state is left as it was rather than
        /// cleared.
        /// </summary>
        private void ToolGuideSmtPunchSelectFaces_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            ((UICommand)sender).Checked = Mode == ToolMode.SelectFaces;
        }

        private void ToolGuideSmtPunchComplete_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            DoPunch();
        }

        /// <summary>
        /// Enabled only when TryGetArguments succeeds for the current context, which is the same
        /// test DoPunch makes before it runs.
        /// </summary>
        private void ToolGuideSmtPunchComplete_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            ICollection<INominalFace> faceArg;
            ICollection<INominalEdge> edgeArg;
            ((UICommand)sender).Enabled = PunchSheetMetalCommand.TryGetArguments(CurrentContext, out faceArg, out edgeArg);
        }

        private void smtPunchThroughHole_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            throughHole = true;
        }

        private void smtPunchThroughHole_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            ((UICommand)sender).Checked = throughHole;
        }

        private void smtPunchPartialHole_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            throughHole = false;
        }

        private void smtPunchPartialHole_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            ((UICommand)sender).Checked = !throughHole;
            // Besides the checked mark, this update enables the depth input only for partial
            // holes, because a through hole ignores the depth.
            EnableDistanceControl(!throughHole);
        }

        private void smtPunchCountersink_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            // Toggles the flag rather than setting it, so each execution flips the countersink on
            // or off.
            countersink = !countersink;
        }

        private void smtPunchCountersink_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand cmd = (UICommand)sender;
            cmd.Checked = countersink;
            cmd.Enabled = CanCountersink;
        }

        private void smtPunchCountersinkFull_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            countersinkFull = true;
        }

        private void smtPunchCountersinkFull_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand cmd = (UICommand)sender;
            cmd.Checked = countersinkFull;
            // The full and partial choices are offered only while countersinking is possible and
            // switched on.
            cmd.Enabled = CanCountersink && countersink;
        }


        private void smtPunchCountersinkPartial_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            countersinkFull = false;
        }

        private void smtPunchCountersinkPartial_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            UICommand cmd = (UICommand)sender;
            cmd.Checked = !countersinkFull;
            cmd.Enabled = CanCountersink && countersink;
            // The diameter input is enabled only for a partial countersink. A full countersink
            // sends no diameter to the command.
            EnableCountersinkWidthControl(CanCountersink && countersink && !countersinkFull);
        }



        #endregion

        #region IToolHandler Members

        /// <summary>
        /// When ClearSelectionInTrueWhitespace is off and nothing is preselected, a click that is
        /// also not over an object resets the selection. Either way that click stops there without
        /// passing to HandleSelection.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            if (!IncubatorOptions.ClearSelectionInTrueWhitespace && CurrentContext.Preselection == null)
            {
                // we are in true white space
                if (!IsOverObject())
                {
                    Window.ResetSelection();
                }
                return;
            }
            Window.HandleSelection(CurrentContext);
        }

        /// <summary>
        /// In SelectFaces mode only a face that PunchSheetMetalCommand.IsValidArgument accepts is a
        /// valid target. Any other mode value yields false.
        /// </summary>
        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            if (Mode == ToolMode.SelectFaces)
            {
                INominalFace face = target as INominalFace;
                return face != null && PunchSheetMetalCommand.IsValidArgument(face);
            }
            return false;
        }

        /// <summary>
        /// Buttons are added in this order, face selection first and then Complete.
        /// </summary>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSmtPunchSelectFaces"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSmtPunchComplete"));
        }
        #endregion

        #region Private Static Fields

        /// <summary>
        /// These fields are static, so hole type, countersink choices and saved values are shared
        /// by every handler instance and kept across activations.
        /// </summary>
        static double persistentDistance = DefaultDistance;
        static double persistentCountersinkDiameter = DefaultCountersinkDiameter;

        static bool throughHole = true;
        static bool countersink = false;
        static bool countersinkFull = true;

        #endregion

        #region Private Methods

        /// <summary>
        /// Does nothing if the arguments cannot be gathered. Without a countersink, both angle and
        /// diameter stay null. With a full countersink only the angle is sent. With a partial
        /// countersink the angle is sent along with half the entered diameter.
        /// </summary>
        void DoPunch()
        {
            ICollection<INominalFace> faceArg;
            ICollection<INominalEdge> edgeArg;

            if (!PunchSheetMetalCommand.TryGetArguments(CurrentContext, out faceArg, out edgeArg))
                return;

            double? angle = null;
            double? countersinkDiam = null;
            if (countersink)
            {
                // A fixed countersink angle of π/4, which is 45 degrees.
                angle = Math.PI / 4;

                if (!countersinkFull)
                    countersinkDiam = optionsGroup.CountersinkDiameterInput.Value / 2;
            }

            // Only a successful command returns the tool to SelectFaces and clears the selection;
            // after a failed command the selection stays for another attempt.
            if (Session.Current.ExecuteCommand(new PunchSheetMetalCommand(Window, faceArg, throughHole, optionsGroup.DistanceInput.Value, angle, countersinkDiam)))
            {
                    Mode = ToolMode.SelectFaces;
                    Window.ResetSelection();
            }
        }
        #endregion

        #region Public Inner Types

        public enum ToolMode
        {
            SelectFaces
        }

        #endregion

        #region Private Inner Types

        /// <summary>
        /// Builds the General options group with two length inputs, depth first and countersink
        /// diameter second, each seeded from the static persistent values.
        /// </summary>
        private sealed class PunchToolOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
            private readonly INumericInputOption countersinkDiameterInput;
            private readonly INumericInputOption distanceInput;

            public PunchToolOptionsPanelGroup(IDynamicToolOptionsPanel panel, SmtPunchHandler handler)
                : base(panel)
            {
                int index = 0;
                // index++ places the depth input at position 0 and the diameter input at position
                // 1.
                distanceInput = CreateTextInput(SubItems, OptionValueType.Length, () => Properties.Resources.SmtPunchDepthFieldLabel, handler, index++);
                distanceInput.SetValue(persistentDistance);
                countersinkDiameterInput = CreateTextInput(SubItems, OptionValueType.Length, () => Properties.Resources.SmtPunchDiameterFieldLabel, handler, index++);
                countersinkDiameterInput.SetValue(persistentCountersinkDiameter);
            }

            protected override string HeaderText
            {
                get { return Properties.Resources.GeneralOptionsGroup; }
            }

            public INumericInputOption DistanceInput
            {
                get { return distanceInput; }
            }

            public INumericInputOption CountersinkDiameterInput
            {
                get { return countersinkDiameterInput; }
            }

        }

        #endregion

    }
}
