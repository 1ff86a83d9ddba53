/*
 * Event handlers behind the annotation commands: each Update handler refreshes a command's
 * Checked, Enabled or Visible state from the active window, active tool, selection and options.
 * Each Execute handler acts on that same state, most often by starting a tool through
 * SetToolCommand.Execute with the command's Text and a SetToolOperation. Most handlers cast sender
 * to UICommand, which throws InvalidCastException for any other sender. The GDT tracking handlers
 * keep one master flag and two sub-flags on the window, and they apply dimming only while the
 * master flag is on. The tolerance and arrow-style handlers forward a fixed enum value to
 * DimensionTool or the annotation dispatcher, and the arrow-style Update handlers check the
 * command whose style matches the style read from the current selection.
 */
using OblaLio.Drawing;
using OblaLio.UserInterface;
using System;
using System.ComponentModel;
using System.Linq;

namespace OblaLio
{
    using Component = System.ComponentModel.Component;
    public partial class CoreCommandContainer : Component
    {
        /// <summary>
        /// Picks one of two ways to compute the datum-symbol command state, depending on the legacy
        /// test below.
        /// </summary>
        void insertDatumSymbolCommand_Update(object sender, EventArgs e)
        {
            for (; ; )
            {
                OblaLio.UICommands.UICommand isOldUI = (OblaLio.UICommands.UICommand)sender;
                // When LegacyBehavior.IsLegacy(1.284) is true, the state is set through
                // CreateNoteCommandUpdateByMode with the CreateAndEditDatumSymbol mode, and the
                // checks below are skipped.
                if (LegacyBehavior.IsLegacy(1.284))
                {
                    CreateNoteCommandUpdateByMode(isOldUI, NotesEditToolMode.CreateAndEditDatumSymbol);
                    return;
                }
                isOldUI.Checked = ActiveTool is DatumFeatureSymbolTool;

                // Enabled needs annotation tools to be on and the geometry to be non-empty, the
                // same rule used by the bolt-circle and GDT tracking commands.
                isOldUI.Enabled = AnnotationToolsEnabled && !UpdateInfo.IsGeometryEmpty;
                return;
            }
        }

        /// <summary>
        /// Starts a DatumFeatureSymbolTool in CreateNewDatumFeatureSymbolOnly mode as a new
        /// operation only when SingleSelection is an IDatumFeature; with no selection or another
        /// type, nothing happens. ActiveWindow and its RootContext must be non-null, which are the
        /// cases showDatumFeatureSymbolCommand_Update rules out before enabling the command.
        /// </summary>
        private void showDatumFeatureSymbolCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            for (; ; )
            {
                // RootContext is cast, not tested, so a context that does not implement
                // IHasSelection throws InvalidCastException.
                if (((IHasSelection)ActiveWindow.RootContext).SingleSelection
                    is IDatumFeature selectedDatumFeature)
                {
                    OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                    OblaLio.Commands.SetToolCommand.Execute(ActiveWindow,
                        new DatumFeatureSymbolTool(ActiveWindow, DatumFeatureSymbolToolMode.CreateNewDatumFeatureSymbolOnly), command.Text, SetToolOperation.NewOperation);
                }
                return;
            }
        }

