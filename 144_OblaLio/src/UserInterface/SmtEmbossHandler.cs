/*
 * Drives the sheet-metal emboss tool: it decides which faces and edges may be picked, shows
 * distance, draft-angle and fillet-radius inputs, and runs EmbossSheetMetalCommand on the current
 * selection. Enabling the tool attaches handlers to seven UI commands, and disabling it passes
 * false to the same setup. When the options panel is torn down, the three numeric inputs are
 * copied into static fields, and a new panel reads them back, so values carry over between tool
 * sessions. The thickness treatment and the two toggles also live in static fields. Faces are
 * picked first, and an edge is accepted only if it borders a selected face.
 */
namespace OblaLio.UserInterface
{
    using OblaLio.Commands.SheetMetal;
    using OblaLio.Geometry;
    using OblaLio.UICommands;
    using OblaLio.UserInterface;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Keys = System.Windows.Forms.Keys;

    internal partial class SmtEmbossHandler : AbstractSmtBaseHandler
    {
        /// <summary>
        /// These defaults seed the static persistent fields below; 0.0005 is the initial emboss
        /// height.
        /// </summary>
        private const double DefaultDistance = 0.0005;
        private const double DefaultFilletRadius = 1.0E-4;
        private const EmbossSheetMetalCommand.FormThicknessTreatment DefaultThicknessTreatment = EmbossSheetMetalCommand.FormThicknessTreatment.ShiftFaces;
        /// <summary>
        /// 15 degrees stored in radians (about 0.2618), the form passed to SetValue for the angle
        /// input.
        /// </summary>
        private static readonly double DefaultDraftAngle = AngleHelper.ToRadians(15.0);
        /// <summary>
        /// Static, so every handler instance shares it. It is written only by InitializeToolOptions
        /// when the panel is disabled.
        /// </summary>
        private static double persistentDistance = SmtEmbossHandler.DefaultDistance;
        /// <summary>
        /// Initialized with the literal 1.0E-4, the same value as DefaultFilletRadius.
        /// </summary>
        private static double persistentFilletRadius = 1.0E-4;
        private static double persistentDraftAngle = SmtEmbossHandler.DefaultDraftAngle;
        /// <summary>
        /// Created when tool options are enabled. DoEmboss and the disable path both read it, so
        /// both need an earlier enable call.
        /// </summary>
        private EmbossToolOptionsPanelGroup optionsGroup;
        /// <summary>
        /// Backing value for Mode; holding Alt can override it when the property is read.
        /// </summary>
        private ToolMode mode;

