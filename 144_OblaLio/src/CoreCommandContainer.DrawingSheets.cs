/*
 * Wires ribbon command handlers for drawing-sheet work: leader underlining, car grid visibility,
 * creating and duplicating sheets, view-creation tools, cross-section tool options and the sheet
 * scale combo box. Each command has an Update handler that sets Enabled or Checked from the active
 * window, its selection or the active tool, and an Execute handler that acts on the same state.
 * Sheet creation and duplication all end by activating one of the two tab commands declared below.
 * The scale handlers share focus and guard fields, so a typed scale is applied once, on Enter or
 * on losing focus, and only to the window object that was current when editing began.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using OblaLio.Annotations;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.UICommands;
using OblaLio.Commands;

using OblaLio.Ribbon;
using OblaLio.Collections;

namespace OblaLio
{
    using Component = System.ComponentModel.Component;
    public partial class CoreCommandContainer : Component 
    {
        /// <summary>
        /// Default ribbon tab activated after a sheet is created or duplicated when neither license
        /// flag tested in NewDrawingSheet is set.
        /// </summary>
        internal UICommand detailingRibbonTabCommand = new UICommand { CommandName = "DetailingRibbonTab" };

        internal UICommand scaleCommand = new UICommand { CommandName = "Scale" };

        /// <summary>
        /// Ribbon tab activated instead of detailingRibbonTabCommand when either of the two license
        /// flags tested in NewDrawingSheet is set.
        /// </summary>
        internal UICommand elmevikDetailTabCommand = new UICommand { CommandName = "ElmevikDetailTab" };


        /// <summary>
        /// Checks the command when the combined underline state of the selected leaders is true. It
        /// leaves the command unchanged if there is no active window or the selection is not valid
        /// for this toggle.
        /// </summary>
        private void toggleLeaderUnderlinedCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = ActiveWindow;
            if (window == null)
                return;

            ICollection<ILeader> selectedLeaders;
            if (Leader.TryGetValidSelectionForToggleLeaderUnderlined(window.RootContext.Selection, out selectedLeaders))
            {
                bool isUnderlined = CarGridWorkflowManager.GetLeaderUnderlined(selectedLeaders);
                // Checked is written only when it differs, so repeated Update passes change
                // nothing while the state is stable.
                if (command.Checked != isUnderlined)
                {
                    command.Checked = isUnderlined;
                }
            }
        }

        /// <summary>
        /// Flips underlining for every selected leader to the inverse of their combined state, so a
        /// mixed selection ends up uniform. For example, if GetLeaderUnderlined reports true, every
        /// leader is set to false.
        /// </summary>
        private void toggleLeaderUnderlinedCommand_Execute(object sender, UICommandEventArgs e)
        {
            _ = (UICommand)sender;
            IInteractionWindow window = ActiveWindow;
            if (window == null)
                return;

            ICollection<ILeader> selectedLeaders;
            if (Leader.TryGetValidSelectionForToggleLeaderUnderlined(window.RootContext.Selection, out selectedLeaders))
            {
                // The state is read before the command runs, so each leader is set from one shared
                // value rather than from its own current value.
                bool isUnderlined = CarGridWorkflowManager.GetLeaderUnderlined(selectedLeaders);

                // All leader changes happen inside one Session command named by the
                // ToggleLeaderUnderlined resource.
                Session.Current.ExecuteCommand(Properties.Resources.ToggleLeaderUnderlined, delegate
                {
                    foreach (ILeader carGridItem in selectedLeaders)
                    {
                        carGridItem.IsUnderlined = !isUnderlined;
                    }
                });
            }
        }

        /// <summary>
        /// Only engineer licenses touch this command; for others, Checked keeps whatever value it
        /// had.
        /// </summary>
        private void showCarGridCommand_Update(object sender, EventArgs e)
        {
            if (!License.Instance.IsEngineer)
                return;

            UICommand command = (UICommand)sender;
            IInteractionWindow window = ActiveWindow;
            if (window == null)
                return;

            ICollection<IDrawingView> carGridDrawingViews;
            ICollection<ICarGridPresentationExtentsHandle> carGridItems;
            // The two out collections are not used here; the call only serves as the test that the
            // selection supports the car grid toggle.
            if (CarGridHelper.TryGetValidSelectionForShowCarGridItem(window.RootContext.Selection, out carGridDrawingViews, out carGridItems))
            {
                // Visibility is computed over the whole selection, not per item, so the check mark
                // reflects the selection as a group.
                bool isVisible = CarGridWorkflowManager.GetShowCarGridForSelection(window, window.RootContext.Selection);
                if (command.Checked != isVisible)
                {
                    command.Checked = isVisible;
                }
            }
        }

        /// <summary>
        /// Toggles car grid visibility for the selection using one state read up front. If the grid
        /// is reported visible, every selected evaluation is hidden; otherwise every one is shown.
        /// </summary>
        private void showCarGridCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (!License.Instance.IsEngineer)
                return;

            _ = (UICommand)sender;
            IInteractionWindow window = ActiveWindow;
            if (window == null)
                return;

            ICollection<IDrawingView> carGridDrawingViews;
            ICollection<ICarGridPresentationExtentsHandle> carGridItems;
            if (CarGridHelper.TryGetValidSelectionForShowCarGridItem(window.RootContext.Selection, out carGridDrawingViews, out carGridItems))
            {
                bool isVisible = CarGridWorkflowManager.GetShowCarGridForSelection(window, window.RootContext.Selection);

                // Each selected evaluation gets its own Session command, named HideCarGrid or
                // ShowCarGrid according to the shared state.
                foreach (IEvaluation eval in window.RootContext.Selection)
                {
                    Session.Current.ExecuteCommand(isVisible ? Properties.Resources.HideCarGrid : Properties.Resources.ShowCarGrid, delegate
                        {
                            CarGridHelper.SetCarGridVisibility(eval, !isVisible, true);
                            // The selection is cleared only on the hide path.
                            if (isVisible)
                                window.RootContext.ClearSelection();
                        });
                }
            }
        }

        /// <summary>
        /// Passing null asks NewDrawingSheet for a sheet without a source drawing, unlike
        /// newDrawingSheet2Command_Execute, which passes the selected sheet.
        /// </summary>
        public void OnNewDrawingSheet(object sender, EventArgs e)
        {
            NewDrawingSheet(null);
        }

        public void ExecuteDuplicate(object sender, EventArgs e)
        {
            DuplicateDrawingSheet(null);
        }

        /// <summary>
        /// Enabled whenever any interaction window is active. This reads the static
        /// InteractionWindow.ActiveWindow, not the container's ActiveWindow property used
        /// elsewhere.
        /// </summary>
        public void UpdateDuplicate(object sender, EventArgs e)
        {
            UICommand source = (UICommand)sender;
            source.Enabled = InteractionWindow.ActiveWindow != null;
        }

        /// <summary>
        /// Creates a sheet through NewDrawingSheetCommand, then switches the ribbon to the tab for
        /// the current license so the new sheet opens with its tools visible.
        /// </summary>
        private void NewDrawingSheet(IDrawing drawing)
        {
            // newEmptyDrawingSheetCommand_Execute differs from this call only in passing true as
            // the first flag and its autoscale value as the last.
            NewDrawingSheetCommand.Execute(ActiveWindow, drawing, false, true, false);
            // Either license flag selects the alternate tab; otherwise the default detailing tab
            // is used.
            UICommand newDrwTabCommand = License.Instance.IsGardaTraDrawing || License.Instance.IsGardaTraPremium ? elmevikDetailTabCommand : detailingRibbonTabCommand;
            RibbonManager.Instance.ActivateRibbonTab(newDrwTabCommand, true, true, true);
        }

        /// <summary>
        /// Shared Update logic for the sheet-creation commands: disabled when there is no active
        /// interaction context or when that context is a redline context.
        /// </summary>
        private void UpdateNewDrawingSheet(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            bool enabled = false;
            IInteractionContext activeContext = this.GetActiveContext<IInteractionContext>();
            if(activeContext != null)
            {
                enabled = !(activeContext is IRedlineContext);
            }    
            command.Enabled = enabled;
        }

        /// <summary>
        /// Same flow as NewDrawingSheet, but through DuplicateDrawingSheetCommand, with the same
        /// flag values and the same tab choice.
        /// </summary>
        private void DuplicateDrawingSheet(IDrawing drawing)
        {
            DuplicateDrawingSheetCommand.Execute(ActiveWindow, drawing, false, true, false);
            UICommand newDrwTabCommand = License.Instance.IsGardaTraDrawing || License.Instance.IsGardaTraPremium ? elmevikDetailTabCommand : detailingRibbonTabCommand;
            RibbonManager.Instance.ActivateRibbonTab(newDrwTabCommand, true, true, true);
        }

        /// <summary>
        /// Creates a sheet based on the sheet that is preselected or singly selected in the root
        /// context.
        /// </summary>
        private void newDrawingSheet2Command_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionContext context = ActiveRootContext;
            if (context == null)
                return;

            // The as-cast yields null when the preselected or single selection is not a drawing,
            // and the liveness check then stops the command.
            IDrawing sheet = context.PreselectionOrSingleSelection as IDrawing;
            // Stops silently when IsAlive rejects the sheet, so no sheet is created and the ribbon
            // tab does not change.
            if (!NominalHelper.IsAlive(sheet))
                return;

            NewDrawingSheet(sheet);
        }

        private void newDrawingSheet2Command_Update(object sender, EventArgs e)
        {
            UpdateNewDrawingSheet(sender, e);
        }

        /// <summary>
        /// Creates an empty sheet, with autoscale turned on only for the command variant whose Tag
        /// is the string "autoscale".
        /// </summary>
        private void newEmptyDrawingSheetCommand_Execute(object sender, UICommandEventArgs e)
        {
            bool autoscale = false;
            {
                var uiCommand = sender as UICommand;

                // An as-cast plus a null check means a sender that is not a UICommand, or that has
                // no Tag, just leaves autoscale false.
                if (uiCommand != null && uiCommand.Tag as String == "autoscale")
                    autoscale = true;
            }
    
            NewDrawingSheetCommand.Execute(ActiveWindow, null, true, true, autoscale);
            UICommand newDrwTabCommand = License.Instance.IsGardaTraDrawing || License.Instance.IsGardaTraPremium ? elmevikDetailTabCommand : detailingRibbonTabCommand;
            RibbonManager.Instance.ActivateRibbonTab(newDrwTabCommand, true, true, true);

        }

        private void newEmptyDrawingSheetCommand_Update(object sender, EventArgs e)
        {
            UpdateNewDrawingSheet(sender, e);
        }

        /// <summary>
        /// Starts NewDesignAndDrawingSheetCommand with no window or selection input, and its Update
        /// handler keeps it enabled at all times.
        /// </summary>
        private void newDesignAndDrawingSheetCommand_Execute(object sender, UICommandEventArgs e)
        {
            NewDesignAndDrawingSheetCommand.Execute();
        }

        private void newDesignAndDrawingSheetCommand_Update(object sender, EventArgs e)
        {
            UICommand source = (UICommand)sender;
            source.Enabled = true;
        }

        /// <summary>
        /// Activates a fresh AddProjectedViewTool for the active window; the command's Text is
        /// passed along as the label for the tool switch.
        /// </summary>
        public void ExecuteAddProjectedView(object sender, EventArgs e)
        {
            UICommand source = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new AddProjectedViewTool(ActiveWindow), source.Text);
        }

        /// <summary>
        /// Enabled follows the tool's static CanBeInvoked; Checked shows whether that tool is
        /// currently active.
        /// </summary>
        private void UpdateAddProjectedView(object sender, EventArgs e)
        {
            (sender as UICommand).Enabled = AddProjectedViewTool.CanBeInvoked;
            (sender as UICommand).Checked = ActiveTool is AddProjectedViewTool;
        }

        /// <summary>
        /// Same pattern as ExecuteAddProjectedView, with a new AddGeneralViewTool.
        /// </summary>
        private void addGeneralViewCommand_Execute(object sender, EventArgs e)
        {
            UICommand source = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new AddGeneralViewTool(ActiveWindow), source.Text);
        }

        private void addGeneralViewCommand_Update(object sender, EventArgs e)
        {
            (sender as UICommand).Enabled = AddGeneralViewTool.CanBeInvoked;
            (sender as UICommand).Checked = ActiveTool is AddGeneralViewTool;
        }

        /// <summary>
        /// Starts the cross-section view tool; the option commands below only take effect while
        /// this tool is active.
        /// </summary>
        private void ExecuteMakeXsecView(object sender, EventArgs e)
        {
            UICommand source = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new CrossSectionalViewTool(ActiveWindow), source.Text);
        }

        private void UpdateMakeXsecView(object sender, EventArgs e)
        {
            (sender as UICommand).Checked = ActiveTool is CrossSectionalViewTool;
            (sender as UICommand).Enabled = CrossSectionalViewTool.CanBeInvoked;
        }

        /// <summary>
        /// Enabled only while a cross-section tool is active, and then checked from that tool
        /// instance's MakeTotalCrossSection.
        /// </summary>
        private void newCrossSectionalViewToolTotalOptionCommand_Update(object sender, EventArgs e)
        {
            UICommand ultvCommand = sender as UICommand;
            if (ultvCommand == null)
                return;

            CrossSectionalViewTool crossSectionalViewTool = ActiveTool as CrossSectionalViewTool;
            if (crossSectionalViewTool == null)
            {
                ultvCommand.Enabled = false;
                return;
            }

            ultvCommand.Enabled = true;
            ultvCommand.Checked = crossSectionalViewTool.MakeTotalCrossSection;
        }

        /// <summary>
        /// Toggles MakeTotalCrossSection on the active tool instance, so the setting lives on that
        /// instance rather than in static state.
        /// </summary>
        private void newCrossSectionalViewToolTotalOptionCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (!(sender is UICommand)) return;

            CrossSectionalViewTool crossSectionalViewTool = ActiveTool as CrossSectionalViewTool;
            if (crossSectionalViewTool == null) return;

            crossSectionalViewTool.MakeTotalCrossSection = !crossSectionalViewTool.MakeTotalCrossSection;
        }

        /// <summary>
        /// Enabled in reference-geometry selection mode, or when the tool's workflow is in the
        /// composite-section positioning state. Checked compares the static ViewPlacementMode with
        /// General.
        /// </summary>
        private void newCrossSectionalViewToolAsGeneralOptionCommand_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;
            if (command == null)
                return;

            CrossSectionalViewTool tool = ActiveTool as CrossSectionalViewTool;
            if (tool == null)
            {
                command.Enabled = false;
                return;
            }

            // The as-cast gives null for any other workflow state, so outside reference-geometry
            // mode this is enabled only while that positioning state is current.
            command.Enabled = tool.SelectionMode == CrossSectionViewToolSelectionMode.ReferenceGeometry ||
                                (null != tool.WorkflowManager.CurrentState as CrossSectionViewToolPositioningCompositeSectionViewState);
            // ViewPlacementMode is static, so the General or Aux choice carries over to later
            // cross-section tool instances.
            command.Checked = CrossSectionalViewTool.ViewPlacementMode == CrossSectionViewToolViewPlacementMode.General;
        }

        /// <summary>
        /// Mirror of the General option: same enable rule, checked when ViewPlacementMode is Aux.
        /// </summary>
        private void newCrossSectionalViewToolAsAuxiliaryOptionCommand_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;
            if (command == null)
                return;

            CrossSectionalViewTool tool = ActiveTool as CrossSectionalViewTool;
            if (tool == null)
            {
                command.Enabled = false;
                return;
            }

            command.Enabled = tool.SelectionMode == CrossSectionViewToolSelectionMode.ReferenceGeometry ||
                                (null != tool.WorkflowManager.CurrentState as CrossSectionViewToolPositioningCompositeSectionViewState);
            command.Checked = CrossSectionalViewTool.ViewPlacementMode == CrossSectionViewToolViewPlacementMode.Aux;
        }

        /// <summary>
        /// Sets the static placement mode only while a cross-section tool is active, so clicks at
        /// other times change nothing.
        /// </summary>
        private void newCrossSectionalViewToolAsGeneralOptionCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (!(sender is UICommand)) return;
            if (!(ActiveTool is CrossSectionalViewTool)) return;

            CrossSectionalViewTool.ViewPlacementMode = CrossSectionViewToolViewPlacementMode.General;
        }

        private void newCrossSectionalViewToolAsAuxiliaryOptionCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (!(sender is UICommand)) return;
            if (!(ActiveTool is CrossSectionalViewTool)) return;

            CrossSectionalViewTool.ViewPlacementMode = CrossSectionViewToolViewPlacementMode.Aux;
        }

        /// <summary>
        /// Sets the static ArrowPlacementMode to HorizontalToSheet; like the other arrow options,
        /// it does nothing unless a cross-section tool is active.
        /// </summary>
        private void newCrossSectionalViewToolHorizontalOptionCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (!(sender is UICommand)) return;
            if (!(ActiveTool is CrossSectionalViewTool)) return;

            CrossSectionalViewTool.ArrowPlacementMode = CrossSectionViewToolArrowPlacementMode.HorizontalToSheet;
        }

        /// <summary>
        /// The arrow placement options are enabled only in reference-geometry selection mode, a
        /// narrower rule than the view placement options.
        /// </summary>
        private void newCrossSectionalViewToolHorizontalOptionCommand_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;
            if (command == null)
                return;

            CrossSectionalViewTool tool = ActiveTool as CrossSectionalViewTool;
            if (tool == null)
            {
                command.Enabled = false;
                return;
            }

            command.Enabled = tool.SelectionMode == CrossSectionViewToolSelectionMode.ReferenceGeometry;
            command.Checked = CrossSectionalViewTool.ArrowPlacementMode == CrossSectionViewToolArrowPlacementMode.HorizontalToSheet;
        }

        /// <summary>
        /// Sets ArrowPlacementMode to VerticalToSheet. The three arrow options write the same
        /// static field, so exactly one of them shows as checked.
        /// </summary>
        private void newCrossSectionalViewToolVerticalOptionCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (!(sender is UICommand)) return;
            if (!(ActiveTool is CrossSectionalViewTool)) return;

            CrossSectionalViewTool.ArrowPlacementMode = CrossSectionViewToolArrowPlacementMode.VerticalToSheet;
        }

        /// <summary>
        /// Checked when the static arrow mode is VerticalToSheet; enabled under the same rule as
        /// the horizontal option.
        /// </summary>
        private void newCrossSectionalViewToolVerticalOptionCommand_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;
            if (command == null)
                return;

            CrossSectionalViewTool tool = ActiveTool as CrossSectionalViewTool;
            if (tool == null)
            {
                command.Enabled = false;
                return;
            }

            command.Enabled = tool.SelectionMode == CrossSectionViewToolSelectionMode.ReferenceGeometry;
            command.Checked = CrossSectionalViewTool.ArrowPlacementMode == CrossSectionViewToolArrowPlacementMode.VerticalToSheet;
        }

        /// <summary>
        /// Sets ArrowPlacementMode to PerpendicularAtReference under the same active-tool guard.
        /// </summary>
        private void newCrossSectionalViewToolPerpendicularAtPointOptionCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (!(sender is UICommand)) return;
            if (!(ActiveTool is CrossSectionalViewTool)) return;

            CrossSectionalViewTool.ArrowPlacementMode = CrossSectionViewToolArrowPlacementMode.PerpendicularAtReference;
        }

        /// <summary>
        /// Checked when the static arrow mode is PerpendicularAtReference; enabled only in
        /// reference-geometry selection mode.
        /// </summary>
        private void newCrossSectionalViewToolPerpendicularAtPointOptionCommand_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;
            if (command == null)
                return;

            CrossSectionalViewTool tool = ActiveTool as CrossSectionalViewTool;
            if (tool == null)
            {
                command.Enabled = false;
                return;
            }

            command.Enabled = tool.SelectionMode == CrossSectionViewToolSelectionMode.ReferenceGeometry;
            command.Checked = CrossSectionalViewTool.ArrowPlacementMode == CrossSectionViewToolArrowPlacementMode.PerpendicularAtReference;
        }

        /// <summary>
        /// Activates a new PartialDetailViewTool for the active window through SetToolCommand.
        /// </summary>
        private void detailViewToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand source = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new PartialDetailViewTool(ActiveWindow), source.Text);
        }

        /// <summary>
        /// Enabled follows CrossSectionalViewTool.CanBeInvoked. Checked is updated only while a
        /// window is active, so it keeps its last value otherwise.
        /// </summary>
        private void detailViewToolCommand_Update(object sender, EventArgs e)
        {
            UICommand zoomCommand = sender as UICommand;
            zoomCommand.Enabled = CrossSectionalViewTool.CanBeInvoked;
            if (ActiveWindow != null)
                zoomCommand.Checked = ActiveTool is PartialDetailViewTool;
        }

        private void newEngineeringNotebookCommand_Execute(object sender, UICommandEventArgs e)
        {
        }

        private void newEngineeringNotebookCommand_Update(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Activates a new BrokenViewTool for the active window through SetToolCommand.
        /// </summary>
        private void brokenViewToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand source = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new BrokenViewTool(ActiveWindow), source.Text);
        }

        /// <summary>
        /// Same enable and check rules as detailViewToolCommand_Update, tested against
        /// BrokenViewTool.
        /// </summary>
        private void brokenViewToolCommand_Update(object sender, EventArgs e)
        {
            UICommand zoomCommand = (UICommand)sender;
            zoomCommand.Enabled = CrossSectionalViewTool.CanBeInvoked;
            if (ActiveWindow != null)
                zoomCommand.Checked = ActiveTool is BrokenViewTool;
        }

        /// <summary>
        /// Activates a new BrokenOutSectionViewTool for the active window through SetToolCommand.
        /// </summary>
        private void brokenOutSectionViewToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand source = (UICommand)sender;
            SetToolCommand.Execute(ActiveWindow, new BrokenOutSectionViewTool(ActiveWindow), source.Text);
        }

        /// <summary>
        /// Same enable and check rules as the other view tools, tested against
        /// BrokenOutSectionViewTool.
        /// </summary>
        private void brokenOutSectionViewToolCommand_Update(object sender, EventArgs e)
        {
            UICommand zoomCommand = (UICommand)sender;
            zoomCommand.Enabled = CrossSectionalViewTool.CanBeInvoked;
            if (ActiveWindow != null)
                zoomCommand.Checked = ActiveTool is BrokenOutSectionViewTool;
        }

        #region Scale Command
        /// <summary>
        /// Guard tested at the start of scaleCommand_Execute. It is held through SetFlag while the
        /// combo box is set up and while a scale is applied, so events raised in those spans do not
        /// start a second execution.
        /// </summary>
        private readonly Flag disableScaleCommandExecute = new Flag();

        private Flag inScaleCommandEdit;

        /// <summary>
        /// Window object whose scale was editable when the combo box got focus; LostFocus applies
        /// the typed text only if the same object is still current.
        /// </summary>
        private IEvaluation windowObjWhenFocusGained;

        private string lastScaleText;

        private ScaleValuePair[] lastRecentScaleValuePairs;

        /// <summary>
        /// Core test behind every overload below: asks SetSheetScaleCommand whether the active
        /// window's object has a modifiable scale, and returns that object, its scale value, text,
        /// format and scale holder.
        /// </summary>
        private bool ScaleCommandShouldBeEnabled(out IEvaluation obj, out double scale,
            out string scaleText, out IScaleFormat scaleFormat, out IHasModifiableViewScale hasScale)
        {
            return SetSheetScaleCommand.WindowObjectHasModifiableScale(
                ActiveWindow, out obj, out scale, out scaleText, out scaleFormat, out hasScale);
        }

        /// <summary>
        /// The overloads below only drop the out values their callers do not need, so all of them
        /// give the same answer for the same window state.
        /// </summary>
        private bool ScaleCommandShouldBeEnabled(out IEvaluation obj, out double scale,
            out string scaleText, out IScaleFormat scaleFormat)
        {
            IHasModifiableViewScale hasScale;

            return ScaleCommandShouldBeEnabled(out obj, out scale, out scaleText, out scaleFormat, out hasScale);
        }

        private bool ScaleCommandShouldBeEnabled()
        {
            double scale;
            string scaleText;
            IScaleFormat scaleFormat;
            IEvaluation objWhoseScaleShouldBeModified;

            return ScaleCommandShouldBeEnabled(out objWhoseScaleShouldBeModified, out scale,
                out scaleText, out scaleFormat);
        }

        private bool ScaleCommandShouldBeEnabled(out string curText)
        {
            double scale;
            IScaleFormat scaleFormat;
            IEvaluation objWhoseScaleShouldBeModified;

            return ScaleCommandShouldBeEnabled(out objWhoseScaleShouldBeModified, out scale,
                out curText, out scaleFormat);
        }

        private bool ScaleCommandShouldBeEnabled(out IEvaluation obj)
        {
            double scale;
            string scaleText;
            IScaleFormat scaleFormat;

            return ScaleCommandShouldBeEnabled(out obj, out scale, out scaleText, out scaleFormat);
        }


        /// <summary>
        /// The scale label follows the same enabled rule as the scale combo box itself.
        /// </summary>
        private void scaleLabelCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = ScaleCommandShouldBeEnabled();
        }

        /// <summary>
        /// When the ribbon creates a combo box item for the scale command, makes it editable and
        /// hooks key and focus events on its inner control. Those handlers are removed again when
        /// the control is disposed.
        /// </summary>
        private void scaleCommand_ComponentAdded(object sender, UICommandEventArgs e)
        {
            if (e.Component is DevComponents.DotNetBar.ComboBoxItem item)
            {
                // Held during setup so that changing DropDownStyle cannot trigger a scale
                // execution from a half-configured control.
                using (new SetFlag(disableScaleCommandExecute, true, true))
                {
                    item.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
                    item.ComboBoxEx.KeyPress += scaleCommandComboBoxEx_KeyPress;
                    item.ComboBoxEx.LostFocus += scaleCommandComboBoxEx_LostFocus;
                    item.ComboBoxEx.GotFocus += scaleCommandComboBoxEx_GotFocus;
                    // The lambda captures item, so unhooking reaches the same inner control the
                    // handlers were added to.
                    item.ComboBoxEx.Disposed += (_, __) =>
                    {
                        item.ComboBoxEx.KeyPress -= scaleCommandComboBoxEx_KeyPress;
                        item.ComboBoxEx.LostFocus -= scaleCommandComboBoxEx_LostFocus;
                        item.ComboBoxEx.GotFocus -= scaleCommandComboBoxEx_GotFocus;
                    };
                }
            }
        }

        /// <summary>
        /// Applies the text in the sender's combo box as the new scale, then writes the scale text
        /// read back from the window object into the controls. The three overloads that reach this
        /// one differ only in where the component comes from.
        /// </summary>
        private void scaleCommand_Execute(System.ComponentModel.IComponent sender)
        {
            if (sender == null)
                return;

            IInteractionWindow window = ActiveWindow;
            if (window == null)
                return;

            string curText;
            // curText is the scale text before the change; the comparison below uses it to skip
            // input that matches it.
            if (!ScaleCommandShouldBeEnabled(out curText))
                return;

            // Returns when a setup or an earlier application already holds the guard, for example
            // when writing newText back to the box raises another event.
            if (disableScaleCommandExecute)
                return;

            using(new SetFlag(disableScaleCommandExecute, true, true))
            {
                String str = null;
                // Only the inner control and the ribbon item types supply text; any other
                // component leaves str null and the method returns.
                if (sender is DevComponents.DotNetBar.Controls.ComboBoxEx)
                {
                    str = ((DevComponents.DotNetBar.Controls.ComboBoxEx)sender).Text;
                }
                else if (sender is DevComponents.DotNetBar.ComboBoxItem)
                {
                    str = ((DevComponents.DotNetBar.ComboBoxItem)sender).Text;
                }
                if (string.IsNullOrEmpty(str))
                    return;

                // Unchanged text is ignored, so Enter followed by losing focus applies a scale
                // once. For example, typing 1:20 over 1:50 applies it on Enter, and on LostFocus
                // the box equals the reread text, so nothing runs.
                if (curText == str)
                    return;

                // When SetSheetScaleCommand.Execute reports false, the box keeps the user's text
                // and the scale controls are not refreshed.
                if (SetSheetScaleCommand.Execute(window, str))
                {
                    string newText;
                    IHasModifiableViewScale hasScale;
                    double scale;
                    IScaleFormat scaleFormat;
                    IEvaluation obj;
                    // Scale state is read again after the change, so the box shows the text the
                    // window object now reports, not the raw input.
                    ScaleCommandShouldBeEnabled(out obj, out scale, out newText, out scaleFormat, out hasScale);
                    if (newText != null)
                    {
                        ScaleValuePair[] _;
                        bool __;

                        // Updates the scale command's controls from the reread values while the
                        // guard is still held.
                        DoUpdateScaleCommandControls(scaleCommand, newText, hasScale, scale, scaleFormat, obj,
                            out _, out __, false, true);
                        // The sender also gets the reread text directly, in the same type branches
                        // used to read it.
                        if (sender is DevComponents.DotNetBar.Controls.ComboBoxEx)
                        {
                            ((DevComponents.DotNetBar.Controls.ComboBoxEx)sender).Text = newText;
                        }
                        else if (sender is DevComponents.DotNetBar.ComboBoxItem)
                        {
                            ((DevComponents.DotNetBar.ComboBoxItem)sender).Text = newText;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Entry point for the key and focus handlers, whose sender is the combo box control
        /// itself; a sender that is not an IComponent becomes null and is ignored.
        /// </summary>
        private void scaleCommand_Execute(object sender, EventArgs e)
        {
            scaleCommand_Execute(sender as System.ComponentModel.IComponent);
        }

        /// <summary>
        /// Entry point for the UICommand event, where the component that raised it comes in the
        /// event arguments instead of the sender.
        /// </summary>
        private void scaleCommand_Execute(object sender, UICommandEventArgs e)
        {
            scaleCommand_Execute(e.Component);
        }

        /// <summary>
        /// Records which window object is being edited. If no scale is editable, the stored object
        /// is null, the edit state is not entered, and the later LostFocus check can then only pass
        /// when the reported object is also null.
        /// </summary>
        private void scaleCommandComboBoxEx_GotFocus(object sender, EventArgs e)
        {
            if (!ScaleCommandShouldBeEnabled(out windowObjWhenFocusGained))
                return;

            // Assigning true uses Flag's conversion from bool, marking that a scale edit is in
            // progress.
            inScaleCommandEdit = true;
            lastScaleText = null;
            lastRecentScaleValuePairs = Collections.EmptyArray<ScaleValuePair>.Default;
        }

        /// <summary>
        /// Applies pending text on leaving the box, then always resets the edit state, even when
        /// nothing was applied.
        /// </summary>
        private void scaleCommandComboBoxEx_LostFocus(object sender, EventArgs e)
        {
            IEvaluation obj;
            // Reference equality with the object stored at focus time stops text typed for one
            // sheet or view from being applied to another that became current meanwhile.
            if (ScaleCommandShouldBeEnabled(out obj) && obj == windowObjWhenFocusGained)
            {
                scaleCommand_Execute(sender, e);
            }

            inScaleCommandEdit = false;
            windowObjWhenFocusGained = null;
            lastScaleText = null;
            lastRecentScaleValuePairs = Collections.EmptyArray<ScaleValuePair>.Default;
        }

        /// <summary>
        /// Enter, character code 13, applies the typed scale at once; other keys just edit the
        /// text.
        /// </summary>
        private void scaleCommandComboBoxEx_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (!ScaleCommandShouldBeEnabled())
                return;

            if (e.KeyChar == 13)
            {
                scaleCommand_Execute(sender, e);
            }
        }

        private void scaleCommand_Initialize(object sender, UICommandEventArgs e)
        {
        }

        #endregion // Scale Command
    }
}