        /// <summary>
        /// Disables the command when there is no window or root context, so the cast below never
        /// reaches a null context. Otherwise Enabled mirrors the test that
        /// showDatumFeatureSymbolCommand_Execute uses to decide whether to start the tool.
        /// </summary>
        private void showDatumFeatureSymbolCommand_Update(object sender, EventArgs e)
        {
            for (; ; )
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                if (ActiveWindow is null
                    || ActiveWindow.RootContext is null)
                {
                    command.Enabled = false;
                    return;
                }
                command.Enabled = ((IHasSelection)ActiveWindow.RootContext).SingleSelection is IDatumFeature;
                return;
            }
        }

        /// <summary>
        /// Same pattern for BasicDimensionsTool, but here the tool is constructed with the selected
        /// IFeature. Nothing happens unless SingleSelection is an IFeature, and ActiveWindow and
        /// RootContext must be non-null.
        /// </summary>
        private void showBasicDimensionsCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            for (; ; )
            {
                if (((IHasSelection)ActiveWindow.RootContext).SingleSelection is IFeature selectedFeature)
                {
                    OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                    OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new BasicDimensionsTool(ActiveWindow,
                            ((IHasSelection)ActiveWindow.RootContext).SingleSelection as IFeature), command.Text,
                        SetToolOperation.NewOperation);
                }

                return;
            }
        }

        /// <summary>
        /// Mirrors showBasicDimensionsCommand_Execute: enabled only when a window and a root
        /// context exist and SingleSelection is an IFeature.
        /// </summary>
        private void showBasicDimensionsCommand_Update(object sender, EventArgs e)
        {
            for (; ; )
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                if (ActiveWindow is null
                    || ActiveWindow.RootContext is null)
                {
                    command.Enabled = false;
                    return;
                }
                command.Enabled = ((IHasSelection)ActiveWindow.RootContext).SingleSelection is IFeature;
                return;
            }
        }

        /// <summary>
        /// Visibility follows IncubatorOptions.GDTTools.
        /// </summary>
        private void decodeGDTCommand_Update(object sender, EventArgs e)
        {
            for (;;)
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                // While the option is on, the command is shown, and Checked and Enabled are
                // refreshed on every update.
                if (IncubatorOptions.GDTTools)
                {
                    // Visible is written only when it differs from the wanted value.
                    if (!command.Visible)
                        command.Visible = true;
                    command.Checked = ActiveTool is GDTDecodingTool;
                    command.Enabled = AnnotationToolsEnabled;
                }
                else
                {
                    // When the option is off, Checked and Enabled are cleared only at the moment
                    // the command turns from visible to hidden. While it stays hidden, later
                    // updates change nothing.
                    if (command.Visible)
                    {
                        command.Visible = false;
                        command.Checked = false;
                        command.Enabled = false;
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Has no guard on ActiveWindow. Starts a GDTDecodingTool as a new operation, which
        /// decodeGDTCommand_Update then reports as Checked while it is the active tool.
        /// </summary>
        private void decodeGDTCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new GDTDecodingTool(ActiveWindow), command.Text, SetToolOperation.NewOperation);
        }

        /// <summary>
        /// Toggles the window's master TrackGdtEncoding flag and keeps dimming in step with it.
        /// Turning it on applies dimming for each sub-flag that is set; turning it off clears only
        /// the dimming that is currently on. Example: with TrackGdtEncodedSymbols true and
        /// TrackGdtEncodedFaces false, switching on calls only SetDimEncodedSymbols(true, true).
        /// Switching back off with DimEncodedSymbols true calls only SetDimEncodedSymbols(false,
        /// true).
        /// </summary>
        private void trackGdtEncodingCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            for (;;)
            {
                // The flag is flipped first, so the test below reads the new value.
                ActiveWindow.TrackGdtEncoding = !ActiveWindow.TrackGdtEncoding;
                if (ActiveWindow.TrackGdtEncoding)
                {
                    if (ActiveWindow.TrackGdtEncodedSymbols)
                        ActiveWindow.SetDimEncodedSymbols(true, true);
                    if (ActiveWindow.TrackGdtEncodedFaces)
                        ActiveWindow.SetDimEncodedFaces(true, true);
                }
                else
                {
                    // The off path tests DimEncodedSymbols and DimEncodedFaces, not the Track
                    // sub-flags. The sub-flags are left unchanged, so the next switch-on restores
                    // the same dimming.
                    if (ActiveWindow.DimEncodedSymbols)
                        ActiveWindow.SetDimEncodedSymbols(false, true);
                    if (ActiveWindow.DimEncodedFaces)
                        ActiveWindow.SetDimEncodedFaces(false, true);
                }
                return;
            }
        }

        /// <summary>
        /// With no window, returns at once and leaves the command's previous state. Otherwise shows
        /// the command, checks it from TrackGdtEncoding, and enables it when annotation tools are
        /// on and the geometry is not empty.
        /// </summary>
        private void trackGdtEncodingCommand_Update(object sender, EventArgs e)
        {
            for (;;)
            {
                if (ActiveWindow is null)
                    return;
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                if (!command.Visible)
                    command.Visible = true;
                command.Checked = ActiveWindow.TrackGdtEncoding;
                command.Enabled = AnnotationToolsEnabled && !UpdateInfo.IsGeometryEmpty;
                return;
            }
        }

        /// <summary>
        /// Flips the faces sub-flag. Dimming changes at once only while TrackGdtEncoding is on;
        /// otherwise the new value is just stored, and trackGdtEncodingCommand_Execute applies it
        /// when tracking is switched on.
        /// </summary>
        private void dimEncodedFacesCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            for (;;)
            {
                ActiveWindow.TrackGdtEncodedFaces = !ActiveWindow.TrackGdtEncodedFaces;
                if (ActiveWindow.TrackGdtEncoding)
                    ActiveWindow.SetDimEncodedFaces(ActiveWindow.TrackGdtEncodedFaces, true);
                return;
            }
        }

        /// <summary>
        /// Same pattern as the tracking update. Checked shows the stored faces sub-flag, which can
        /// be true while tracking is off and nothing is dimmed.
        /// </summary>
        private void dimEncodedFacesCommand_Update(object sender, EventArgs e)
        {
            for (;;)
            {
                if (ActiveWindow is null)
                    return;
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                if (!command.Visible)
                    command.Visible = true;
                command.Checked = ActiveWindow.TrackGdtEncodedFaces;
                command.Enabled = AnnotationToolsEnabled && !UpdateInfo.IsGeometryEmpty;
                return;
            }
        }

        /// <summary>
        /// Symbol counterpart of dimEncodedFacesCommand_Execute: the sub-flag is always flipped,
        /// but it is applied only while tracking is on.
        /// </summary>
        private void dimEncodedSymbolsCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            for (;;)
            {
                ActiveWindow.TrackGdtEncodedSymbols = !ActiveWindow.TrackGdtEncodedSymbols;
                if (ActiveWindow.TrackGdtEncoding)
                    ActiveWindow.SetDimEncodedSymbols(ActiveWindow.TrackGdtEncodedSymbols, true);
                return;
            }
        }

        /// <summary>
        /// Same as the faces update, reading TrackGdtEncodedSymbols instead.
        /// </summary>
        private void dimEncodedSymbolsCommand_Update(object sender, EventArgs e)
        {
            for (;;)
            {
                if (ActiveWindow is null)
                    return;
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                if (!command.Visible)
                    command.Visible = true;
                command.Checked = ActiveWindow.TrackGdtEncodedSymbols;
                command.Enabled = AnnotationToolsEnabled && !UpdateInfo.IsGeometryEmpty;
                return;
            }
        }

        /// <summary>
        /// Toggles ShowAllAnnotations from its current value. ActiveWindow is read once into a
        /// local, so the read and the write act on the same window object.
        /// </summary>
        private void showAllAnnotationsCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            var activeWindow = ActiveWindow;
            activeWindow.SetShowAllAnnotations(!activeWindow.ShowAllAnnotations, true);
        }

        /// <summary>
        /// Returns without any change when there is no window. The command is disabled in any
        /// IDrawingWindow and enabled otherwise, with Checked mirroring ShowAllAnnotations.
        /// </summary>
        private void showAllAnnotationsCommand_Update(object sender, EventArgs e)
        {
            for (;;)
            {
                if (ActiveWindow is null)
                    return;
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                if (!command.Visible)
                    command.Visible = true;
                command.Checked = ActiveWindow.ShowAllAnnotations;
                command.Enabled = !(ActiveWindow is IDrawingWindow);
                return;
            }
        }

        /// <summary>
        /// Starts a CenterLineTool as a new operation; insertCenterLineCommand_Update checks the
        /// command while that tool is active.
        /// </summary>
        private void insertCenterLineCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow,
                new CenterLineTool(ActiveWindow), command.Text, SetToolOperation.NewOperation);
        }

        /// <summary>
        /// Checked is set before the sheet test, so it reflects the active tool even when the
        /// command ends up disabled.
        /// </summary>
        private void insertCenterLineCommand_Update(object sender, EventArgs e)
        {
            for (; ; )
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                command.Checked = ActiveTool is CenterLineTool;
                // A null result from TryGetSheet, or a deleted sheet, disables the command.
                IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet(ActiveWindow);
                if (sheet is null || sheet.IsDeleted)
                {
                    command.Enabled = false;
                }
                else
                {
                    // With a live sheet, either geometry or sketch content is enough. Example:
                    // IsGeometryEmpty true and IsSketchEmpty false gives false || true, so the
                    // command is enabled; only when both are empty is it disabled.
                    command.Enabled = !UpdateInfo.IsGeometryEmpty || !UpdateInfo.IsSketchEmpty;
                }
                return;
            }
        }

        /// <summary>
        /// Starts a BoltCircleEditTool as a new operation.
        /// </summary>
        private void createBoltCircleCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow,
                new BoltCircleEditTool(ActiveWindow), command.Text, SetToolOperation.NewOperation);
        }

        /// <summary>
        /// Enabled needs annotation tools to be on and the geometry to be non-empty; Checked
        /// follows whether BoltCircleEditTool is the active tool.
        /// </summary>
        private void createBoltCircleCommand_Update(object sender, EventArgs e)
        {
            for (; ; )
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                command.Enabled = AnnotationToolsEnabled && !UpdateInfo.IsGeometryEmpty;
                command.Checked = ActiveTool is BoltCircleEditTool;

                return;
            }
        }

        /// <summary>
        /// Each tolerance Execute handler forwards sender, e and ActiveWindow to
        /// DimensionTool.ChangeToleranceType with one fixed DimensionToleranceType; this one passes
        /// Basic.
        /// </summary>
        private void toleranceBasicCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            DimensionTool.ChangeToleranceType(sender, e, ActiveWindow, DimensionToleranceType.Basic);
        }

        private void toleranceCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
        }

        /// <summary>
        /// The state of this command is computed by DimensionTool.ToleranceTypeCommandUpdate from
        /// the sender and ActiveWindow.
        /// </summary>
        private void toleranceCommand_Update(object sender, EventArgs e)
        {
            DimensionTool.ToleranceTypeCommandUpdate(sender, e, ActiveWindow);
        }

        private void toleranceLimitsCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            DimensionTool.ChangeToleranceType(sender, e, ActiveWindow, DimensionToleranceType.LimitDimensions);
        }

        private void toleranceNoneCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            DimensionTool.ChangeToleranceType(sender, e, ActiveWindow, DimensionToleranceType.NoTolerance);
        }

        private void tolerancePlusMinusCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            // The plus-minus command maps to LinearLimitsDeviations.
            DimensionTool.ChangeToleranceType(sender, e, ActiveWindow, DimensionToleranceType.LinearLimitsDeviations);
        }

        private void tolerancePlusMinusSymmetricCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            // The symmetric plus-minus command maps to SymmetricalLinearDeviations.
            DimensionTool.ChangeToleranceType(sender, e, ActiveWindow, DimensionToleranceType.SymmetricalLinearDeviations);
        }

        private void toleranceMaxCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            DimensionTool.ChangeToleranceType(sender, e, ActiveWindow, DimensionToleranceType.Maximum);
        }

        private void toleranceMinCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            DimensionTool.ChangeToleranceType(sender, e, ActiveWindow, DimensionToleranceType.Minimum);
        }

        private void toleranceLimitsAndFitsCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            // The limits-and-fits command maps to LimitsandFits.
            DimensionTool.ChangeToleranceType(sender, e, ActiveWindow, DimensionToleranceType.LimitsandFits);
        }

        // Leaders
        private void noteLeaderCommand_Update(object sender, EventArgs e)
        {
            for (;;)
            {
                // With a NotesEditTool active, Checked is always cleared and Enabled depends on
                // the selected notes. Otherwise Checked follows whether NoteLeaderTool is active,
                // and Enabled follows AnnotationToolsEnabled.
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                var tool = ActiveTool as NotesEditTool;
                if (tool != null)
                {
                    command.Checked = false;
                    // The command is disabled when the first selected note is an IOccurrence or
                    // ITableNote, or when any selected note's Parent is an IDimensionPresentation
                    // with a non-null DimensionProxy. Only the first note is tested for type. With
                    // no selected notes, the whole test is skipped and Enabled follows
                    // AnnotationToolsEnabled.
                    if (tool.SelectedNotes.Length > 0)
                        if (tool.SelectedNotes[0] is IOccurrence || tool.SelectedNotes[0] is Annotations.ITableNote ||
                            tool.SelectedNotes.Any(p =>
                            {
                                var dimPresentation = p.Parent as IDimensionPresentation;
                                return dimPresentation != null && dimPresentation.DimensionProxy != null;
                            }))
                        {
                            command.Enabled = false;
                            return;
                        }

                    command.Enabled = AnnotationToolsEnabled;
                    return;
                }
                command.Checked = ActiveTool is NoteLeaderTool;
                command.Enabled = AnnotationToolsEnabled;
                return;
            }
        }

        /// <summary>
        /// Inside a NotesEditTool, starts a NoteLeaderTool for the selected note with
        /// SetToolOperation.Pop. Outside one, starts a NoteLeaderTool with no owner as a new
        /// operation.
        /// </summary>
        private void noteLeaderCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            for (;;)
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;

                var tool = ActiveTool as NotesEditTool;
                if (tool != null)
                {
                    // DontRemoveLastCreatedNote is called before any of the checks below, so it
                    // takes effect even when the method then returns without starting a tool.
                    tool.DontRemoveLastCreatedNote();
                    // No tool starts when no notes are selected or when the first note is an
                    // IOccurrence or ITableNote, matching the first-note tests in
                    // noteLeaderCommand_Update.
                    if (tool.SelectedNotes.Length == 0 || tool.SelectedNotes[0] is IOccurrence ||
                        tool.SelectedNotes[0] is Annotations.ITableNote)
                        return;
                    // Owner stays null unless exactly one note is selected; with two or more
                    // notes, the leader tool gets no owner.
                    object owner = null;
                    if (tool.SelectedNotes.Length == 1)
                    {
                        // For a surface-finish or block-instance note, the owner is the note's
                        // Parent; any other single note is its own owner. Example: a single
                        // ISurfaceFinishNote selected gives owner = surfaceNote.Parent.
                        var surfaceNote = tool.SelectedNotes[0] as Annotations.ISurfaceFinishNote;
                        var blockInstanceNote = tool.SelectedNotes[0] as Annotations.IBlockInstanceNote;
                        if (surfaceNote != null)
                            owner = surfaceNote.Parent;
                        else
                            if (blockInstanceNote != null)
                            owner = blockInstanceNote.Parent;
                        else
                            owner = tool.SelectedNotes[0];
                    }

                    // The as cast yields null when owner is not an IAnnotation, so in that case
                    // the tool gets no owner, as in the multi-note case.
                    OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new NoteLeaderTool(ActiveWindow, owner as Annotations.IAnnotation), command.Text,
                        SetToolOperation.Pop);
                }
                else
                {
                    OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new NoteLeaderTool(ActiveWindow, null), command.Text,
                        SetToolOperation.NewOperation);
                }
                return;
            }
        }

        /// <summary>
        /// Always starts a NoteLeaderTool with no owner as a new operation, whatever tool is
        /// active.
        /// </summary>
        private void toplevelNoteLeaderCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new NoteLeaderTool(ActiveWindow, null), command.Text,
                SetToolOperation.NewOperation);
        }

        /// <summary>
        /// Same Checked and Enabled rule that noteLeaderCommand_Update uses outside a
        /// NotesEditTool, with no selection tests.
        /// </summary>
        private void toplevelNoteLeaderCommand_Update(object sender, EventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            command.Checked = ActiveTool is NoteLeaderTool;
            command.Enabled = AnnotationToolsEnabled;
        }

        /// <summary>
        /// The jog-point and end-leader work is handed to static NoteLeaderTool methods along with
        /// the raw sender and arguments.
        /// </summary>
        private void addJogPointCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            NoteLeaderTool.AddJogPoint(sender, e);
        }

        /// <summary>
        /// Only clears Checked; Enabled and Visible are left as they are.
        /// </summary>
        private void addJogPointCommand_Update(object sender, EventArgs e)
        {
            ((OblaLio.UICommands.UICommand)sender).Checked = false;
        }

        private void addDimJogPointCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            NoteLeaderTool.AddDimJogPoint(sender, e);
        }

        private void addDimJogPointCommand_Update(object sender, EventArgs e)
        {
            ((OblaLio.UICommands.UICommand)sender).Checked = false;
        }

        private void endLeaderCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            NoteLeaderTool.FinishLeader(sender, e);
        }

        /// <summary>
        /// Chooses the dimension tool. SSDimensionTool is used when the window is not an
        /// IDrawingWindow, has an ActiveDatumForSketching, and that datum has at least one
        /// Sketch.IDCMSketchCurveContainer child. Every other case, including a null window, gets
        /// DimensionTool. Example: a drawing window always gets DimensionTool, even when it has a
        /// sketching datum.
        /// </summary>
        private void annotationPlaneDimensionCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            for (;;)
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                // The && chain short-circuits, so the IEvaluation cast runs only on a non-null
                // datum. A datum that does not implement IEvaluation throws InvalidCastException.
                if (ActiveWindow != null && !(ActiveWindow is IDrawingWindow) &&
                    ActiveWindow.ActiveDatumForSketching != null &&
                    ((IEvaluation)ActiveWindow.ActiveDatumForSketching).GetChildren<Sketch.IDCMSketchCurveContainer>().Any())
                {
                    OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new SSDimensionTool(ActiveWindow), command.Text,
                        SetToolOperation.NewOperation);
                }
                else
                {
                    OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new DimensionTool(ActiveWindow), command.Text, SetToolOperation.NewOperation);
                }
                return;
            }
        }

        /// <summary>
        /// Checked when the active tool is a DimensionTool; Enabled follows AnnotationToolsEnabled.
        /// </summary>
        private void annotationPlaneDimensionCommand_Update(object sender, EventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            command.Checked = ActiveTool is DimensionTool;
            command.Enabled = AnnotationToolsEnabled;
        }

        /// <summary>
        /// Starts a ProgressiveDimensionsTool as a new operation.
        /// </summary>
        private void annotationProgressiveDimensionsCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new ProgressiveDimensionsTool(ActiveWindow),
                command.Text, SetToolOperation.NewOperation);
        }

        private void annotationProgressiveDimensionsCommand_Update(object sender, EventArgs e)
        {
            for (;;)
            {
                OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
                command.Checked = ActiveTool is ProgressiveDimensionsTool;
                // Disabled while super sketching. That test comes first, so AnnotationToolsEnabled
                // is read only when not super sketching.
                command.Enabled = !Session.ApplicationContext.SuperSketchContext.IsSuperSketching(null) && AnnotationToolsEnabled;
                return;
            }
        }

        /// <summary>
        /// Each arrow-style Execute handler sends its fixed PropertyPageLeaderArrowStyle to
        /// TryChangeDimArrowStyle. Its Update partner passes the same style to
        /// UpdateArrowStyleCommand, so the command is checked while that style is current.
        /// </summary>
        private void dimArrowStyleClosedBlankCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            TryChangeDimArrowStyle(ActiveWindow, Annotations.PropertyPageLeaderArrowStyle.ClosedBlank);
        }

        private void dimArrowStyleClosedBlankCommand_Update(object sender, EventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            UpdateArrowStyleCommand(command, Annotations.PropertyPageLeaderArrowStyle.ClosedBlank);
        }

        private void dimArrowStyleClosedCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            TryChangeDimArrowStyle(ActiveWindow, Annotations.PropertyPageLeaderArrowStyle.Closed);
        }

        private void dimArrowStyleClosedCommand_Update(object sender, EventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            UpdateArrowStyleCommand(command, Annotations.PropertyPageLeaderArrowStyle.Closed);
        }

        private void dimArrowStyleClosedFilledCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            TryChangeDimArrowStyle(ActiveWindow, Annotations.PropertyPageLeaderArrowStyle.ClosedFilled);
        }

        private void dimArrowStyleClosedFilledCommand_Update(object sender, EventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            UpdateArrowStyleCommand(command, Annotations.PropertyPageLeaderArrowStyle.ClosedFilled);
        }

        private void dimArrowStyleDotBlankCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            TryChangeDimArrowStyle(ActiveWindow, Annotations.PropertyPageLeaderArrowStyle.DotBlank);
        }

        private void dimArrowStyleDotBlankCommand_Update(object sender, EventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            UpdateArrowStyleCommand(command, Annotations.PropertyPageLeaderArrowStyle.DotBlank);
        }

        private void dimArrowStyleDotClosedCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            TryChangeDimArrowStyle(ActiveWindow, Annotations.PropertyPageLeaderArrowStyle.DotClosed);
        }

        private void dimArrowStyleDotClosedCommand_Update(object sender, EventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            UpdateArrowStyleCommand(command, Annotations.PropertyPageLeaderArrowStyle.DotClosed);
        }

        private void dimArrowStyleDotFilledCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            TryChangeDimArrowStyle(ActiveWindow, Annotations.PropertyPageLeaderArrowStyle.DotFilled);
        }

        private void dimArrowStyleDotFilledCommand_Update(object sender, EventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            UpdateArrowStyleCommand(command, Annotations.PropertyPageLeaderArrowStyle.DotFilled);
        }

        private void dimArrowStyleNoneCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            TryChangeDimArrowStyle(ActiveWindow, Annotations.PropertyPageLeaderArrowStyle.None);
        }

        private void dimArrowStyleNoneCommand_Update(object sender, EventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            UpdateArrowStyleCommand(command, Annotations.PropertyPageLeaderArrowStyle.None);
        }

        private void dimArrowStyleObliqueCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            TryChangeDimArrowStyle(ActiveWindow, Annotations.PropertyPageLeaderArrowStyle.Oblique);
        }

        /// <summary>
        /// Static wrapper through which every arrow-style command reaches
        /// AnnotationCommandDispatcher.ExecuteTryChangeDimArrowStyle with the window and the style.
        /// </summary>
        private static void TryChangeDimArrowStyle(IInteractionWindow window, Annotations.PropertyPageLeaderArrowStyle style)
        {
            OblaLio.Commands.AnnotationCommandDispatcher.ExecuteTryChangeDimArrowStyle(window, style);
        }

        private void dimArrowStyleObliqueCommand_Update(object sender, EventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            UpdateArrowStyleCommand(command, Annotations.PropertyPageLeaderArrowStyle.Oblique);
        }

        private void dimArrowStyleOpenCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            TryChangeDimArrowStyle(ActiveWindow, Annotations.PropertyPageLeaderArrowStyle.Open);
        }

        private void dimArrowStyleOpenCommand_Update(object sender, EventArgs e)
        {
            OblaLio.UICommands.UICommand command = (OblaLio.UICommands.UICommand)sender;
            UpdateArrowStyleCommand(command, Annotations.PropertyPageLeaderArrowStyle.Open);
        }

        /// <summary>
        /// Reads the current style from the root context's preselection and selection and hands it
        /// to the three-argument overload. When there is no root context, or
        /// TryGetSmartAndCurrentStyle returns false, it returns without touching the command, so
        /// Checked keeps its previous value.
        /// </summary>
        private void UpdateArrowStyleCommand(OblaLio.UICommands.UICommand command, Annotations.PropertyPageLeaderArrowStyle commandStyle)
        {
            for (; ; )
            {
                var context = GetActiveContext<IRootContext>();

                if (context == null)
                    return;

                IDimensionLeaderPoint dimensionLeaderPoint = null;
                Annotations.IExternalTerminalLeaderPoint externalTerminalLeaderPoint = null;
                IDimensionCurveHandle dimensionCurveHandle = null;
                Annotations.ILeader leader = null;
                Annotations.PropertyPageLeaderArrowStyle? smartStyle = null;
                Annotations.PropertyPageLeaderArrowStyle? newStyle = null;

                if (!Annotations.LeaderHelper.TryGetSmartAndCurrentStyle(
                    context.Preselection,
                    context.Selection,
                    out dimensionLeaderPoint,
                    out externalTerminalLeaderPoint,
                    out dimensionCurveHandle,
                    out leader,
                    out smartStyle,
                    out newStyle))
                {
                    return;
                }

                // newStyle, the style read from the context, is what decides the check state.
                UpdateArrowStyleCommand(command, commandStyle, newStyle);
                return;
            }
        }

        /// <summary>
        /// The smart command sends NotSpecified rather than a concrete style.
        /// </summary>
        private void dimArrowStyleSmartCommand_Execute(object sender, OblaLio.UICommands.UICommandEventArgs e)
        {
            TryChangeDimArrowStyle(ActiveWindow, Annotations.PropertyPageLeaderArrowStyle.NotSpecified);
        }

        /// <summary>
        /// Checked is true only when newStyle has a value equal to commandStyle, and each write
        /// happens only when the value differs. Example: newStyle = Closed checks the Closed
        /// command and unchecks the Open command; a null newStyle unchecks every command that calls
        /// this overload.
        /// </summary>
        private void UpdateArrowStyleCommand(OblaLio.UICommands.UICommand command, Annotations.PropertyPageLeaderArrowStyle commandStyle, Annotations.PropertyPageLeaderArrowStyle? newStyle)
        {
            for (; ; )
            {
                if (newStyle.HasValue && commandStyle == newStyle.Value)
                {
                    if (!command.Checked)
                        command.Checked = true;
                    return;
                }

                if (command.Checked)
                    command.Checked = false;
                return;
            }
        }
    }
}
