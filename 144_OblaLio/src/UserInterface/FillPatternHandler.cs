/*
 * Drives a fill-pattern tool by keeping two option groups, a main options panel group and a
 * primary (HUD) group, that each hold the same seven length inputs, and by building a fill pattern
 * generator from the current selection with those values. A change in either group copies all
 * seven values into the other and then rebuilds the pattern, and the generator always reads its
 * values from the main group. The fill type is static and set by three radio commands, and each
 * change shows either the spacing inputs (Grid, Offset) or the four offset inputs (Skewed). Static
 * persistent fields seed both groups when they are enabled and take the spacing and margin back
 * when they are disabled, while the offsets go back to zero. Each face generator build also
 * recomputes the margin curves that Render draws, that ResetPreview clears and that the undo state
 * carries.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UICommands;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    internal class FillPatternHandler : BasePatternHandler
    {
        /// <summary>
        /// Static, so every handler instance shares it and the selection survives between tool
        /// sessions; it starts as Grid.
        /// </summary>
        private static FillPatternType fillType = FillPatternType.Grid;

        /// <summary>
        /// Null until InitializePatternOptions runs with enable true; the public input properties
        /// below read from this group and throw NullReferenceException before then.
        /// </summary>
        private PatternOptionsGroup mainOptionsGroup;
        /// <summary>
        /// Null until InitializePrimaryOptions runs with enable true; EnableOptionsPanelControls,
        /// UpdateHudInputs and UpdateMainInputs check it for null before use.
        /// </summary>
        private HudPrimaryOptionsGroup primaryOptionsGroup;

        // default values for the input controls
        public const double DefaultXSpacing = 0.001;
        /// <summary>
        /// The persistent values are static: they seed both groups when a group is enabled, and the
        /// spacings and margin are written back from whichever group is disabled, so the group
        /// disabled last decides the next starting values.
        /// </summary>
        private static double persistentXSpacing = DefaultXSpacing;
        public const double DefaultYSpacing = 0.001;
        private static double persistentYSpacing = DefaultYSpacing;
        public const double DefaultMargin = 0.001;
        private static double persistentMargin = DefaultMargin;
        /// <summary>
        /// The four offsets are set back to this value on every disable, so unlike the spacings and
        /// margin they never carry over to the next session.
        /// </summary>
        public const double DefaultOffset = 0.0;
        private static double persistentRowXOffset = DefaultOffset;
        private static double persistentRowYOffset = DefaultOffset;
        private static double persistentColumnXOffset = DefaultOffset;
        private static double persistentColumnYOffset = DefaultOffset;

        /// <summary>
        /// Rebuilt in CreateFaceGenerator, drawn in Render, emptied in ResetPreview and carried
        /// through GetState and RestoreState; it starts as the shared empty collection so Render
        /// can iterate it before any build.
        /// </summary>
        ICollection<ITrimmedCurve> marginTrimmedCurves = EmptyCollection<ITrimmedCurve>.Default;

        public FillPatternHandler(BasePatternTool tool)
            : base(tool)
        {
        }

        /// <summary>
        /// The base fills the common fields first, then the margin curves are added so an undo can
        /// restore the drawn margin lines with the pattern.
        /// </summary>
        public override IPatternUndoState GetState()
        {
            FillPatternUndoState state = new FillPatternUndoState();
            GetBaseState(state);
            state.MarginTrimmedCurves = this.marginTrimmedCurves;

            return state;
        }

        /// <summary>
        /// Base state is restored first; if the state is not a FillPatternUndoState, the current
        /// margin curves are left as they are.
        /// </summary>
        public override void RestoreState(IPatternUndoState state)
        {
            base.RestoreState(state);

            FillPatternUndoState fpState = state as FillPatternUndoState;
            if (fpState == null)
            {
                return;
            }

            this.marginTrimmedCurves = fpState.MarginTrimmedCurves;
        }

        /// <summary>
        /// Any target that TryGetDirection can resolve is accepted; the resolved direction itself
        /// is discarded.
        /// </summary>
        protected override bool IsValidDirection(IEvaluation target)
        {
            Direction dir;
            return TryGetDirection(target, out dir);
        }

        /// <summary>
        /// Always false, whatever the direction or frame.
        /// </summary>
        protected override bool IsDirectionValidForObjectsBoundToPlane(Direction dir, IFrame noteFrame)
        {
            return false;
        }

        /// <summary>
        /// This handler produces no standard generator: it reports failure with a null generator,
        /// so patterns come from CreateFaceGenerator.
        /// </summary>
        protected override bool CreateStandardGenerator(out IPatternGenerator generator)
        {
            generator = null;
            return false;
        }

        /// <summary>
        /// Finds the design context for the faces, expands the selection to include holes and
        /// forms, and passes the spacings, margin and (for Skewed only) offsets to
        /// FillPatternGenerator. Afterwards the margin curves are rebuilt from the boundary of the
        /// bounding face it returns. The result is true whenever a generator was created, even if
        /// no margin curves could be computed.
        /// </summary>
        protected override bool CreateFaceGenerator(ICollection<INominalFace> nomFaces, bool updateCount, out ICollection<INominalEdge> imprintNomEdges, out IPatternGenerator generator)
        {
            IDesignContext context = DesignContextHelper.GetDesignContext(CurrentContext, nomFaces);
            if (context == null)
            {
                // Without a design context for the faces nothing can be built, so the failure
                // result is returned at once.
                return TryGetHelper.Failed(out imprintNomEdges, out generator);
            }
            var existingObjects = this.GetExpandedSelection(((IHasSelection)this.CurrentContext).Selection, BasePatternHandler.SelectionExpansionMode.HolesAndForms, true);
            INominalFace boundingFace;
            // The offsets stay null unless the type is Skewed, so Grid and Offset builds pass no
            // offsets at all.
            double? rowXOffset = null;
            double? rowYOffset = null;
            double? columnXOffset = null;
            double? columnYOffset = null;
            if (fillType == FillPatternType.Skewed)
            {
                rowXOffset = RowXOffsetInput.Value;
            }
            if (fillType == FillPatternType.Skewed)
            {
                rowYOffset = RowYOffsetInput.Value;
            }
            if (fillType == FillPatternType.Skewed)
            {
                columnXOffset = ColumnXOffsetInput.Value;
            }
            if (fillType == FillPatternType.Skewed)
            {
                columnYOffset = ColumnYOffsetInput.Value;
            }
            // Both spacing values are passed for every type, including Skewed, where their inputs
            // are hidden but still hold values.
            generator = FillPatternGenerator.TryCreateFromSelection(context.RootPart.Context,existingObjects,
                ((IHasSelection)this.CurrentContext).SecondarySelection,
                fillType,
                XSpacingInput.Value,
                YSpacingInput.Value,
                rowXOffset,
                rowYOffset,
                columnXOffset,
                columnYOffset,
                MarginInput.Value,
                out boundingFace, out imprintNomEdges);
            // A new list replaces the old curves before any check, so a failed build leaves
            // nothing for Render to draw.
            marginTrimmedCurves = new List<ITrimmedCurve>();
            ICollection<ITrimmedCurve> outerCurves;
            ICollection<ITrimmedCurve> innerCurves;
            // Margin curves are computed only when the generator, the bounding face and the
            // boundary extraction all succeed; no edges are excluded from the boundary.
            if (generator != null && boundingFace != null && PatternGeneratorHelper.TryGetBoundaryTrimmedCurves(boundingFace, imprintNomEdges, EmptyCollection<INominalEdge>.Default, out outerCurves, out innerCurves))
            {
                ICollection<ITrimmedCurve> trimmedCurves;
                // Outer loops are passed true and inner loops false; the results are appended
                // outer first, then inner.
                if (FillPatternGenerator.TryGetMarginTrimmedCurves(outerCurves, MarginInput.Value, true, out trimmedCurves))
                {
                    marginTrimmedCurves.AddRange(trimmedCurves);
                }
                if (FillPatternGenerator.TryGetMarginTrimmedCurves(innerCurves, MarginInput.Value, false, out trimmedCurves))
                {
                    marginTrimmedCurves.AddRange(trimmedCurves);
                }
            }

            return generator != null;
        }

        protected override bool ShowInvalidEntries
        {
            get { return false; }
        }

        /// <summary>
        /// The margin lines are drawn before the base content, and the base result is returned
        /// unchanged.
        /// </summary>
        public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            foreach (ITrimmedCurve curve in this.marginTrimmedCurves)
            {
                // Each curve is tessellated at the accuracy given by the current scene
                // tessellation quality.
                graphics.DrawLine(curve.GetPolyline((PolylineAccuracy)GraphicsSceneContext.TessellationQuality), LineAppearance.FillPatternMarginLine);
            }
            return base.Render(graphics, pixelSize, highLight);
        }

        /// <summary>
        /// The margin curves are cleared after the base reset so no stale margin lines are drawn
        /// once the preview is gone.
        /// </summary>
        protected override void ResetPreview()
        {
            base.ResetPreview();
            this.marginTrimmedCurves = EmptyCollection<ITrimmedCurve>.Default;
        }

        /// <summary>
        /// Faces must pass IsValidPatternableFace, composite face objects are accepted without a
        /// further check, and null or any other object is rejected.
        /// </summary>
        protected override bool IsPatternableObject(IEvaluation eval)
        {
            if (eval == null)
                return false;

            INominalFace face = eval as INominalFace;
            if (face != null)
            {
                return IsValidPatternableFace(face);
            }
            else if (eval is ICompositeFaceObject)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The direction hint is shown only in SelectDirection mode; every other mode shows the
        /// seed hint.
        /// </summary>
        public override string Hint
        {
            get
            {
                if (Mode == ToolMode.SelectDirection)
                {
                    return HintResources.FillPatternSelectDirection;
                }
                else
                {
                    return HintResources.FillPatternSelectSeed;
                }
            }
        }

        /// <summary>
        /// Group for the main options panel; its input fields stay null until AddInputControls
        /// runs, and AddRadioControls is called first so the radio buttons come before the inputs
        /// in SubItems.
        /// </summary>
        private sealed class PatternOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public INumericInputOption XSpacingInput;
            public INumericInputOption YSpacingInput;
            public INumericInputOption RowXOffsetInput;
            public INumericInputOption RowYOffsetInput;
            public INumericInputOption ColumnXOffsetInput;
            public INumericInputOption ColumnYOffsetInput;
            public INumericInputOption MarginInput;

            public PatternOptionsGroup(IDynamicToolOptionsPanel panel)
                : base(panel)
            {
            }

            public void AddRadioControls()
            {
                SubItems.Add(CreateLabel(() => Resources.PatternTypeLabel));
                SubItems.AddRange(
                    CreateRadioButtons(new string[] { "FillPatternGrid", "FillPatternOffset", "FillPatternSkewed" }));
            }

            /// <summary>
            /// Adds a spacer, then the seven inputs; only the four offset inputs allow negative
            /// values, and the minimum values are set later by InitializePatternOptions.
            /// </summary>
            public void AddInputControls(BasePatternHandler handler)
            {
                SubItems.Add(CreateVerticalSpacer(10));

                // The id grows by one per input, so the ids follow the creation order: X spacing
                // 0, Y spacing 1, row X 2, row Y 3, column X 4, column Y 5, margin 6.
                int id = 0;
                XSpacingInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.PatternXSpacingLabel, handler, id++, 0, false, false);
                YSpacingInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.PatternYSpacingLabel, handler, id++, 0, false, false);
                RowXOffsetInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.PatternRowXOffsetLabel, handler, id++, 0, false, false);
                RowXOffsetInput.LengthFormatOptions |= LengthFormatOptions.AllowNegative;
                RowYOffsetInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.PatternRowYOffsetLabel, handler, id++, 0, false, false);
                RowYOffsetInput.LengthFormatOptions |= LengthFormatOptions.AllowNegative;
                ColumnXOffsetInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.PatternColumnXOffsetLabel, handler, id++, 0, false, false);
                ColumnXOffsetInput.LengthFormatOptions |= LengthFormatOptions.AllowNegative;
                ColumnYOffsetInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.PatternColumnYOffsetLabel, handler, id++, 0, false, false);
                ColumnYOffsetInput.LengthFormatOptions |= LengthFormatOptions.AllowNegative;
                MarginInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.PatternMarginLabel, handler, id++, 0, false, false);
            }

            protected override string HeaderText
            {
                get { return Resources.GeneralOptionsGroup; }
            }
        }

        /// <summary>
        /// Group for the primary (HUD) panel with the same seven inputs and no header text.
        /// </summary>
        private sealed class HudPrimaryOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public INumericInputOption XSpacingInput;
            public INumericInputOption YSpacingInput;
            public INumericInputOption RowXOffsetInput;
            public INumericInputOption RowYOffsetInput;
            public INumericInputOption ColumnXOffsetInput;
            public INumericInputOption ColumnYOffsetInput;
            public INumericInputOption MarginInput;

            public HudPrimaryOptionsGroup(IDynamicToolOptionsPanel primaryOptionsPanel)
                : base(primaryOptionsPanel)
            {
            }

            public void AddInputControls(BasePatternHandler handler)
            {
                // Ids start at 100, so the seven inputs get 100 to 106 and stay apart from the
                // main group's 0 to 6.
                int id = 100;
                // The two spacing inputs have empty labels and are each bound to a registered UI
                // command; the other five inputs are built as in the main group.
                UICommand xCmd = UICommandHelper.AddCommand("FillPatternXSpacing", string.Empty);
                XSpacingInput = CreateTextInput(SubItems, OptionValueType.Length, () => string.Empty, handler, id++, 0, false, false, null, xCmd);
                UICommand yCmd = UICommandHelper.AddCommand("FillPatternYSpacing", string.Empty);
                YSpacingInput = CreateTextInput(SubItems, OptionValueType.Length, () => string.Empty, handler, id++, 0, false, false, null, yCmd);
                RowXOffsetInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.PatternRowXOffsetLabel, handler, id++, 0, false, false);
                RowXOffsetInput.LengthFormatOptions |= LengthFormatOptions.AllowNegative;
                RowYOffsetInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.PatternRowYOffsetLabel, handler, id++, 0, false, false);
                RowYOffsetInput.LengthFormatOptions |= LengthFormatOptions.AllowNegative;
                ColumnXOffsetInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.PatternColumnXOffsetLabel, handler, id++, 0, false, false);
                ColumnXOffsetInput.LengthFormatOptions |= LengthFormatOptions.AllowNegative;
                ColumnYOffsetInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.PatternColumnYOffsetLabel, handler, id++, 0, false, false);
                ColumnYOffsetInput.LengthFormatOptions |= LengthFormatOptions.AllowNegative;
                MarginInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.PatternMarginLabel, handler, id++, 0, false, false);
            }

            protected override string HeaderText
            {
                get { return string.Empty; }
            }
        }

        /// <summary>
        /// Each of these properties reads from the main group only, so the generator sees HUD edits
        /// only after UpdateMainInputs has copied them over.
        /// </summary>
        public INumericInputOption XSpacingInput
        {
            get { return mainOptionsGroup.XSpacingInput; }
        }

        public INumericInputOption YSpacingInput
        {
            get { return mainOptionsGroup.YSpacingInput; }
        }

        public INumericInputOption RowXOffsetInput
        {
            get { return mainOptionsGroup.RowXOffsetInput; }
        }

        public INumericInputOption RowYOffsetInput
        {
            get { return mainOptionsGroup.RowYOffsetInput; }
        }

        public INumericInputOption ColumnXOffsetInput
        {
            get { return mainOptionsGroup.ColumnXOffsetInput; }
        }

        public INumericInputOption ColumnYOffsetInput
        {
            get { return mainOptionsGroup.ColumnYOffsetInput; }
        }

        public INumericInputOption MarginInput
        {
            get { return mainOptionsGroup.MarginInput; }
        }

        /// <summary>
        /// Builds or tears down the main group, then attaches or detaches the handlers of the three
        /// fill type commands according to enable.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            this.InitializePatternOptions(optionsPanel, enable);

            UICommandHelper.SetCommandHandlers("FillPatternGrid",
                new UICommandEventHandler(patternFillTypeGridCommand_Execute),
                patternFillTypeGridCommand_Update,
                enable);
            UICommandHelper.SetCommandHandlers("FillPatternOffset",
                new UICommandEventHandler(patternFillTypeOffsetCommand_Execute),
                patternFillTypeOffsetCommand_Update,
                enable);
            UICommandHelper.SetCommandHandlers("FillPatternSkewed",
               new UICommandEventHandler(patternFillTypeSkewedCommand_Execute),
               patternFillTypeSkewedCommand_Update,
               enable);

        }

        /// <summary>
        /// On enable it builds the group, seeds the values, sets the spacing and margin minimums to
        /// the fit tolerance, applies visibility and hooks Loaded. On disable it saves the spacings
        /// and margin, resets the offsets, unhooks Loaded and disposes the group. Calling disable
        /// before enable would hit a null mainOptionsGroup.
        /// </summary>
        private void InitializePatternOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                mainOptionsGroup = new PatternOptionsGroup(optionsPanel);
                mainOptionsGroup.AddRadioControls();
                mainOptionsGroup.AddInputControls(this);
                // The values are seeded before ValueChanged is hooked further down, so seeding
                // does not run optionsGroup_ValueChanged.
                mainOptionsGroup.XSpacingInput.SetValue(persistentXSpacing);
                mainOptionsGroup.XSpacingInput.MinimumValue = Accuracy.FitTolerance;
                mainOptionsGroup.YSpacingInput.SetValue(persistentYSpacing);
                mainOptionsGroup.YSpacingInput.MinimumValue = Accuracy.FitTolerance;
                mainOptionsGroup.MarginInput.SetValue(persistentMargin);
                mainOptionsGroup.MarginInput.MinimumValue = Accuracy.FitTolerance;
                mainOptionsGroup.RowXOffsetInput.SetValue(persistentRowXOffset);
                mainOptionsGroup.RowYOffsetInput.SetValue(persistentRowYOffset);
                mainOptionsGroup.ColumnXOffsetInput.SetValue(persistentColumnXOffset);
                mainOptionsGroup.ColumnYOffsetInput.SetValue(persistentColumnYOffset);
                EnableOptionsPanelControls();
                optionsPanel.Loaded += optionsPanel_Loaded;
            }
            else
            {
                // Only the spacings and margin are saved; the offsets are reset, so the next
                // enable starts them at zero.
                persistentXSpacing = mainOptionsGroup.XSpacingInput.Value;
                persistentYSpacing = mainOptionsGroup.YSpacingInput.Value;
                persistentMargin = mainOptionsGroup.MarginInput.Value;
                persistentRowXOffset = DefaultOffset;
                persistentRowYOffset = DefaultOffset;
                persistentColumnXOffset = DefaultOffset;
                persistentColumnYOffset = DefaultOffset;
                optionsPanel.Loaded -= optionsPanel_Loaded;
                mainOptionsGroup.Dispose();
            }

            if (enable)
            {
                // The ValueChanged handler is attached only after the group is seeded.
                mainOptionsGroup.ValueChanged += optionsGroup_ValueChanged;
            }
            else
            {
                mainOptionsGroup.ValueChanged -= optionsGroup_ValueChanged;
            }
        }

        /// <summary>
        /// Ignored while the tool is inactive; otherwise it sets the type, updates which inputs are
        /// shown, then rebuilds the pattern with true, where value edits pass false.
        /// </summary>
        private void patternFillTypeGridCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            fillType = FillPatternType.Grid;
            EnableOptionsPanelControls();
            UpdatePattern(true);
        }

        /// <summary>
        /// Keeps the radio button checked state in step with the static fill type.
        /// </summary>
        private void patternFillTypeGridCommand_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;
            ((UICommand)sender).Checked = fillType == FillPatternType.Grid;
        }

        /// <summary>
        /// Same steps as the Grid command, for the Offset type.
        /// </summary>
        private void patternFillTypeOffsetCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            fillType = FillPatternType.Offset;
            EnableOptionsPanelControls();
            UpdatePattern(true);
        }

        private void patternFillTypeOffsetCommand_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;
            ((UICommand)sender).Checked = fillType == FillPatternType.Offset;
        }

        /// <summary>
        /// Same steps as the Grid command, for the Skewed type, which shows the offset inputs
        /// instead of the spacings.
        /// </summary>
        private void patternFillTypeSkewedCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            fillType = FillPatternType.Skewed;
            EnableOptionsPanelControls();
            UpdatePattern(true);
        }

        private void patternFillTypeSkewedCommand_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;
            ((UICommand)sender).Checked = fillType == FillPatternType.Skewed;
        }

        /// <summary>
        /// Copies the main values into the HUD group first, so both show the same numbers, then
        /// rebuilds the pattern.
        /// </summary>
        private void optionsGroup_ValueChanged(object sender, System.EventArgs e)
        {
            this.UpdateHudInputs();
            this.UpdatePattern(false);
        }

        /// <summary>
        /// Copies the HUD values into the main group before rebuilding, because the generator reads
        /// its inputs from the main group.
        /// </summary>
        private void hudOptionsGroup_ValueChanged(object sender, System.EventArgs e)
        {
            this.UpdateMainInputs();
            this.UpdatePattern(false);
        }

        /// <summary>
        /// When a panel finishes loading, visibility is applied again and the transient scene is
        /// redrawn.
        /// </summary>
        private void optionsPanel_Loaded(object sender, System.EventArgs e)
        {
            this.EnableOptionsPanelControls();
            this.Window.UpdateScenes(UpdateSceneType.Transient, false, false);
        }

        /// <summary>
        /// Grid and Offset show the two spacings and hide the four offsets, and Skewed does the
        /// reverse; the margin input is never changed here. Each group present is updated and
        /// refreshed, and a null group is skipped.
        /// </summary>
        private void EnableOptionsPanelControls()
        {
            if (this.primaryOptionsGroup != null)
            {
                this.primaryOptionsGroup.XSpacingInput.Visible = fillType == FillPatternType.Grid || fillType == FillPatternType.Offset;
                this.primaryOptionsGroup.YSpacingInput.Visible = fillType == FillPatternType.Grid || fillType == FillPatternType.Offset;
                this.primaryOptionsGroup.RowXOffsetInput.Visible = fillType == FillPatternType.Skewed;
                this.primaryOptionsGroup.RowYOffsetInput.Visible = fillType == FillPatternType.Skewed;
                this.primaryOptionsGroup.ColumnXOffsetInput.Visible = fillType == FillPatternType.Skewed;
                this.primaryOptionsGroup.ColumnYOffsetInput.Visible = fillType == FillPatternType.Skewed;
                this.primaryOptionsGroup.Refresh();
            }
            if (this.mainOptionsGroup != null)
            {
                this.mainOptionsGroup.XSpacingInput.Visible = fillType == FillPatternType.Grid || fillType == FillPatternType.Offset;
                this.mainOptionsGroup.YSpacingInput.Visible = fillType == FillPatternType.Grid || fillType == FillPatternType.Offset;
                this.mainOptionsGroup.RowXOffsetInput.Visible = fillType == FillPatternType.Skewed;
                this.mainOptionsGroup.RowYOffsetInput.Visible = fillType == FillPatternType.Skewed;
                this.mainOptionsGroup.ColumnXOffsetInput.Visible = fillType == FillPatternType.Skewed;
                this.mainOptionsGroup.ColumnYOffsetInput.Visible = fillType == FillPatternType.Skewed;
                this.mainOptionsGroup.Refresh();
            }
        }

        /// <summary>
        /// Does nothing unless both groups exist; otherwise it copies all seven values from main to
        /// HUD.
        /// </summary>
        private void UpdateHudInputs()
        {
            if (this.primaryOptionsGroup == null)
            {
                return;
            }
            if (this.mainOptionsGroup == null)
            {
                return;
            }
            
            this.primaryOptionsGroup.XSpacingInput.SetValue(this.mainOptionsGroup.XSpacingInput.Value);
            this.primaryOptionsGroup.YSpacingInput.SetValue(this.mainOptionsGroup.YSpacingInput.Value);
            this.primaryOptionsGroup.RowXOffsetInput.SetValue(this.mainOptionsGroup.RowXOffsetInput.Value);
            this.primaryOptionsGroup.RowYOffsetInput.SetValue(this.mainOptionsGroup.RowYOffsetInput.Value);
            this.primaryOptionsGroup.ColumnXOffsetInput.SetValue(this.mainOptionsGroup.ColumnXOffsetInput.Value);
            this.primaryOptionsGroup.ColumnYOffsetInput.SetValue(this.mainOptionsGroup.ColumnYOffsetInput.Value);
            this.primaryOptionsGroup.MarginInput.SetValue(this.mainOptionsGroup.MarginInput.Value);
        }

        /// <summary>
        /// The reverse of UpdateHudInputs: all seven values go from the HUD group to the main
        /// group, and only when both exist.
        /// </summary>
        private void UpdateMainInputs()
        {
            if (this.primaryOptionsGroup == null)
            {
                return;
            }
            if (this.mainOptionsGroup == null)
            {
                return;
            }

            this.mainOptionsGroup.XSpacingInput.SetValue(this.primaryOptionsGroup.XSpacingInput.Value);
            this.mainOptionsGroup.YSpacingInput.SetValue(this.primaryOptionsGroup.YSpacingInput.Value);
            this.mainOptionsGroup.RowXOffsetInput.SetValue(this.primaryOptionsGroup.RowXOffsetInput.Value);
            this.mainOptionsGroup.RowYOffsetInput.SetValue(this.primaryOptionsGroup.RowYOffsetInput.Value);
            this.mainOptionsGroup.ColumnXOffsetInput.SetValue(this.primaryOptionsGroup.ColumnXOffsetInput.Value);
            this.mainOptionsGroup.ColumnYOffsetInput.SetValue(this.primaryOptionsGroup.ColumnYOffsetInput.Value);
            this.mainOptionsGroup.MarginInput.SetValue(this.primaryOptionsGroup.MarginInput.Value);
        }

        /// <summary>
        /// Same setup and teardown as InitializePatternOptions, but for the HUD group; its disable
        /// path also writes the persistent spacings and margin.
        /// </summary>
        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            if (enable)
            {
                this.primaryOptionsGroup = new HudPrimaryOptionsGroup(primaryOptionsPanel);
                this.primaryOptionsGroup.AddInputControls(this);
                this.primaryOptionsGroup.XSpacingInput.SetValue(persistentXSpacing);
                this.primaryOptionsGroup.XSpacingInput.MinimumValue = Accuracy.FitTolerance;
                this.primaryOptionsGroup.YSpacingInput.SetValue(persistentYSpacing);
                this.primaryOptionsGroup.YSpacingInput.MinimumValue = Accuracy.FitTolerance;
                this.primaryOptionsGroup.MarginInput.SetValue(persistentMargin);
                this.primaryOptionsGroup.MarginInput.MinimumValue = Accuracy.FitTolerance;
                this.primaryOptionsGroup.RowXOffsetInput.SetValue(persistentRowXOffset);
                this.primaryOptionsGroup.RowYOffsetInput.SetValue(persistentRowYOffset);
                this.primaryOptionsGroup.ColumnXOffsetInput.SetValue(persistentColumnXOffset);
                this.primaryOptionsGroup.ColumnYOffsetInput.SetValue(persistentColumnYOffset);
                this.EnableOptionsPanelControls();
                primaryOptionsPanel.Loaded += optionsPanel_Loaded;
            }
            else
            {
                persistentXSpacing = this.primaryOptionsGroup.XSpacingInput.Value;
                persistentYSpacing = this.primaryOptionsGroup.YSpacingInput.Value;
                persistentMargin = this.primaryOptionsGroup.MarginInput.Value;
                persistentRowXOffset = DefaultOffset;
                persistentRowYOffset = DefaultOffset;
                persistentColumnXOffset = DefaultOffset;
                persistentColumnYOffset = DefaultOffset;
                primaryOptionsPanel.Loaded -= optionsPanel_Loaded;
                this.primaryOptionsGroup.Dispose();
            }
            // The ValueChanged handler is attached only after the HUD group is seeded, as in the
            // main group.
            if (enable)
            {
                this.primaryOptionsGroup.ValueChanged += hudOptionsGroup_ValueChanged;
            }
            else
            {
                this.primaryOptionsGroup.ValueChanged -= hudOptionsGroup_ValueChanged;
            }
        }
    }
}
