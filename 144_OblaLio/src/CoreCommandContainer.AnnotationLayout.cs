/*
 * Connects menu and ribbon commands to annotation and layout features: dimension tool orientation
 * options, adding an external document as a general view, note alignment and sizing, hyperlinks on
 * notes, welding symbol and barcode label tools, attaching notes, reading direction, flag groups,
 * and print helpers. Most features have an Execute and Update handler pair keyed to the sending
 * UICommand. Update handlers read the current ActiveTool or ActiveWindow each time they run and
 * set Enabled, Checked or Visible on that command. Execute handlers check the same state and then
 * forward to a command class in OblaLio.Commands or to a helper. The static constructor fills the
 * shared image fields once per type.
 */
#region Using directives

using System;
using System.ComponentModel;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using PR = OblaLio.Properties;
using PL = OblaLio.Properties.Resources;

using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using AnnotationNote = OblaLio.Annotations.Note;
using INote = OblaLio.Annotations.INote;

#endregion

namespace OblaLio
{
    #region CoreCommandContainer

    /// <summary>
    /// CoreCommandContainer
    /// </summary>
    public partial class CoreCommandContainer : System.ComponentModel.Component
    {
        #region static constructor

        /// <summary>
        /// Runs once, before the type is first used, so every view image is read from the resource
        /// class a single time and reused from the static fields afterwards.
        /// </summary>
        static CoreCommandContainer()
        {
            useVisualBreakpoint = false;
            CachedImageViewIsometric48 = PR.ImageResources.ViewIsometric48;
            CachedImageViewIsometricY48 = PR.ImageResources.ViewIsometricY48;
            CachedImageViewIsometricX48 = PR.ImageResources.ViewIsometricX48;
            CachedImageViewTrimetric48 = PR.ImageResources.ViewTrimetric48;
            CachedImageViewTrimetricY48 = PR.ImageResources.ViewTrimetricY48;
            CachedImageViewTrimetricX48 = PR.ImageResources.ViewTrimetricX48;
            CachedImageViewTop48 = PR.ImageResources.ViewTop48;
            CachedImageViewTopY48 = PR.ImageResources.ViewTopY48;
            CachedImageViewTopX48 = PR.ImageResources.ViewTopX48;
            CachedImageViewBottom48 = PR.ImageResources.ViewBottom48;
            CachedImageViewBottomY48 = PR.ImageResources.ViewBottomY48;
            CachedImageViewBottomX48 = PR.ImageResources.ViewBottomX48;
            CachedImageViewFront48 = PR.ImageResources.ViewFront48;
            CachedImageViewFrontY48 = PR.ImageResources.ViewFrontY48;
            CachedImageViewFrontX48 = PR.ImageResources.ViewFrontX48;
            CachedImageViewBack48 = PR.ImageResources.ViewBack48;
            CachedImageViewBackY48 = PR.ImageResources.ViewBackY48;
            CachedImageViewBackX48 = PR.ImageResources.ViewBackX48;
            CachedImageViewRight48 = PR.ImageResources.ViewRight48;
            CachedImageViewRightY48 = PR.ImageResources.ViewRightY48;
            CachedImageViewRightX48 = PR.ImageResources.ViewRightX48;
            CachedImageViewLeft48 = PR.ImageResources.ViewLeft48;
            CachedImageViewLeftY48 = PR.ImageResources.ViewLeftY48;
            CachedImageViewLeftX48 = PR.ImageResources.ViewLeftX48;
            // The perspective and orthographic images are left null here and are not loaded by
            // this constructor.
            perspectiveImage = null;
            orthographicImage = null;
            // Each of the nine color image fields gets its own Bitmap built from the Automatic16
            // resource, so they start out looking the same but are nine distinct objects rather
            // than one shared instance.
            sharedFaceColorImage = new Bitmap(PR.ImageResources.Automatic16);
            freeBeamColorImage = new Bitmap(PR.ImageResources.Automatic16);
            onePointBeamColorImage = new Bitmap(PR.ImageResources.Automatic16);
            twoPointBeamColorImage = new Bitmap(PR.ImageResources.Automatic16);
            sharedDoubleEdgeColorImage = new Bitmap(PR.ImageResources.Automatic16);
            sharedTripleEdgeColorImage = new Bitmap(PR.ImageResources.Automatic16);
            sharedMultipleEdgeColorImage = new Bitmap(PR.ImageResources.Automatic16);
            freeSingleEdgeColorImage = new Bitmap(PR.ImageResources.Automatic16);
            freeDoubleEdgeColorImage = new Bitmap(PR.ImageResources.Automatic16);
        }