        /// <summary>
        /// With enable true, a new panel group is built and seeded from the persistent values. With
        /// false, the current input values are saved to the statics before the group is disposed,
        /// so the next panel shows them; this branch expects optionsGroup from an earlier enable.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                this.optionsGroup = new EmbossToolOptionsPanelGroup(optionsPanel, this);
            }
            else
            {
                SmtEmbossHandler.persistentDistance = this.optionsGroup.DistanceInput.Value;
                SmtEmbossHandler.persistentFilletRadius = this.optionsGroup.FilletRadiusInput.Value;
                SmtEmbossHandler.persistentDraftAngle = this.optionsGroup.DraftAngleInput.Value;

                this.optionsGroup.Dispose();
            }
        }

        public SmtEmbossHandler(IInteractionWindow window)
            : base(window)
        {
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            // Passes the new state on so the command handlers are set up or removed together with
            // it.
            set
            {
                base.IsEnabled = value;
                this.SetCommandHandlers(value);
            }
        }

        public ToolMode Mode
        {
            // Holding Alt reports SelectEdges without changing the stored mode, and releasing Alt
            // returns to the stored mode. IsValid and StartClick both read this getter.
            get
            {
                if (ModifierKeyHelper.IsPressed(Keys.Alt))
                    return ToolMode.SelectEdges;
                return this.mode;
            }
            set { this.mode = value; }
        }

        public override string Hint
        {
            get { return string.Empty; }
        }

        public override void StartClick(ILine cursorRay)
        {
            // If the scene module doesn't have the fix for empty selections, 
            // clear the selection manually when clicking in true whitespace
            if (IncubatorOptions.ClearSelectionInTrueWhitespace || this.CurrentContext.Preselection != null)
                this.Window.HandleSelection(this.CurrentContext);
            else if (!this.IsOverObject())
            {
                // In edge mode only the secondary selection is cleared, so the selected faces that
                // the edges depend on stay selected.
                if (this.Mode == ToolMode.SelectEdges)
                    this.CurrentContext.ClearSecondarySelection();
                else
                    this.Window.ResetSelection();
            }
        }

        /// <summary>
        /// Face mode accepts valid faces, and accepts edges only while initializing. Edge mode
        /// accepts only edges next to a selected face. Any other mode accepts nothing.
        /// </summary>
        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            INominalFace nomFace = target as INominalFace;
            INominalEdge nomEdge = target as INominalEdge;
            switch (this.Mode)
            {
                case ToolMode.SelectFaces:
                    if (IsValidFace(nomFace))
                        return true;

                    // Outside initialization, picking an edge in face mode is rejected.
                    if (initializing && IsValidEdge(nomEdge))
                        return true;

                    return false;

                case ToolMode.SelectEdges:
                    return IsValidEdge(nomEdge);

                default:
                    return false;
            }
        }

        /// <summary>
        /// A null here covers targets that are not faces, because the caller casts with as.
        /// </summary>
        private static bool IsValidFace(INominalFace nomFace)
        {
            if (nomFace == null)
                return false;

            return EmbossSheetMetalCommand.IsValidArgument(nomFace);
        }

        /// <summary>
        /// Scans the currently selected faces and returns true at the first face that contains this
        /// edge and has more than one edge in all.
        /// </summary>
        private bool IsValidEdge(INominalEdge nomEdge)
        {
            if (nomEdge == null)
                return false;

            foreach (INominalFace nomFace in this.CurrentContext.FilterSelection<INominalFace>())
            {
                if (nomFace.Edges.Contains(nomEdge) && nomFace.Edges.Count > 1) // make sure it's not a rounded corner
                    return true;
            }

            // Not adjacent to any selected faces
            return false;
        }

        /// <summary>
        /// The buttons use the same command names that SetCommandHandlers wires, so their clicks
        /// and check states reach the handlers below.
        /// </summary>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSmtEmbossSelectFaces"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSmtEmbossSelectEdges"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSmtEmbossComplete"));
        }

        /// <summary>
        /// Covers the three tool-guide buttons, the shift/offset choice and the two toggles; add is
        /// the value given to IsEnabled.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideSmtEmbossSelectFaces",
                this.ToolGuideSmtEmbossSelectFaces_Execute,
                this.ToolGuideSmtEmbossSelectFaces_Update,
                add);

            UICommandHelper.SetCommandHandlers("ToolGuideSmtEmbossSelectEdges",
                this.ToolGuideSmtEmbossSelectEdges_Execute,
                this.ToolGuideSmtEmbossSelectEdges_Update,
                add);

            UICommandHelper.SetCommandHandlers("ToolGuideSmtEmbossComplete",
                this.ToolGuideSmtEmbossComplete_Execute,
                this.ToolGuideSmtEmbossComplete_Update,
                add);

            UICommandHelper.SetCommandHandlers("SmtEmbossShiftFaces",
                this.smtEmbossShiftFaces_Execute,
                this.smtEmbossShiftFaces_Update,
                add);

            UICommandHelper.SetCommandHandlers("SmtEmbossOffsetFaces",
                this.smtEmbossOffsetFaces_Execute,
                this.smtEmbossOffsetFaces_Update,
                add);

            UICommandHelper.SetCommandHandlers("SmtEmbossRemoveTopFace",
                this.smtEmbossRemoveTopFace_Execute,
                this.smtEmbossRemoveTopFace_Update,
                add);

            UICommandHelper.SetCommandHandlers("SmtEmbossChamferHoles",
                this.smtEmbossChamferHoles_Execute,
                this.smtEmbossChamferHoles_Update,
                add);
        }

        /// <summary>
        /// Each handler below returns early unless this tool is active, so the handlers leave the
        /// tool's state alone while it is inactive.
        /// </summary>
        private void ToolGuideSmtEmbossSelectFaces_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            this.Mode = ToolMode.SelectFaces;
        }

        private void ToolGuideSmtEmbossSelectFaces_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            ((UICommand)sender).Checked = (this.Mode == ToolMode.SelectFaces);
        }

        private void ToolGuideSmtEmbossSelectEdges_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            this.Mode = ToolMode.SelectEdges;
        }

        private void ToolGuideSmtEmbossSelectEdges_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            ((UICommand)sender).Checked = (this.Mode == ToolMode.SelectEdges);
        }

        private void ToolGuideSmtEmbossComplete_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            this.DoEmboss();
        }

        /// <summary>
        /// The button is enabled only when the current selection yields emboss arguments. The faces
        /// and edges found here are discarded and fetched again in DoEmboss.
        /// </summary>
        private void ToolGuideSmtEmbossComplete_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            ICollection<INominalFace> faces;
            ICollection<INominalEdge> edges;
            ((UICommand)sender).Enabled = EmbossSheetMetalCommand.TryGetArguments(this.CurrentContext, out faces, out edges);
        }

        private void smtEmbossShiftFaces_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            // Shift and offset share one static field, so choosing one makes the other's Update
            // handler report unchecked.
            SmtEmbossHandler.thicknessTreatment = EmbossSheetMetalCommand.FormThicknessTreatment.ShiftFaces;
        }

        private void smtEmbossShiftFaces_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            ((UICommand)sender).Checked = (SmtEmbossHandler.thicknessTreatment == EmbossSheetMetalCommand.FormThicknessTreatment.ShiftFaces);
        }

        private void smtEmbossOffsetFaces_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            SmtEmbossHandler.thicknessTreatment = EmbossSheetMetalCommand.FormThicknessTreatment.OffsetFaces;
        }

        private void smtEmbossOffsetFaces_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            ((UICommand)sender).Checked = (SmtEmbossHandler.thicknessTreatment == EmbossSheetMetalCommand.FormThicknessTreatment.OffsetFaces);
        }

        private void smtEmbossRemoveTopFace_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            // Flips the static flag, and the new value carries into later tool sessions.
            SmtEmbossHandler.removeTopFaces = !SmtEmbossHandler.removeTopFaces;
        }

        private void smtEmbossRemoveTopFace_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            ((UICommand)sender).Checked = SmtEmbossHandler.removeTopFaces;
        }

        private void smtEmbossChamferHoles_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            SmtEmbossHandler.chamferHoles = !SmtEmbossHandler.chamferHoles;
        }

        private void smtEmbossChamferHoles_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            ((UICommand)sender).Checked = SmtEmbossHandler.chamferHoles;
        }

        /// <summary>
        /// Reads the live input values rather than the persistent statics, so edits not yet saved
        /// by a panel teardown still take effect.
        /// </summary>
        private void DoEmboss()
        {
            ICollection<INominalFace> faces;
            ICollection<INominalEdge> edges;
            if (!EmbossSheetMetalCommand.TryGetArguments(this.CurrentContext, out faces, out edges))
                return;

            EmbossSheetMetalCommand.EmbossOptions options = new EmbossSheetMetalCommand.EmbossOptions
            {
                Height = this.optionsGroup.DistanceInput.Value,
                DraftAngle = this.optionsGroup.DraftAngleInput.Value
            };

            double roundRadius = this.optionsGroup.FilletRadiusInput.Value;
            // The same radius feeds both the top and the bottom rounds.
            options.TopRoundRadius = new EmbossSheetMetalCommand.RoundRadius(roundRadius);
            options.BottomRoundRadius = new EmbossSheetMetalCommand.RoundRadius(roundRadius);

            options.ThicknessTreatment = SmtEmbossHandler.thicknessTreatment;
            options.RemoveTopFace = SmtEmbossHandler.removeTopFaces;
            options.ChamferHoles = SmtEmbossHandler.chamferHoles;

            // On success the tool returns to face mode with the selection reset for the next
            // emboss. On failure the selection and the mode stay as they were.
            if (Session.Current.ExecuteCommand(new EmbossSheetMetalCommand(this.Window, faces, edges, options)))
            {
                this.Mode = ToolMode.SelectFaces;
                this.Window.ResetSelection();
            }
        }

        private sealed partial class EmbossToolOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
            private readonly INumericInputOption distanceInput;
            private readonly INumericInputOption draftAngleInput;
            private readonly INumericInputOption filletRadiusInput;

            /// <summary>
            /// The incrementing index creates the inputs in the order distance, draft angle, fillet
            /// radius, and each one is seeded from its static value.
            /// </summary>
            public EmbossToolOptionsPanelGroup(IDynamicToolOptionsPanel panel, SmtEmbossHandler handler)
                : base(panel)
            {
                int index = 0;
                this.distanceInput = this.CreateTextInput(this.SubItems, OptionValueType.Length, () => Properties.Resources.SmtEmbossDistanceLabel, handler, index++);
                this.distanceInput.SetValue(SmtEmbossHandler.persistentDistance);
                this.draftAngleInput = this.CreateTextInput(this.SubItems, OptionValueType.Angle, () => Properties.Resources.SmtEmbossDraftAngleLabel, handler, index++);
                this.draftAngleInput.SetValue(SmtEmbossHandler.persistentDraftAngle);
                this.filletRadiusInput = this.CreateTextInput(this.SubItems, OptionValueType.Length, () => Properties.Resources.SmtEmbossRoundRadiusLabel, handler, index++);
                this.filletRadiusInput.SetValue(SmtEmbossHandler.persistentFilletRadius);
            }

            protected override string HeaderText
            {
                get { return Properties.Resources.GeneralOptionsGroup; }
            }

            public INumericInputOption DistanceInput
            {
                get { return this.distanceInput; }
            }

            public INumericInputOption FilletRadiusInput
            {
                get { return this.filletRadiusInput; }
            }

            public INumericInputOption DraftAngleInput
            {
                get { return this.draftAngleInput; }
            }

        }

        /// <summary>
        /// Shared across instances like the persistent inputs; the two bools below start false.
        /// </summary>
        private static EmbossSheetMetalCommand.FormThicknessTreatment thicknessTreatment = SmtEmbossHandler.DefaultThicknessTreatment;
        private static bool removeTopFaces;
        private static bool chamferHoles;

        /// <summary>
        /// The mode field starts as SelectFaces, the zero value of this enum.
        /// </summary>
        public enum ToolMode
        {
            SelectFaces,
            SelectEdges
        }
    }
}
