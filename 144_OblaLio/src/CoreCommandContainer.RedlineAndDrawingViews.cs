/*
 * Implements the Update and Execute handlers behind the redline, dimension, datum target, section
 * and drawing view commands. Each Update handler reads the active window and its selection to set
 * the sender UICommand's Enabled, Visible or Checked state. Most Execute handlers repeat the same
 * selection check through a shared helper before acting, so a command acts only on a selection its
 * Update accepted. Most model changes are wrapped in a Task passed to
 * Session.Current.ExecuteCommand under a resource or proxy label, while rename and publish call
 * dialog or command helpers directly. Toggle commands read the state of the whole selection once
 * and write the opposite state to every item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.TranslatorUtilities;
using OblaLio.UICommands;
using OblaLio.UserInterface;

using AnnotationHelper = OblaLio.UserInterface.AnnotationHelper;

namespace OblaLio
{
    using Component = System.ComponentModel.Component;
    /// <summary>
    /// This provides functionality to create, modify or overwrite commands in the OblaLio session.
    /// </summary>
    public partial class CoreCommandContainer : Component {
        #region Private

        /// <summary>
        /// Shows and enables the command only when the active window has a redline context whose
        /// root part holds more than one component. With no redline context, or a root part with a
        /// single component, the command is both hidden and disabled.
        /// </summary>
        private void selectChangedFaces_Update(object sender, EventArgs e) {
            UICommand command = sender as UICommand;
            bool visible = false;
            IRedlineContext context = GetActiveContext<IRedlineContext>();
            if (context != null) {
                visible = context.RootPart.Components.Count > 1;
            }
            command.Visible = visible;
            command.Enabled = visible;
        }

        private void redlineRibbonTabCommand_Execute(object sender, EventArgs e) {
        }

        /// <summary>
        /// Ties the markup docking tab to the presence of a redline context. When one is active,
        /// the preview dock bar is made visible if hidden and the markup container tab is shown.
        /// Without one, the tab is hidden but the dock bar's own visibility is left alone. Nothing
        /// happens until the dock bar has been created.
        /// </summary>
        private void redlineRibbonTabCommand_Update(object sender, EventArgs e) {
            bool visibility = GetActiveContext<IRedlineContext>() != null;
            if (MainForm.PreviewDockBar != null) {
                if (visibility && !MainForm.PreviewDockBar.Visible)
                    MainForm.PreviewDockBar.Visible = true;

                MainForm.MainFormManager.DockingManager.ShowDockingContainerTab(PreviewDockBar.MarkupContainerName, visibility);
            }
        }

        /// <summary>
        /// Creates a redline for the part in the active design window inside one named command, so
        /// the whole step runs as a single session command. The preview dock bar is created first,
        /// before any redline window exists. Nothing runs unless a design context is active.
        /// </summary>
        private void OnNewRedline(object sender, UICommandEventArgs e) {
            if (GetActiveContext<IDesignContext>() != null) {
                MainForm.CreatePreviewDockBar();

                Session.Current.ExecuteCommand(Properties.Resources.New3DMarkupCommandName,
                    new Task(() => {
                        // Redline on Redline: allow a redline-in-progress to accept input
                        IPart masterRootPart = ActiveWindow.GetRootPartMaster();
                        IRedlinePart redlineRootPart = masterRootPart as IRedlinePart;
                        if (redlineRootPart != null) {
                            if (redlineRootPart.BasePart == null) {
                                return; // No supported workflow to redline a Redline that's not tied to a base part
                            }
                            // When the root is itself a redline, the new redline targets that
                            // redline's base master. This ties it to the original part rather than
                            // to the redline being viewed.
                            masterRootPart = redlineRootPart.BasePart.Master;
                        }

                        IRedlineDesign design = null;
                        bool isNewPart = false;

                        // Check all design windows to see if there's a redline design associated 
                        // with this part. If so, use that design for the new part.
                        foreach (IInteractionWindow iw in MainForm.InteractionWindowsByTab.Reverse()) {
                            // Only windows with an active redline context take part in the search.
                            // Other design windows are passed over.
                            IRedlineContext ctx = iw.GetActiveContext<IRedlineContext>();
                            if (ctx != null) {
                                IRedlinePart redlinePart = ctx.RootPart;
                                // A redline counts only if its base master is the same object as
                                // the target master. A redline with no base part is skipped.
                                if (redlinePart != null && redlinePart.BasePart != null && redlinePart.BasePart.Master == masterRootPart) {
                                    // The loop never breaks, so a later match overwrites an
                                    // earlier one. Because tabs are walked in reverse, the first
                                    // matching window in tab order is the one whose design is
                                    // kept.
                                    design = redlinePart.Parent as IRedlineDesign;
                                }
                            }
                        }

                        if (design != null) {
                            // Create a new part on the existing Redline design.
                            redlineRootPart = Session.CreateRedlinePart(design, masterRootPart);
                            isNewPart = true;
                        } else {
                            // There was no preexisting design, so create a new one and part.
                            design = Session.Current.CreateRedlineDesign(masterRootPart);
                            // A fresh design already comes with a root part, and that root becomes
                            // the redline part shown in the new window.
                            redlineRootPart = design.RootPart;
                            isNewPart = true;
                        }

                        if (isNewPart) {
                            // Both branches above set isNewPart, so any path that gets past the
                            // base-part check opens an autoscaled design window on the new redline
                            // part.
                            MainForm.CreateAutoscaledDesignWindow(new CreateDesignWindowInfo(redlineRootPart), false);
                        }
                    }));
            }
        }

        /// <summary>
        /// The command is enabled only for a DesignWindow, while the preview dock bar follows the
        /// active root part. The bar is attached when the root is a redline part and not yet
        /// visible. It is removed when the root is anything else, or there is no active window, and
        /// the bar is showing.
        /// </summary>
        private void UpdateNewRedline(object sender, EventArgs e) {
            (sender as UICommand).Enabled = ActiveWindow is DesignWindow;
            if (MainForm.PreviewDockBar != null) {
                if (ActiveWindow != null && ActiveWindow.GetRootPart() is IRedlinePart) {
                    if (!MainForm.PreviewDockBar.Visible)
                        MainForm.AttachPreviewDockBar();
                } else
                    if (MainForm.PreviewDockBar.Visible)
                    MainForm.RemovePreviewDockBar();
            }
        }

        /// <summary>
        /// Runs the same workflow as the primary new-redline handler, so both commands behave
        /// identically.
        /// </summary>
        private void newRedline2Command_Execute(object sender, UICommandEventArgs e) {
            OnNewRedline(sender, e);
        }

        /// <summary>
        /// Runs a RedlineShowAllOldDimensionValuesCommand on the redline master of the active
        /// window, passing the notes selected in the active tool. It returns without doing anything
        /// when the root master is not a redline part.
        /// </summary>
        private void showOriginalDimensionValuesCommand_Execute(object sender, UICommandEventArgs e) {
            IRedlinePart redlinePartMaster = ActiveWindow.GetRootPartMaster() as IRedlinePart;
            if (redlinePartMaster == null) {
                return;
            }

            OblaLio.Commands.ICommand command = new OblaLio.Commands.RedlineShowAllOldDimensionValuesCommand(redlinePartMaster,
                AnnotationHelper.GetSelectedNotesFromTool(ActiveWindow));
            ActiveWindow.Session.ExecuteCommand(command);
        }

        /// <summary>
        /// Enabled only when the root master is a redline part that RedlineDiffHelper reports as
        /// having multiple versions. A missing window or a non-redline master disables the command.
        /// </summary>
        private void showOriginalDimensionValuesCommand_Update(object sender, EventArgs e) {
            IRedlinePart redlinePartMaster = ActiveWindow?.GetRootPartMaster() as IRedlinePart;
            if (redlinePartMaster == null) {
                ((UICommand)sender).Enabled = false;
                return;
            }
            ((UICommand)sender).Enabled = RedlineDiffHelper.RedlineHasMultipleVersions(redlinePartMaster);
        }

        /// <summary>
        /// Sets Checked from the foreshorten state of the selected dimension presentations. With no
        /// active window, or no suitable selection, it returns before touching the command, so
        /// Checked keeps its last value. Checked is written only when it differs from the computed
        /// value.
        /// </summary>
        private void foreshortenDimensionCommand_Update(object sender, EventArgs e) {
            UICommand command = (UICommand)sender;
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow == null) {
                return;
            }
            ICollection<IDimensionPresentation> presents;
            if (!DimensionUIHelper.TryGetForeshortenDimPresentsFromSelection(activeWindow.RootContext.Selection, out presents)){
                return;
            }
            bool presentsAreDimensions = DimensionUIHelper.GetForeshortenForSelection(presents);
            if (command.Checked != presentsAreDimensions){
                command.Checked = presentsAreDimensions;
            }
            
        }

        /// <summary>
        /// Toggles foreshortening of every selected dimension presentation in one command. If
        /// GetForeshortenForSelection reports true, each one is unforeshortened. Otherwise each one
        /// is foreshortened at Point3D.Origin. A mixed selection therefore ends up in a single
        /// state.
        /// </summary>
        private void foreshortenDimensionCommand_Execute(object sender, UICommandEventArgs e) {
            UICommand command = (UICommand)sender;
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow == null) {
                return;
            }
            ICollection<IDimensionPresentation> presents;
            if (!DimensionUIHelper.TryGetForeshortenDimPresentsFromSelection(activeWindow.RootContext.Selection, out presents))
            {
                return;
            }
            Session.Current.ExecuteCommand(Properties.Resources.ForeshortenDimension, new Task(() =>
            {
                // The state is read inside the task, when the command runs, not when the handler
                // was called.
                bool presentsAreDimensions = DimensionUIHelper.GetForeshortenForSelection(presents);
                foreach (IDimensionPresentation dimPresent in presents)
                {
                    if (presentsAreDimensions)
                    {
                       DimensionUIHelper.UnForeshortenDimension(dimPresent);
                    }
                    else {
                        DimensionUIHelper.ForeshortenDimension(dimPresent, Point3D.Origin);
                    }
                }
            }));
        }

        /// <summary>
        /// Enables the command only on a drawing sheet when the preselected or single selected
        /// object is a datum. With no active window, the command's state is left unchanged.
        /// </summary>
        private void ShowAnnotationFromModelUpdate(object sender) {
            UICommand command = (UICommand)sender;
            if (ActiveWindow == null) {
                return;
            }
            if (UpdateInfo.DrawingSheetContext != null && 
                ActiveWindow.RootContext.PreselectionOrSingleSelection != null &&
                ActiveWindow.RootContext.PreselectionOrSingleSelection is IDatum)
            {
                command.Enabled = true;
            }
            else {
                command.Enabled = false;
            }
        }

        private void showNotesCommand_Update(object sender, EventArgs e) {
        }

        private void showNotesCommand_Execute(object sender, UICommandEventArgs e) {
        }

        /// <summary>
        /// Enabled while annotation tools are available and there is geometry to work on. Checked
        /// while an InsertDatumTargetTool is the active tool, so the button reflects the running
        /// tool.
        /// </summary>
        private void insertDatumTargetCommand_Update(object sender, EventArgs e) {
            UICommand command = ((UICommand)sender);
            command.Enabled = AnnotationToolsEnabled && !UpdateInfo.IsGeometryEmpty;
            command.Checked = ActiveTool is InsertDatumTargetTool;
        }

        /// <summary>
        /// Activates an InsertDatumTargetTool. By default the tool creates a new datum target
        /// together with its callout, with no existing target passed in.
        /// </summary>
        private void insertDatumTargetCommand_Execute(object sender, UICommandEventArgs e) {
            UICommand command = (UICommand)sender;
            string tag                          = command.Tag as string;
            InsertDatumTargetToolMode mode      = InsertDatumTargetToolMode.CreateNewDatumTargetAndCallout;
            IDatumTarget              datumTarget = null;
            // Only a command tagged "ShowDatumTargetCallout" with a datum target as the single
            // selection switches to callout-only mode on that target. With the tag but another
            // kind of selection, the default mode is kept and datumTarget stays null.
            if (tag != null && tag == "ShowDatumTargetCallout") {
                datumTarget = ActiveWindow.RootContext.SingleSelection as IDatumTarget;
                if (datumTarget != null)
                {
                    mode = InsertDatumTargetToolMode.CreateNewDatumTargetCalloutOnly;
                }
            }
            // The command's text labels the activation passed to SetToolCommand.
            SetToolCommand.Execute(ActiveWindow, new InsertDatumTargetTool(ActiveWindow, mode, datumTarget), 
                command.Text, SetToolOperation.Activate);
        }

        /// <summary>
        /// Enabled when the preselection or single selection yields one sectioned view. With no
        /// active window, or outside a drawing sheet context, it returns without changing Enabled.
        /// </summary>
        private void flipViewingDirectionCommand_Update(object sender, EventArgs e) {
            UICommand command = (UICommand)sender;
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow == null) {
                return;
            }

            if (!(activeWindow.RootContext is IDrawingSheetContext))
            {
                return;
            }

            IDrawingView selectedView;
            ICrossSectionArrow selectedArrow;
            if (!DrawingViewHelper.TryExtractSingleSectionedViewFromSelection(activeWindow.RootContext.PreselectionOrSingleSelection, out selectedView, out selectedArrow)) {
                command.Enabled = false;
                return;
            }
            command.Enabled = true;
        }
        /// <summary>
        /// Flips the sectioned view found by the same extraction the Update handler uses. The flip
        /// runs inside one command labelled with the proxy's flip-section string.
        /// </summary>
        private void flipViewingDirectionCommand_Execute(object sender, UICommandEventArgs e) {
            UICommand command = (UICommand)sender;
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow == null) {
                return;
            }
            if (!(activeWindow.RootContext is IDrawingSheetContext))
            {
                return;
            }
            IDrawingView selectedView;
            ICrossSectionArrow selectedArrow;
            if (!DrawingViewHelper.TryExtractSingleSectionedViewFromSelection(activeWindow.RootContext.PreselectionOrSingleSelection, out selectedView, out selectedArrow))
            {
                return;
            }
            Session.Current.ExecuteCommand(ExistingDrawingViewPropertiesProxy.FlipSectionString, new Task(() =>
            {
                DrawingViewHelper.TryFlipSectionedView(selectedView, true);
            }));
        }

        /// <summary>
        /// Aligned variant: passes true to the shared split helpers.
        /// </summary>
        private void splitAlignedSectionCommand_Update(object sender, EventArgs e) {
            UpdateSplitSection(true, sender, e);
        }

        private void splitAlignedSectionCommand_Execute(object sender, UICommandEventArgs e) {
            ExecuteSplitSection(true, sender, e);
        }

        /// <summary>
        /// Shared body of the plain and aligned split commands, where isAligned picks the kind of
        /// split. TryGetValidSelectionForSplitSection supplies the arrow, index, address and both
        /// locations. It returns false to abort before any command is opened.
        /// </summary>
        private void ExecuteSplitSection(bool isAligned, object sender, UICommandEventArgs e) {
            UICommand command = (UICommand)sender;
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow == null) {
                return;
            }
            ICrossSectionArrow arrow;
            Point3D splitLocation, newLocation;
            int index, address;
            if ( !DrawingViewHelper.TryGetValidSelectionForSplitSection(isAligned, activeWindow, out arrow, out index, out address, out splitLocation, out newLocation) ) {
                return;
            }
            Session.Current.ExecuteCommand(Properties.Resources.SplitCrossSection, new Task(() =>
            {
                ICollection<IDrawingView> views;
                // newLocation is mapped into model space through the arrow view's TransformToModel
                // and wrapped in a FreePoint before being handed to the split.
                CrossSectionHelper.TrySplitCrossSection(null, isAligned, arrow, splitLocation, newLocation, index, address, new FreePoint(arrow.ArrowView.TransformToModel * newLocation), null, null, 0.0, out views);
            }));
        }

        /// <summary>
        /// Enables the command exactly when ExecuteSplitSection would proceed, because both call
        /// the same validation with the same isAligned value. With no active window, Enabled is
        /// left as it was.
        /// </summary>
        private void UpdateSplitSection(bool isAligned, object sender, EventArgs e) {
            UICommand command = (UICommand)sender;
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow == null) {
                return;
            }
            ICrossSectionArrow arrow;
            int index, address;
            Point3D splitLocation, newLocation;
            if ( !DrawingViewHelper.TryGetValidSelectionForSplitSection(isAligned, activeWindow, out arrow, out index, out address, out splitLocation, out newLocation) ) {
                command.Enabled = false;
            } else {
                command.Enabled = true;
            }
        }

        /// <summary>
        /// Plain variant: passes false to the shared split helpers.
        /// </summary>
        private void splitSectionCommand_Update(object sender, EventArgs e) {
            UpdateSplitSection(false, sender, e);
        }

        private void splitSectionCommand_Execute(object sender, UICommandEventArgs e) {
            ExecuteSplitSection(false, sender, e);
        }

        /// <summary>
        /// Enabled when the helper finds views in the active window's selection that can be
        /// published.
        /// </summary>
        private void publishSectionCommand_Update(object sender, EventArgs e) {
            UICommand command = (UICommand)sender;
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow == null) {
                return;
            }
            ICollection<IDrawingView> validForPublishView;
            if (!DrawingViewHelper.TryGetValidSelectionForPublishSection(activeWindow, out validForPublishView)) {
                command.Enabled = false;
            }
            else {
                command.Enabled = true;
            }
        }

        /// <summary>
        /// Publishes each valid view with its own PublishSectionCommand.Execute call, in the order
        /// the helper returns them. It returns without publishing while JournalManager reports a
        /// journal running.
        /// </summary>
        private void publishSectionCommand_Execute(object sender, UICommandEventArgs e) {
            UICommand command = (UICommand)sender;
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow == null) {
                return;
            }
            if (JournalManager.Instance.IsJournalRunning) {
                return;
            }
            ICollection<IDrawingView> validForPublishView;
            if (!DrawingViewHelper.TryGetValidSelectionForPublishSection(activeWindow, out validForPublishView))
            {
                return;
            }
            
            foreach (IDrawingView view in validForPublishView) {
                PublishSectionCommand.Execute(activeWindow, view);
            }
        }

        /// <summary>
        /// Enabled only when the selection resolves to a single cross section.
        /// </summary>
        private void renameSectionCommand_Update(object sender, EventArgs e) {
            UICommand command = (UICommand)sender;
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow == null) {
                return;
            }
            ICrossSection selectedSection;
            if (!DrawingViewHelper.TryGetSingleSectionSelection(activeWindow, out selectedSection)) {
                command.Enabled = false;
            } else {
                command.Enabled = true;
            }
        }

        /// <summary>
        /// Opens the rename dialog box for the single selected section. It is skipped while a
        /// journal is running, so no dialog box opens during a journal run.
        /// </summary>
        private void renameSectionCommand_Execute(object sender, UICommandEventArgs e) {
            UICommand command = (UICommand)sender;
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow == null) {
                return;
            }
            if (JournalManager.Instance.IsJournalRunning) {
                return;
            }
            ICrossSection selectedSection;
            if (!DrawingViewHelper.TryGetSingleSectionSelection(activeWindow, out selectedSection)) {
                return;
            }

            // Both arguments use null-conditional access on MainForm.Instance. With no main form
            // instance, both are null and GetRenameBoxLocation alone decides the position.
            Point boxLocation = StructureViewPanel.GetRenameBoxLocation(MainForm.Instance?.StructureView.TreeView.SelectedNode, MainForm.Instance?.StructureView);
            StructureViewPanel.ShowRenameSectionDialogBox(activeWindow, selectedSection, boxLocation);
        }

        /// <summary>
        /// Enabled only when the selection resolves to a single drawing view.
        /// </summary>
        private void renameDrawingViewCommand_Update(object sender, EventArgs e) {
            UICommand command = (UICommand)sender;
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow == null) {
                return;
            }
            IDrawingView selectedView;
            if (!DrawingViewHelper.TryGetSingleDrawingViewSelection(activeWindow, out selectedView)) {
                command.Enabled = false;
            } else {
                command.Enabled = true;
            }
        }

        /// <summary>
        /// Opens the rename dialog box for the single selected drawing view, positioned the same
        /// way as the section rename. It is skipped while a journal is running.
        /// </summary>
        private void renameDrawingViewCommand_Execute(object sender, UICommandEventArgs e) {
            UICommand command = (UICommand)sender;
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow == null) {
                return;
            }
            if (JournalManager.Instance.IsJournalRunning) {
                return;
            }
            IDrawingView selectedView;
            if (!DrawingViewHelper.TryGetSingleDrawingViewSelection(activeWindow, out selectedView)) {
                return;
            }
            Point boxLocation = StructureViewPanel.GetRenameBoxLocation(MainForm.Instance?.StructureView.TreeView.SelectedNode, MainForm.Instance?.StructureView);
            StructureViewPanel.ShowRenameViewDialogBox(activeWindow, selectedView, boxLocation);
        }

        /// <summary>
        /// Available only under an engineer license; otherwise it returns without touching the
        /// command. Checked follows whether the car grid description is shown for the cross section
        /// arrows taken from the selection.
        /// </summary>
        private void showCarGridDescriptionCommand_Update(object sender, EventArgs e) {
            if (!License.Instance.IsEngineer) return;
            
            UICommand command = (UICommand)sender;
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow == null)
            {
                return;
            }
            ICollection<ICrossSectionArrow> arrows;

            // The converter decides how each selected evaluation becomes arrows; here
            // CarGridHelper.ExtractArrowsFromArrows is used. A false result leaves Checked
            // unchanged.
            if (!CarGridHelper.TryGetCrossSectionArrowsFromSelection(new Converter<IEvaluation, ICollection<ICrossSectionArrow>>(CarGridHelper.ExtractArrowsFromArrows),
                activeWindow.RootContext.Selection, out arrows))
            {
                return;
            }

            bool showDescription = CarGridWorkflowManager.GetViewShowCarGridDescriptionForSelection(arrows);
            if (command.Checked != showDescription)
            {
                command.Checked = showDescription;
            }
        }

        /// <summary>
        /// Toggles the car grid description for every selected arrow in one command, under the
        /// engineer license check. When GetViewShowCarGridDescriptionForSelection reports visible,
        /// each arrow is hidden through TryHideBansenDescription. Otherwise each is shown through
        /// TryShowBansenDescription.
        /// </summary>
        private void showCarGridDescriptionCommand_Execute(object sender, UICommandEventArgs e) {
            if (!License.Instance.IsEngineer)
            {
                return;
            }
            UICommand command = (UICommand)sender;
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow == null)
            {
                return;
            }
            ICollection<ICrossSectionArrow> arrows;

            if (!CarGridHelper.TryGetCrossSectionArrowsFromSelection(new Converter<IEvaluation, ICollection<ICrossSectionArrow>>(CarGridHelper.ExtractArrowsFromArrows),
                activeWindow.RootContext.Selection, out arrows))
            {
                return;
            }

            Session.Current.ExecuteCommand(CarGridContainerTextReference.ShowCarGridDescriptionLabel, new Task(() =>
            {
                bool isVisible = CarGridWorkflowManager.GetViewShowCarGridDescriptionForSelection(arrows);
                foreach (ICrossSectionArrow arrow in arrows)
                {
                    if (isVisible)
                    {
                        CarGridHelper.TryHideBansenDescription(arrow);
                    }
                    else
                    {
                        CarGridHelper.TryShowBansenDescription(arrow);
                    }
                }
            }));
        }

        /// <summary>
        /// Checked mirrors whether bend dimension notes are shown for the selected views. With no
        /// view selection the state is left as it was.
        /// </summary>
        private void toggleBendDimensionsCommand_Update(object sender, EventArgs e) {
            UICommand command = (UICommand)sender;
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow == null)
            {
                return;
            }
            ICollection<IDrawingView> selectedViews;
            if (DrawingViewHelper.TryGetViewSelectionSet(activeWindow.RootContext.Selection, out selectedViews))
            {
                bool enableBend = CarGridWorkflowManager.GetViewShowBendDimensions(selectedViews);
                if (command.Checked != enableBend)
                {
                    command.Checked = enableBend;
                }
            }
        }

        /// <summary>
        /// The state is read before the command opens, and every view receives its negation. A
        /// mixed selection therefore ends with one ShowBendDimensionNotes value. For example, if
        /// GetViewShowBendDimensions returns true, every view is set to false.
        /// </summary>
        private void toggleBendDimensionsCommand_Execute(object sender, UICommandEventArgs e) {
            UICommand command = (UICommand)sender;
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow == null)
            {
                return;
            }
            ICollection<IDrawingView> selectedViews;
            if (DrawingViewHelper.TryGetViewSelectionSet(activeWindow.RootContext.Selection, out selectedViews))
            {
                bool isVisible = CarGridWorkflowManager.GetViewShowBendDimensions(selectedViews);
                Session.Current.ExecuteCommand(Properties.Resources.ToggleBendDimensions, new Task(() =>
                {
                    foreach (IDrawingView dView in selectedViews)
                    {
                        dView.ShowBendDimensionNotes = !isVisible;
                    }
                }));
            }
        }

        /// <summary>
        /// Checked mirrors whether projection arrows are shown for views that pass the toggle-arrow
        /// selection check.
        /// </summary>
        private void toggleViewShowArrowCommand_Update(object sender, EventArgs e) {
            UICommand command = (UICommand)sender;
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow == null)
            {
                return;
            }
            ICollection<IDrawingView> selectedViews;
            if (DrawingViewHelper.TryGetValidSelectionForToggleViewShowArrow(activeWindow.RootContext.Selection, out selectedViews))
            {
                bool show = CarGridWorkflowManager.GetViewShowProjectionArrow(selectedViews);
                if (command.Checked != show)
                {
                    command.Checked = show;
                }
            }
        }

        /// <summary>
        /// Sets ShowProjectionArrow on every valid view to the opposite of the state read for the
        /// whole selection, inside one command labelled by the proxy string.
        /// </summary>
        private void toggleViewShowArrowCommand_Execute(object sender, UICommandEventArgs e) {
            UICommand command = (UICommand)sender;
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow == null)
            {
                return;
            }
            ICollection<IDrawingView> selectedViews;
            if (DrawingViewHelper.TryGetValidSelectionForToggleViewShowArrow(activeWindow.RootContext.Selection, out selectedViews))
            {
                bool show = CarGridWorkflowManager.GetViewShowProjectionArrow(selectedViews);
                Session.Current.ExecuteCommand(ExistingDrawingViewPropertiesProxy.ToggleShowProjectionArrowString, new Task(() =>
                {
                    foreach (IDrawingView dView in selectedViews)
                    {
                        dView.ShowProjectionArrow = !show;
                    }
                }));
            }
        }

        /// <summary>
        /// Checked mirrors whether projected view labels are shown for views that pass the
        /// toggle-label selection check.
        /// </summary>
        private void toggleViewShowLabelCommand_Update(object sender, EventArgs e) {
            UICommand command = (UICommand)sender;
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow == null)
            {
                return;
            }
            ICollection<IDrawingView> selectedViews;
            if (DrawingViewHelper.TryGetValidSelectionForToggleViewShowLabel(activeWindow.RootContext.Selection, out selectedViews))
            {
                bool show = CarGridWorkflowManager.GetViewShowProjectionLabel(selectedViews);
                if (command.Checked != show)
                {
                    command.Checked = show;
                }
            }
        }

        /// <summary>
        /// Sets ShowProjectedViewLabel on every valid view to the opposite of the selection's
        /// combined state, so all selected views end up alike.
        /// </summary>
        private void toggleViewShowLabelCommand_Execute(object sender, UICommandEventArgs e) {
            UICommand command = (UICommand)sender;
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow == null)
            {
                return;
            }
            ICollection<IDrawingView> selectedViews;
            if (DrawingViewHelper.TryGetValidSelectionForToggleViewShowLabel(activeWindow.RootContext.Selection, out selectedViews))
            {
                bool show = CarGridWorkflowManager.GetViewShowProjectionLabel(selectedViews);
                Session.Current.ExecuteCommand(ExistingDrawingViewPropertiesProxy.ToggleShowProjectionLabelString, new Task(() =>
                {
                    foreach (IDrawingView dView in selectedViews)
                    {
                        dView.ShowProjectedViewLabel = !show;
                    }
                }));
            }
        }
        
        /// <summary>
        /// Locks or unlocks every valid view in one command. When GetViewLocked reports the
        /// selection locked, all views are unlocked, and otherwise all are locked.
        /// </summary>
        private void toggleViewLockedCommand_Execute(object sender, UICommandEventArgs e) {
            UICommand command = (UICommand)sender;
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow == null)
            {
                return;
            }
            ICollection<IDrawingView> selectedViews;
            if (DrawingViewHelper.TryGetValidSelectionForToggleViewLocked(activeWindow.RootContext.Selection, out selectedViews)) {
                bool isLocked = CarGridWorkflowManager.GetViewLocked(selectedViews);
                Session.Current.ExecuteCommand(Properties.Resources.ToggleViewLocked, new Task(() =>
                {
                    foreach (IDrawingView dView in selectedViews)
                    {
                        dView.Locked = !isLocked;
                    }
                }));
            }
        }

        /// <summary>
        /// Checked shows the locked state reported for the selection. It is written only when it
        /// changes, and left alone when no valid view is selected.
        /// </summary>
        private void toggleViewLockedCommand_Update(object sender, EventArgs e) {
            UICommand command = (UICommand)sender;
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow == null)
            {
                return;
            }
            ICollection<IDrawingView> selectedViews;
            if (DrawingViewHelper.TryGetValidSelectionForToggleViewLocked(activeWindow.RootContext.Selection, out selectedViews))
            {
                bool isLocked = CarGridWorkflowManager.GetViewLocked(selectedViews);
                if (command.Checked != isLocked)
                {
                    command.Checked = isLocked;
                }
            }
        }
        #endregion
    }
}