        #endregion static constructor

        #region dimensionToolFirstRefOrientation*Command

        /// <summary>
        /// FirstRefOrientation is a three-state value that these handlers map as false for
        /// vertical, true for horizontal and null for auto. The matching Update handlers compare
        /// against the same three values, so after this sets false only the Vertical option shows
        /// as checked.
        /// </summary>
        private void dimensionToolFirstRefOrientationVerticalOptionCommand_Execute(object sender, UICommandEventArgs e)
        {
            // A sender that is not a UICommand makes the handler return without changing anything.
            if (!(sender is UICommand))
                return;

            // The option only applies while a DimensionTool is the active tool; with any other
            // tool, or none, the click is ignored.
            DimensionTool dimTool = ActiveTool as DimensionTool;

            if (dimTool == null)
                return;

            dimTool.FirstRefOrientation = false;
        }

        private void dimensionToolFirstRefOrientationHorizontalOptionCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (!(sender is UICommand))
                return;

            DimensionTool dimTool = ActiveTool as DimensionTool;
            if (dimTool == null)
                return;

            dimTool.FirstRefOrientation = true;
        }

        private void dimensionToolFirstRefOrientationAutoOptionCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (!(sender is UICommand))
                return;

            DimensionTool dimTool = ActiveTool as DimensionTool;
            if (dimTool == null)
                return;

            dimTool.FirstRefOrientation = null;
        }

        /// <summary>
        /// Update handlers for the second reference orientation disable the option whenever the
        /// active tool is not a DimensionTool, so it cannot be used with other tools.
        /// </summary>
        private void dimensionToolSecondRefOrientationVerticalOptionCommand_Update(object sender, EventArgs e)
        {
            UICommand hostCommand = sender as UICommand;
            if (hostCommand == null)
                return;

            DimensionTool dimTool = ActiveTool as DimensionTool;
            if (dimTool == null)
            {
                hostCommand.Enabled = false;
                return;
            }

            hostCommand.Enabled = true;
            // A comparison of a nullable bool with false is true only when a value is present and
            // equals false, so the null (auto) state never checks the Vertical option; at most one
            // of the three options is checked at once.
            hostCommand.Checked = (dimTool.SecondRefOrientation == false);
        }

        private void dimensionToolSecondRefOrientationHorizontalOptionCommand_Update(object sender, EventArgs e)
        {
            UICommand hostCommand = sender as UICommand;
            if (hostCommand == null)
                return;

            DimensionTool dimTool = ActiveTool as DimensionTool;
            if (dimTool == null)
            {
                hostCommand.Enabled = false;
                return;
            }

            hostCommand.Enabled = true;
            // True here means horizontal, matching the mapping the first-reference handlers use.
            hostCommand.Checked = (dimTool.SecondRefOrientation == true);
        }

        private void dimensionToolSecondRefOrientationAutoOptionCommand_Update(object sender, EventArgs e)
        {
            UICommand hostCommand = sender as UICommand;
            if (hostCommand == null)
                return;

            DimensionTool dimTool = ActiveTool as DimensionTool;
            if (dimTool == null)
            {
                hostCommand.Enabled = false;
                return;
            }

            hostCommand.Enabled = true;
            // Null is the auto state: Auto is checked only when no explicit orientation is stored.
            hostCommand.Checked = (dimTool.SecondRefOrientation == null);
        }

        /// <summary>
        /// Same enable and check pattern as the second-reference handlers, applied to
        /// FirstRefOrientation, and it reflects the values the Execute handlers above write.
        /// </summary>
        private void dimensionToolFirstRefOrientationVerticalOptionCommand_Update(object sender, EventArgs e)
        {
            UICommand hostCommand = sender as UICommand;
            if (hostCommand == null)
                return;

            DimensionTool dimTool = ActiveTool as DimensionTool;
            if (dimTool == null)
            {
                hostCommand.Enabled = false;
                return;
            }

            hostCommand.Enabled = true;
            hostCommand.Checked = (dimTool.FirstRefOrientation == false);
        }

        private void dimensionToolFirstRefOrientationHorizontalOptionCommand_Update(object sender, EventArgs e)
        {
            UICommand hostCommand = sender as UICommand;
            if (hostCommand == null)
                return;

            DimensionTool dimTool = ActiveTool as DimensionTool;
            if (dimTool == null)
            {
                hostCommand.Enabled = false;
                return;
            }

            hostCommand.Enabled = true;
            hostCommand.Checked = (dimTool.FirstRefOrientation == true);
        }

        private void dimensionToolFirstRefOrientationAutoOptionCommand_Update(object sender, EventArgs e)
        {
            UICommand hostCommand = sender as UICommand;
            if (hostCommand == null)
                return;

            DimensionTool dimTool = ActiveTool as DimensionTool;
            if (dimTool == null)
            {
                hostCommand.Enabled = false;
                return;
            }

            hostCommand.Enabled = true;
            hostCommand.Checked = (dimTool.FirstRefOrientation == null);
        }

        #endregion dimensionToolFirstRefOrientation*Command

        #region dimensionToolDimensionOrientation*Command

        /// <summary>
        /// DimensionOrientation has four states shown as four options: the three AlignmentDirection
        /// values Vertical, Horizontal and Aligned, plus null for Auto. Each handler checks its
        /// option only for its own state.
        /// </summary>
        private void dimensionToolDimensionOrientationVerticalOptionCommand_Update(object sender, EventArgs e)
        {
            UICommand hostCommand = sender as UICommand;
            if (hostCommand == null)
                return;

            DimensionTool dimTool = ActiveTool as DimensionTool;
            if (dimTool == null)
            {
                hostCommand.Enabled = false;
                return;
            }

            hostCommand.Enabled = true;
            hostCommand.Checked = (dimTool.DimensionOrientation == AlignmentDirection.Vertical);
        }

        private void dimensionToolDimensionOrientationHorizontalOptionCommand_Update(object sender, EventArgs e)
        {
            UICommand hostCommand = sender as UICommand;
            if (hostCommand == null)
                return;

            DimensionTool dimTool = ActiveTool as DimensionTool;
            if (dimTool == null)
            {
                hostCommand.Enabled = false;
                return;
            }

            hostCommand.Enabled = true;
            hostCommand.Checked = (dimTool.DimensionOrientation == AlignmentDirection.Horizontal);
        }

        private void dimensionToolDimensionOrientationAlignedOptionCommand_Update(object sender, EventArgs e)
        {
            UICommand hostCommand = sender as UICommand;
            if (hostCommand == null)
                return;

            DimensionTool dimTool = ActiveTool as DimensionTool;
            if (dimTool == null)
            {
                hostCommand.Enabled = false;
                return;
            }

            hostCommand.Enabled = true;
            hostCommand.Checked = (dimTool.DimensionOrientation == AlignmentDirection.Aligned);
        }

        private void dimensionToolDimensionOrientationAutoOptionCommand_Update(object sender, EventArgs e)
        {
            UICommand hostCommand = sender as UICommand;
            if (hostCommand == null)
                return;

            DimensionTool dimTool = ActiveTool as DimensionTool;
            if (dimTool == null)
            {
                hostCommand.Enabled = false;
                return;
            }

            hostCommand.Enabled = true;
            // With DimensionOrientation null none of the three direction options is checked, so
            // only Auto appears selected.
            hostCommand.Checked = (dimTool.DimensionOrientation == null);
        }

        #endregion dimensionToolDimensionOrientation*Command

        #region browseGeneralViewDocumentCommand

        /// <summary>
        /// Reads a static flag on AddGeneralViewTool that reflects the current tool, not a value
        /// stored in this container.
        /// </summary>
        private bool IsAddGeneralViewToolControlEnabled
        {
            get { return AddGeneralViewTool.IsAddGeneralViewToolControlEnabledOnCurrentTool; }
        }

        /// <summary>
        /// Visibility follows only the DrawingViewsToExternalModels incubator option, while the
        /// enabled state also needs the current-tool flag; despite its name, the local "visible"
        /// holds the enabled value. Example: option on and tool flag off gives a command that is
        /// shown but greyed out; option off hides it and disables it.
        /// </summary>
        private void browseGeneralViewDocumentCommand_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;
            bool enabled = IncubatorOptions.DrawingViewsToExternalModels;
            bool visible = enabled && IsAddGeneralViewToolControlEnabled;

            command.Visible = enabled;
            command.Enabled = visible;
        }

        private void browseGeneralViewDocumentCommand_Execute(object sender, UICommandEventArgs e)
        {
            // While the journal manager reports a running journal the command does nothing at all.
            if (OblaLio.Journal.JournalManager.Instance.IsJournalRunning)
            {
                return;
            }

            // Passes false and an empty string to the helper; its result is not examined here.
            AddGeneralViewHandler.TryAddExternalDocumentToRootPartsList(false, string.Empty);
        }

        #endregion browseGeneralViewDocumentCommand

        #region align*Command

        #region alignLeftsCommand

        /// <summary>
        /// Every alignment and sizing handler below follows this shape and differs only in the
        /// AlignmentType value passed to AlignNotesCommand, together with the command's Text. The
        /// direct cast throws for a sender of another type, so the null test only covers a null
        /// sender.
        /// </summary>
        private void alignLeftsCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (command != null)
            {
                OblaLio.Commands.AlignNotesCommand.Execute(OblaLio.Commands.AlignmentType.AlignLefts, command.Text);
            }
        }

        /// <summary>
        /// The Update handlers in this group leave the command's state untouched, so Enabled and
        /// Checked keep whatever values they already had.
        /// </summary>
        private void alignLeftsCommand_Update(object sender, EventArgs e)
        {
            return;
        }

        #endregion

        #region alignCentersCommand

        /// <summary>
        /// Horizontal centering goes through the same AlignNotesCommand entry point as the other
        /// alignment handlers.
        /// </summary>
        private void alignCentersCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (command != null)
            {
                OblaLio.Commands.AlignNotesCommand.Execute(OblaLio.Commands.AlignmentType.AlignCenters, command.Text);
            }
        }

        private void alignCentersCommand_Update(object sender, EventArgs e)
        {
            return;
        }

        #endregion

        #region alignRightsCommand

        private void alignRightsCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (command != null)
            {
                OblaLio.Commands.AlignNotesCommand.Execute(OblaLio.Commands.AlignmentType.AlignRights, command.Text);
            }
        }

        private void alignRightsCommand_Update(object sender, EventArgs e)
        {
            return;
        }

        #endregion

        #region alignTopsCommand

        /// <summary>
        /// The vertical alignments (tops, middles, bottoms) use the same dispatcher as the
        /// horizontal ones, each with its own AlignmentType.
        /// </summary>
        private void alignTopsCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (command != null)
            {
                OblaLio.Commands.AlignNotesCommand.Execute(OblaLio.Commands.AlignmentType.AlignTops, command.Text);
            }
        }

        private void alignTopsCommand_Update(object sender, EventArgs e)
        {
            return;
        }

        #endregion

        #region alignMiddlesCommand

        private void alignMiddlesCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (command != null)
            {
                OblaLio.Commands.AlignNotesCommand.Execute(OblaLio.Commands.AlignmentType.AlignMiddles, command.Text);
            }
        }

        private void alignMiddlesCommand_Update(object sender, EventArgs e)
        {
            return;
        }

        #endregion

        #region alignBottomsCommand

        private void alignBottomsCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (command != null)
            {
                OblaLio.Commands.AlignNotesCommand.Execute(OblaLio.Commands.AlignmentType.AlignBottoms, command.Text);
            }
        }

        private void alignBottomsCommand_Update(object sender, EventArgs e)
        {
            return;
        }

        #endregion

        #region makeSameWidthCommand

        /// <summary>
        /// The make-same-width, make-same-height and make-same-size handlers reuse
        /// AlignNotesCommand as well; only the AlignmentType changes.
        /// </summary>
        private void makeSameWidthCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (command != null)
            {
                OblaLio.Commands.AlignNotesCommand.Execute(OblaLio.Commands.AlignmentType.MakeSameWidth, command.Text);
            }
        }

        private void makeSameWidthCommand_Update(object sender, EventArgs e)
        {
            return;
        }

        #endregion

        #region makeSameHeightCommand

        private void makeSameHeightCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (command != null)
            {
                OblaLio.Commands.AlignNotesCommand.Execute(OblaLio.Commands.AlignmentType.MakeSameHeight, command.Text);
            }
        }

        private void makeSameHeightCommand_Update(object sender, EventArgs e)
        {
            return;
        }

        #endregion

        #region makeSameSizeCommand

        private void makeSameSizeCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (command != null)
            {
                OblaLio.Commands.AlignNotesCommand.Execute(OblaLio.Commands.AlignmentType.MakeSameSize, command.Text);
            }
        }

        private void makeSameSizeCommand_Update(object sender, EventArgs e)
        {
            return;
        }

        #endregion

        #region distributeHorizontallyCommand

        /// <summary>
        /// Both distribute handlers also route through AlignNotesCommand.
        /// </summary>
        private void distributeHorizontallyCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (command != null)
            {
                OblaLio.Commands.AlignNotesCommand.Execute(OblaLio.Commands.AlignmentType.DistributeHorizontally, command.Text);
            }
        }

        private void distributeHorizontallyCommand_Update(object sender, EventArgs e)
        {
            return;
        }

        #endregion

        #region distributeVerticallyCommand

        private void distributeVerticallyCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (command != null)
            {
                OblaLio.Commands.AlignNotesCommand.Execute(OblaLio.Commands.AlignmentType.DistributeVertically, command.Text);
            }
        }

        private void distributeVerticallyCommand_Update(object sender, EventArgs e)
        {
            return;
        }

        #endregion

        #region removeHorizontalSpacingCommand

        /// <summary>
        /// Removing horizontal or vertical spacing is one more AlignmentType on the same command.
        /// </summary>
        private void removeHorizontalSpacingCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (command != null)
            {
                OblaLio.Commands.AlignNotesCommand.Execute(OblaLio.Commands.AlignmentType.RemoveHorizontalSpacing, command.Text);
            }
        }

        private void removeHorizontalSpacingCommand_Update(object sender, EventArgs e)
        {
            return;
        }

        #endregion

        #region removeVerticalSpacingCommand

        private void removeVerticalSpacingCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (command != null)
            {
                OblaLio.Commands.AlignNotesCommand.Execute(OblaLio.Commands.AlignmentType.RemoveVerticalSpacing, command.Text);
            }
        }

        private void removeVerticalSpacingCommand_Update(object sender, EventArgs e)
        {
            return;
        }

        #endregion

        #endregion align*Command

        #region editHyperlinkCommand

        /// <summary>
        /// Needs an active window with exactly one selected object that resolves to a note;
        /// otherwise it returns before any dialog opens. After the user confirms the dialog there
        /// are three outcomes: blank or whitespace-only text removes the hyperlink, changed text
        /// runs EditHyperlinkCommand on the existing note, and text equal to the current hyperlink
        /// does nothing. Example: current "a", user enters "a" gives no command; user enters "   "
        /// gives removal.
        /// </summary>
        private void editHyperlinkCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (command == null || ActiveWindow == null || ActiveWindow.RootContext.Selection.Count != 1)
            {
                return;
            }

            INote selectedNote;
            if (AnnotationHelper.TryGetFirstSelectedAsNote(ActiveWindow, out selectedNote))
            {
                // The false argument opens the form in edit mode for the selected note. The using
                // block disposes the form after the OK branch below, which is the using's body,
                // has finished.
                using (EditHyperlinkForm editHyperlinks = new EditHyperlinkForm(ActiveWindow, selectedNote, false))
                if (editHyperlinks.ShowDialog(ApplicationHelper.Instance.MainForm) == DialogResult.OK)
                {
                    string newHyperlink = editHyperlinks.Hyperlink;

                    // Removal works through the active window rather than the note object obtained
                    // above.
                    if (string.IsNullOrWhiteSpace(newHyperlink))
                    {
                        HyperlinkHelper.RemoveHyperlink(ActiveWindow);
                    }
                    else if (!newHyperlink.Equals(selectedNote.NoteText.Properties.Hyperlink))
                    {
                        OblaLio.Commands.EditHyperlinkCommand.Execute(selectedNote, newHyperlink, false/*don't create new note*/);
                    }
                }
            }
        }

        private void editHyperlinkCommand_Update(object sender, EventArgs e)
        {
        }

        #endregion

        #region insertHyperlinkCommand

        /// <summary>
        /// Same guards as the edit handler, but the form is opened with true and a confirmed
        /// non-blank hyperlink is applied through EditHyperlinkCommand with its create flag set.
        /// </summary>
        private void insertHyperlinkCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (command == null || ActiveWindow == null || ActiveWindow.RootContext.Selection.Count != 1)
            {
                return;
            }

            INote selectedNote;
            if (AnnotationHelper.TryGetFirstSelectedAsNote(ActiveWindow, out selectedNote))
            {
                using (EditHyperlinkForm editHyperlinks = new EditHyperlinkForm(ActiveWindow, selectedNote, true))

                if (editHyperlinks.ShowDialog(ApplicationHelper.Instance.MainForm) == DialogResult.OK)
                {
                    string newHyperlink = editHyperlinks.Hyperlink;

                    // Unlike editing, blank input here leaves everything as it was instead of
                    // removing an existing hyperlink.
                    if (string.IsNullOrWhiteSpace(newHyperlink))
                    {
                        // hyperlink is null or empty
                        return;
                    }

                    OblaLio.Commands.EditHyperlinkCommand.Execute(selectedNote, newHyperlink, true/*create new note*/);
                }
            }
        }

        /// <summary>
        /// Enables the command only when the active window has exactly one selected object and that
        /// object resolves to a note.
        /// </summary>
        private void insertHyperlinkCommand_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;
            INote selectedNote;

            // The short-circuit order matters: ActiveWindow is checked before its selection is
            // read, and the note lookup runs only when exactly one object is selected.
            if (command == null || ActiveWindow == null ||
                ActiveWindow.RootContext.Selection.Count != 1 ||
                !AnnotationHelper.TryGetFirstSelectedAsNote(ActiveWindow, out selectedNote))
            {
                command.Enabled = false;
            }
            else
            {
                command.Enabled = true;
            }
        }

        #endregion

        #region openHyperlinkCommand

        /// <summary>
        /// The guard makes sure a single note is selected before HyperlinkHelper opens the
        /// hyperlink from the active window; the note itself is not passed on.
        /// </summary>
        private void openHyperlinkCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            INote selectedNote;

            if (command == null || ActiveWindow == null || ActiveWindow.RootContext.Selection.Count != 1 ||
                !AnnotationHelper.TryGetFirstSelectedAsNote(ActiveWindow, out selectedNote))
            {
                return;
            }

            HyperlinkHelper.OpenHyperlink(ActiveWindow);
        }

        /// <summary>
        /// Empty, so the open, edit and remove commands keep whatever state they already have; only
        /// insert computes its enabled state.
        /// </summary>
        private void openHyperlinkCommand_Update(object sender, EventArgs e)
        {
        }

        #endregion

        #region removeHyperlinkCommand

        /// <summary>
        /// Same single-note guard as opening; the removal itself is done by HyperlinkHelper working
        /// from the active window.
        /// </summary>
        private void removeHyperlinkCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            INote selectedNote;

            if (command == null || ActiveWindow == null || ActiveWindow.RootContext.Selection.Count != 1 ||
                !AnnotationHelper.TryGetFirstSelectedAsNote(ActiveWindow, out selectedNote))
            {
                return;
            }

            HyperlinkHelper.RemoveHyperlink(ActiveWindow);
        }

        private void removeHyperlinkCommand_Update(object sender, EventArgs e)
        {
        }

        #endregion

        #region createWeldingSymbolCommand

        /// <summary>
        /// Each run builds a new WeldingSymbolTool bound to the current ActiveWindow and hands it,
        /// with the command's Text, to SetToolCommand.
        /// </summary>
        private void createWeldingSymbolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new WeldingSymbolTool(ActiveWindow), command.Text);
        }

        /// <summary>
        /// Checked is true while the active tool is any WeldingSymbolTool, so the button appears
        /// pressed for as long as the tool set above stays active.
        /// </summary>
        private void createWeldingSymbolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = AnnotationToolsEnabled;
            command.Checked = (ActiveTool is WeldingSymbolTool);
        }

        #endregion

        #region attachNotes_*Command

        /// <summary>
        /// Attaching and detaching share AttachNotesCommand; the boolean picks the direction, true
        /// here to attach and false in the detach handler.
        /// </summary>
        private void attachNotes_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (command != null)
            {
                OblaLio.Commands.AttachNotesCommand.Execute(true, command.Text);
            }
        }

        /// <summary>
        /// Leaves the attach command's state as it is, like the detach Update below.
        /// </summary>
        private void attachNotes_Update(object sender, EventArgs e)
        {
            return;
        }

        private void detachNotes_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (command != null)
            {
                OblaLio.Commands.AttachNotesCommand.Execute(false, command.Text);
            }
        }

        private void detachNotes_Update(object sender, EventArgs e)
        {
            return;
        }

        #endregion // attachNotes_*Command

        #region createBarcodeLabelCommand

        /// <summary>
        /// Same tool-switch pattern as the welding symbol: a new BarcodeLabelTool for the active
        /// window each time.
        /// </summary>
        private void createBarcodeLabelCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new BarcodeLabelTool(ActiveWindow), command.Text);
        }

        /// <summary>
        /// The button is checked while a BarcodeLabelTool is active and enabled from the same
        /// AnnotationToolsEnabled flag as the welding symbol tool.
        /// </summary>
        private void createBarcodeLabelCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Checked = (ActiveTool is BarcodeLabelTool);
            command.Enabled = AnnotationToolsEnabled;
        }

        #endregion

        #region UpdateAnnotationReadingDirection*Command

        /// <summary>
        /// Passes ActiveWindow to the command without checking its type here.
        /// </summary>
        private void updateAnnotationsReadingDirectionCommand_Execute(object sender, UICommandEventArgs e)
        {
            if ((UICommand)sender != null)
            {
                OblaLio.Commands.UpdateAnnotationsReadingDirectionCommand.Execute(ActiveWindow);
            }
        }

        /// <summary>
        /// Enabled only while the active window is a DesignWindow.
        /// </summary>
        private void updateAnnotationsReadingDirectionCommand_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;
            command.Enabled = ActiveWindow is DesignWindow;
        }

        #endregion

        #region createFlagGroupFromAnnotationDimCommand

        /// <summary>
        /// Maps each selected item to itself or its enclosing note through GetParentOrSelf, keeps
        /// only dimension text notes, and creates one flag group per resulting note. Items under
        /// the same note are not merged, so such a note is passed once per selected item. If
        /// nothing qualifies the loop is skipped, but the mini toolbar is still closed.
        /// </summary>
        private void createFlagGroupFromAnnotationDimCommand_Execute(object sender, UICommandEventArgs e)
        {
            if ((UICommand)sender != null)
            {
                foreach (var dimNote in ActiveRootContext.Selection.Select(n => n.GetParentOrSelf<OblaLio.Annotations.INote>()).
                    Where(n => OblaLio.Annotations.DimensionTextHelper.
                    IsDimensionTextNote(n)))
                {
                    OblaLio.Commands.CreateFlagGroupCommand.Execute(ActiveWindow, dimNote);
                }

                // The mini toolbar is closed through the static InteractionWindow.ActiveWindow,
                // not through this container's ActiveWindow.
                InteractionWindow.ActiveWindow.CloseMiniToolbar();
            }
        }

        private void createFlagGroupFromAnnotationDimCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;

            // The chained assignment sets Visible and then Enabled to the same value, so outside a
            // DesignWindow the command is both hidden and disabled.
            command.Enabled = command.Visible = ActiveWindow is DesignWindow;
        }

        #endregion createFlagGroupFromAnnotationDimCommand

        #region deleteFlagGroupFromAnnotationDimCommand

        /// <summary>
        /// The helper takes no arguments, so the selection and document state it reads are its own
        /// concern; afterwards the mini toolbar is closed as in the create handler.
        /// </summary>
        private void deleteFlagGroupFromAnnotationDimCommand_Execute(object sender, UICommandEventArgs e)
        {
            if ((UICommand)sender == null)
                return;

            NamedGroupHelper.DeleteLockedAnnotationDimensionGroups();
            InteractionWindow.ActiveWindow.CloseMiniToolbar();
        }

        private void deleteFlagGroupFromAnnotationDimCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            // Shown and enabled under the same DesignWindow condition as the create handler.
            command.Enabled = command.Visible = ActiveWindow is DesignWindow;
        }

        #endregion deleteFlagGroupFromAnnotationDimCommand

        #region lightweight and print helpers

        /// <summary>
        /// Reads the current ShowLightweight through IHostWindow and passes the opposite. Example:
        /// currently true, so the command runs with false. The cast throws if the active window
        /// does not implement IHostWindow.
        /// </summary>
        private void ToggleShowLightweight()
        {
            OblaLio.Commands.ShowLightweightCommand.Execute(ActiveWindow, !((IHostWindow)ActiveWindow).ShowLightweight);
        }

        /// <summary>
        /// The three print helpers differ only in the PrintAction passed, and each needs a non-null
        /// ActiveWindow.
        /// </summary>
        private void PrintActiveWindow()
        {
            ActiveWindow.Print(PrintAction.Print);
        }

        /// <summary>
        /// Opens a print preview of the active window instead of printing it.
        /// </summary>
        private void PrintPreviewActiveWindow()
        {
            ActiveWindow.Print(PrintAction.PrintPreview);
        }

        /// <summary>
        /// Shows page setup for the active window; nothing is printed.
        /// </summary>
        private void PageSetupActiveWindow()
        {
            ActiveWindow.Print(PrintAction.PageSetup);
        }

        #endregion lightweight and print helpers
    }

    #endregion
}
