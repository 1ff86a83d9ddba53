/*
 * Keeps the main window's status bar, tooltips and command-related UI in step with the active
 * interaction window, and creates new design windows. Selection and preselection handlers read the
 * active window's root context to refresh labels, tooltips and style commands. UI command manager
 * handlers journal commands, restore saved view manipulation after a non-view command and build
 * tooltip HTML for each command component. CancelActivity tries the interaction, then animation,
 * then the tool mode, then the selection, and stops at the first that reports success. The static
 * MainFormManager cache and the IsClosing flag are shared by every caller of this class.
 */
namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.ComponentModel;
    using DevComponents.DotNetBar;
    using OblaLio.UserInterface;
    using OblaLio.UICommands;
    using OblaLio.Commands;
    using OblaLio.Journal;
    using OblaLio.Collections;

    /// <summary>
    /// The MainForm is the application window.
    /// </summary>
    public partial class MainForm : DevComponents.DotNetBar.Office2007RibbonForm, IMainFormManager
    {
        /// <summary>
        /// Lazily caches ApplicationHelper.Instance.IMainForm cast to IMainFormManager. If the cast
        /// yields null, nothing is cached and the lookup is repeated on the next access.
        /// </summary>
        public static IMainFormManager MainFormManager
        {
            get
            {
                if (mainFormManager != null)
                    return mainFormManager;

                // The assignment expression both stores the cast result in the static field and
                // returns it.
                return mainFormManager = ApplicationHelper.Instance.IMainForm as IMainFormManager;
            }
        }

        /// <summary>
        /// Static flag shared by all code in the process. The explicit IMainForm implementation
        /// below reads this same flag, so instance and static callers see one value.
        /// </summary>
        public static bool IsClosing
        {
            get
            {
                return isClosing;
            }
            set
            {
                isClosing = value;
            }
        }
        bool IMainForm.IsClosing
        {
            get
            {
                return IsClosing;
            }
        }
        /// <summary>
        /// Sets the refresh flags before any early return, so they take effect even when there is
        /// no active window or context. It then refreshes the GTOL controls, the selection label,
        /// the measurement fallback and the fill and finish style commands.
        /// </summary>
        private void SelectionChanged()
        {
            // Set ahead of the null checks so a later update pass still re-evaluates the section
            // view command when the selection is cleared with no window open.
            commandContainer.CheckEnableViewOntoSection = true;

            updateLayerButtons = true;

            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;
            IInteractionContext context = window.RootContext;
            if (context == null)
                return;

            // GTOL controls are refreshed only when exactly one object is selected and it is an
            // INote.
            if (context.SingleSelection is OblaLio.Annotations.INote)
            {
                UpdateGtolControls();
            }

            UpdateSelectionStatusLabel(context);

            // When no coordinate provider exists, or it has no coordinates, the coordinates slot
            // shows the primary selection's measurement label instead.
            IProvideUIInformation provider = GetCoordinateProvider(window);
            if (GetCoordinateProvider(window) == null || provider.Coordinates == null)
            {
                string label = OblaLio.ViewModels.Status.StatusBarHelper.GetMeasurementDisplayLabel(window, SelectionBucket.Primary);
                // The status view model may be null, so the label is also pushed to the legacy
                // control below when the old status bar is in use.
                if (this.ViewModels.Status != null)
                {
                    this.ViewModels.Status.Coordinates = label;
                }

                if (!CommandLine.Instance.NewStatusBar)
                {
                    // The legacy label is hidden whenever the measurement label is null or empty.
                    this.coordinateStatusBarLabel.Text = label;
                    this.coordinateStatusBarLabel.Visible =
                        !string.IsNullOrEmpty(label);
                }

                // send coordinates to connected clients
                if (Connect.OblaLioWebSocketClient.IsConnected())
                {
                    // The same measurement label is sent to connected web socket clients, and this
                    // happens only while a connection is open.
                    Connect.OblaLioWebSocketClient.GetInstance().BroadcastMeasurement(label);
                }
            }

            // Style commands are updated on every selection change with an active context, whether
            // or not coordinates were shown above.
            CoreCommandContainer.UpdateFillStyleCommands(context);
            commandContainer.UpdateFinishStyleCommands(context);

            if (!CommandLine.Instance.NewStatusBar)
            {
                // Invalidate followed by Update forces the legacy status bar to repaint
                // synchronously, rather than waiting for the next paint message.
                statusBar.Invalidate();
                statusBar.Update();
            }
        }

        /// <summary>
        /// Does nothing when the new status bar is active. The label shows the short primary
        /// selection text. The tooltip shows the long primary text and the secondary selection
        /// text, each replaced by the None resource when it is empty.
        /// </summary>
        private void UpdateSelectionStatusLabel(IInteractionContext context)
        {
            if (CommandLine.Instance.NewStatusBar)
                return;

            IInteractionWindow window = InteractionWindow.ActiveWindow;
            // Primary Selection
            string primarySelectionLabel = OblaLio.ViewModels.Status.StatusBarHelper.GetSelectionDisplayLabel(window, SelectionBucket.Primary, false);
            string primarySelectionTooltipLabel = OblaLio.ViewModels.Status.StatusBarHelper.GetSelectionDisplayLabel(window, SelectionBucket.Primary, true);

            // Secondary Selection
            string secondarySelectionLabel = OblaLio.ViewModels.Status.StatusBarHelper.GetSelectionDisplayLabel(window, SelectionBucket.Secondary, false);

            this.selectionStatusBarLabel.Text = primarySelectionLabel;

            // Example: with an empty tooltip label for the primary selection and a secondary label
            // "Edge", the body reads Selection / None, then SecondarySelection / Edge.
            string htmlBodyText = string.Format("<div padding=\"5,5,5,5\"><b>{0}</b><br/>{1}<br/><br/><b>{2}</b><br/>{3}</div>",
                        Properties.Resources.Selection, string.IsNullOrEmpty(primarySelectionTooltipLabel) ? Properties.Resources.None : primarySelectionTooltipLabel,
                        Properties.Resources.SecondarySelection, String.IsNullOrEmpty(secondarySelectionLabel) ? Properties.Resources.None : secondarySelectionLabel);

            TooltipInfo tooltipInfo = new TooltipInfo();
            // Fixes the tooltip width at 250 pixels, so long selection descriptions wrap inside
            // that width.
            tooltipInfo.CustomSize = new Size(250, 0);
            tooltipInfo.Color = DevComponents.DotNetBar.eTooltipColor.Lemon;
            tooltipInfo.HeaderVisible = false;
            tooltipInfo.BodyImage = Properties.ImageResources.SelectionFilter;
            tooltipInfo.BodyText = htmlBodyText;
            tooltipInfo.FooterVisible = false;
            // set new tooltip
            this.superTooltip1.SetSuperTooltip(this.selectionStatusBarLabel, tooltipInfo);
        }

        /// <summary>
        /// Updates the legacy preselection label at once, but defers showing the object tooltip
        /// until the current message has finished processing.
        /// </summary>
        void IMainForm.OnPreselectionChanged()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;
            IInteractionContext context = window.RootContext;
            if (context == null)
                return;

            if (!CommandLine.Instance.NewStatusBar)
            {
                string preselectionLabel = GetPreselectionDisplayLabel(context.Preselection);
                if (!string.IsNullOrEmpty(preselectionLabel))
                    this.preselectionStatusBarLabel.Text = preselectionLabel;
                else
                    this.preselectionStatusBarLabel.Text = String.Empty;
            }
            // The lambda captures the context, not the preselection. It reads context.Preselection
            // when it runs, so it shows whatever is preselected at that moment.
            BeginInvoke(new System.Windows.Forms.MethodInvoker(() =>
            {
                ObjectTooltip.Instance.ShowTooltip(context.Preselection);
            }));
        }

        /// <summary>
        /// A null preselection yields an empty label, which clears the status bar text.
        /// </summary>
        private string GetPreselectionDisplayLabel(IEvaluation preselection)
        {
            if (preselection == null)
                return string.Empty;

            return NameHelper.CreateSingleLabel(preselection);
        }

        /// <summary>
        /// False when there is no active window or root context. Otherwise true only when the
        /// primary selection bucket holds at least one item.
        /// </summary>
        private static bool HasSomethingSelected
        {
            get
            {
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window == null)
                    return false;
                IInteractionContext context = window.RootContext;
                if (context == null)
                    return false;
                return context.BucketSelections[SelectionBucket.Primary].Count > 0;
            }
        }

        private void uiCommandManager1_CommandInitialized(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            // Only commands flagged for journaling write an initialization record. The argument
            // slot is written as an empty string.
            if (uiCommand.Journal)
                JournalManager.Instance.JournalActionManager.FindName(JournalKeys.UI_CMD_INITIALIZED).DoJournalOut(uiCommand.CommandName, String.Empty);
        }

        private void uiCommandManager1_CommandExecuting(object sender, EventArgs eventArgs)
        {
            UICommand uiCommand = (UICommand)sender;
            // At nesting level 1, add-in journal hooks are written before the command itself is
            // journaled. Commands executed from inside another command (level above 1) skip both
            // steps.
            if (UICommandManager.Instance.NestedCommandLevel == 1 && addInJournalHooks.Any())
                WriteAddInHooksToJournalFile(uiCommand);

            if (uiCommand.Journal && UICommandManager.Instance.NestedCommandLevel == 1)
                Session.Current.JournalCommand(uiCommand);
        }

        /// <summary>
        /// After any command except the listed view commands, cancels the active view manipulation
        /// and restores a saved one if it differs. The command is added to the quick access toolbar
        /// MRU list even when there is no active window.
        /// </summary>
        private void uiCommandManager1_CommandExecuted(object sender, EventArgs eventArgs)
        {
            UICommand uiCommand = (UICommand)sender;

            IInteractionWindow window = ActiveWindow;
            if (window != null)
            {
                switch (uiCommand.CommandName)
                {
                    case "Rotate":
                    case "Pan":
                    case "Zoom":
                    case "ZoomBox":
                    case "SnapView":
                    case "SpinAroundObjectCenter":
                    case "SpinAroundObjectPoint":
                    case "DebugValidateViewSnapshotWithUIDecorations":
                        {
                            // View navigation commands leave the current view manipulation and any
                            // saved manipulation untouched.
                            break;
                        }
                    default:
                        {
                            // Captured before the reset below, so the comparison further down is
                            // against the manipulation active when the command finished.
                            ViewManipulation viewManipulation = window.ViewManipulation;
                            if (window.ViewManipulation != ViewManipulation.None)
                            {
                                if (window.ViewHandler != null)
                                    window.ViewHandler.Cancel();
                                window.ViewManipulation = ViewManipulation.None;
                            }
                            ViewManipulation savedManipulation;
                            // Example: the window is in Rotate and Pan was saved. The handler is
                            // cancelled and the mode set to None, then Pan is restored and the
                            // saved entry discarded. If Rotate had been saved, nothing is restored
                            // and the saved entry is kept.
                            if (window.TryGetSavedViewManipulation(out savedManipulation))
                            {
                                if (savedManipulation != viewManipulation)
                                {
                                    window.ViewManipulation = savedManipulation;
                                    window.KillSavedViewManipulation();
                                }
                            }
                            break;
                        }
                }
            }
            Ribbon.RibbonManager.Instance.AddToQatMruList(uiCommand);
        }

        private void uiCommandManager1_CommandUpdated(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            // The application menu tooltip is built only once, when the file button has none.
            // Later updates reuse it as it is.
            SuperTooltipInfo superTooltipInfo = superTooltip1.GetSuperTooltip(fileButtonItem);
            if (superTooltipInfo == null)
            {
                superTooltipInfo = new TooltipInfo();
                superTooltipInfo.HeaderText = ApplicationHelper.Instance.IsEmbedded
                    ? Properties.Resources.ApplicationMenuEmbeddedTooltipTitle
                    : Properties.Resources.ApplicationMenuTooltipTitle;
                superTooltipInfo.BodyText = Properties.Resources.ApplicationMenuTooltipText;
                superTooltipInfo.Color = DevComponents.DotNetBar.eTooltipColor.Blue;

                // License checks run in order: SyreVex first, then TorbeFen, then embedded, and
                // otherwise the default image. OEMConfig then gets the final say over the chosen
                // image.
                if (License.Instance.IsSyreVex)
                    superTooltipInfo.BodyImage = Properties.ImageResources.SyrevexApplicationButtonTooltipImage;
                else if (License.Instance.IsTorbeFen)
                    superTooltipInfo.BodyImage = Properties.ImageResources.RsApplicationButtonTooltipImage;
                else if (ApplicationHelper.Instance.IsEmbedded)
                    superTooltipInfo.BodyImage = Properties.ImageResources.EmbeddedApplicationButtonTooltipImage;
                else
                    superTooltipInfo.BodyImage = Properties.ImageResources.ApplicationButtonTooltipImage;
                
                superTooltipInfo.BodyImage = OEMConfig.Instance.AdjustApplicationButtonTooltip(superTooltipInfo.BodyImage);
                superTooltip1.SetSuperTooltip(fileButtonItem, superTooltipInfo);
            }
            
            // Tooltips of the updated command's own components are rebuilt on every update, so
            // hints, shortcuts and enabled state stay current.
            UpdateTooltips(uiCommand);
        }

        private void uiCommandManager1_ComponentVisibilityChanging(object sender, CancelEventArgs e)
        {
            System.ComponentModel.IComponent component = (System.ComponentModel.IComponent)sender;
            // avoid cutting off buttons at the end of a group if you go past the edge of the screen
            if (Ribbon.RibbonManager.Instance.IsComponentInQat(component))
                this.ribbonControl1.RecalcLayout();
        }

        private void uiCommandManager1_ComponentDisposed(object sender, EventArgs e)
        {
            System.ComponentModel.IComponent component = (System.ComponentModel.IComponent)sender;
            // Detaches the super tooltip from a disposed component, so superTooltip1 no longer
            // holds an entry for it.
            if (this.superTooltip1.GetSuperTooltip(component) != null)
                this.superTooltip1.SetSuperTooltip(component, null);
        }

        /// <summary>
        /// Builds the formatted text as a bold plain title over a hint div. The default width is
        /// 304. For Asian cultures, on a ButtonItem, when the ribbon has child controls, the width
        /// becomes 350 scaled by DPI minus 46 (DpiScale 1.5 gives 525 - 46 = 479), and an over-wide
        /// hint is broken manually.
        /// </summary>
        private void uiCommandManager1_ComponentFormatText(object sender, OblaLio.UICommands.FormatTextEventArgs e)
        {
            string text = StringHelper.StripHtml(e.Text);

            int width = 304;
            var button = e.Component as ButtonItem;
            string hint = e.Command.Hint;
            if (Application.Instance.IsAsianCulture && button != null && this.ribbonControl1.Controls.Count > 0)
            {
                using (System.Drawing.Graphics graphics = ribbonControl1.Controls[0].CreateGraphics())
                {
                    // The hint is measured with the ribbon font on the first child control's
                    // graphics, the same surface used for the per-character measurements below.
                    int hintTextWidth = (int)graphics.MeasureString(hint, this.ribbonControl1.Font).Width;
                    width = (int)(350f * ApplicationHelper.Instance.DpiScale) - 46;
                    if (hintTextWidth > width)
                    {
                        // In Japanese and Chinese the string has to be split manually
                        string tempString = hint;
                        hint = string.Empty;
                        string testString = string.Empty;
                        // Grows the line one character at a time. When it overflows, everything
                        // but the last character is flushed with a <br/>, and the new line starts
                        // with that character. Example: if three characters fit, "ABCDE" becomes
                        // "ABC<br/>DE".
                        for (int i = 0; i < tempString.Length; i++)
                        {
                            testString += tempString[i];
                            if (graphics.MeasureString(testString, this.ribbonControl1.Font).Width > width)
                            {
                                hint += testString.Remove(testString.Length - 1, 1) + "<br/>";
                                testString = tempString[i].ToString();
                            }
                        }
                        hint += testString;
                    }
                }
            }

            // The same width is used for the div whether or not the manual wrapping ran.
            text = string.Format("<b>{0}</b><br/><div width=\"{1}\">{2}</div>", text, width, hint);

            e.Text = text;
        }

        /// <summary>
        /// Rebuilds the super tooltips of every registered UI command, not just the one whose state
        /// changed.
        /// </summary>
        public void ForceUpdateDebugTooltips()
        {
            foreach (UICommand uiCommand in UICommandManager.Instance.UICommands)
            {
                this.UpdateTooltips(uiCommand);
            }
        }

        /// <summary>
        /// Builds the super tooltip for each component of the command. Components are skipped when
        /// the command has no hint and debug tooltips are off, or when the item's Tag contains
        /// NoTooltip. When tooltips are shown, items hosted on a MiniToolbar get a plain text
        /// tooltip instead.
        /// </summary>
        private void UpdateTooltips(UICommand command)
        {
            foreach (var component in command.Components)
            {
                if (command.Hint != null || UserSettings.Default.ShowDebugTooltips)
                {
                    var menuButton = component as BaseItem;
                    if (menuButton != null)
                    {
                        var userData = menuButton.Tag as string;
                        // If "NoTooltip" is set on the command, we don't display Tooltip.
                        if (!string.IsNullOrEmpty(userData) && userData.Contains(UICommandFormatAttributes.NoTooltip))
                            continue;

                        if (UserSettings.Default.ShowTooltips)
                        {
                            //turn off tooltips on minitoolbars
                            var control = menuButton.ContainerControl as System.Windows.Forms.Control;
                            if (control != null)
                            {
                                var testMinitoolbar = control.FindForm() is MiniToolbar;
                                if (testMinitoolbar)
                                {
                                    menuButton.Tooltip = command.Text;
                                    continue;
                                }
                            }
                        }
                    }

                    // check for existing superTooltip and read properties before overwriting
                    TooltipInfo tip = this.superTooltip1.GetSuperTooltip(component) as TooltipInfo;
                    if (tip == null)
                    {
                        tip = new TooltipInfo();
                    }

                    string text = this.GetCommandText(command, component);

                    // The shortcut is appended after two spaces, so "Pull" with shortcut "P" gives
                    // the header "Pull  P", with HTML stripped.
                    tip.ShortcutText = command.ShortcutText;
                    if (!String.IsNullOrEmpty(tip.ShortcutText))
                        text += "  " + tip.ShortcutText;
                    tip.HeaderVisible = true;
                    if (Application.Instance.IsAsianCulture)
                        tip.HeaderText = "<font size=\"+1\">" + StringHelper.StripHtml(text) + "</font>";
                    else
                        tip.HeaderText = StringHelper.StripHtml(text);
                    if (command.Hint != null)
                        tip.BodyText = command.Hint;
                    // The disabled hint is appended after a blank line to whatever body text the
                    // tip already carries. If Hint is null, that body is left over from an earlier
                    // update.
                    if (!command.Enabled && command.DisabledHint != null)
                        tip.BodyText = tip.BodyText + "\n\n" + command.DisabledHint;
                    if (command.LargeImage != null)
                        tip.BodyImage = command.LargeImage;
                    else
                        tip.BodyImage = command.Image;

                    tip.Color = DevComponents.DotNetBar.eTooltipColor.Lemon;
                    // The footer is reset on each rebuild because the debug section below appends
                    // with +=. Without this reset, repeated updates would accumulate debug blocks.
                    tip.FooterText = string.Empty;

                    bool hasHelp = !String.IsNullOrEmpty(command.HelpId);
                    bool hasVideo = this.helpVideoManager.HasVideo(command.CommandName);
                    string helpVideoLine = string.Empty;
                    // With both a help id and a video, the combined F1/F3 line wins. Otherwise
                    // only the help line or only the video line is chosen.
                    if (hasHelp && hasVideo)
                        helpVideoLine = Properties.Resources.PressF1orF3ForMoreHelpOrVideo;
                    else if (hasHelp)
                        helpVideoLine = Properties.Resources.PressF1ForMoreHelp;
                    else if (hasVideo)
                        helpVideoLine = Properties.Resources.PressF3ForVideo;

                    if (!String.IsNullOrEmpty(helpVideoLine))
                    {
                        tip.FooterVisible = true;
                        if (Application.Instance.IsAsianCulture)
                            tip.FooterText = "<font size=\"+0\">" + helpVideoLine + "</font>";
                        else
                            tip.FooterText = helpVideoLine;
                        // The help icon is loaded once and cached in the field for all later
                        // tooltips.
                        if (this.tooltipHelpImage == null)
                            this.tooltipHelpImage = Properties.ImageResources.help16;
                        tip.FooterImage = this.tooltipHelpImage;
                    }

                    if (UserSettings.Default.ShowDebugTooltips)
                    {
                        // The footer is forced visible in debug mode even when there is no help or
                        // video line.
                        tip.FooterVisible = true;
                        string debugLabelText = string.Empty;
                        // A mnemonic of '\0' means none, and the debug line then shows an empty
                        // value.
                        if (command.ShortcutMnemonic != '\0')
                        {
                            debugLabelText = command.ShortcutMnemonic.ToString().ToUpper();
                        }
                        if (!string.IsNullOrEmpty(command.HelpId))
                        {
                            tip.FooterText += "<br/><br/>";
                        }
                        // Add the control name, for easier maintenance of the help mapping file.

                        string controlName;
                        if (component is BaseItem)
                        {
                            // For a ribbon tab item the debug info reports its panel's name rather
                            // than the item's own name. Components that are not BaseItems show an
                            // empty control name.
                            var buttonItem = component as RibbonTabItem;
                            controlName = (buttonItem != null) ? buttonItem.Panel.Name : ((BaseItem)component).Name;
                        }
                        else
                        {
                            controlName = string.Empty;
                        }
                        tip.FooterText += string.Format("<b>Debug Info:</b><br/><br/><p padding=\"12,0,0,0\">Command Name: <b>{0}</b><br/>Control Name: <b>{1}</b><br/>Journal: <b>{2}</b><br/>KeyTip: <b>{3}</b><br/>ShortcutMnemonic: <b>{4}</b><br/>HelpId: <b>{5}</b><br/>Comment: <b>{6}</b><br/></p>", command.CommandName, controlName, command.Journal, command.KeyTip, debugLabelText, command.HelpId, command.Comment);
                    }
                    this.superTooltip1.SetSuperTooltip(component, tip);
                }
            }
        }

        /// <summary>
        /// Returns an empty string when the command has no text, even for value controls. Sliders,
        /// combo boxes and integer or double inputs format the SliderItemTooltipTitle resource with
        /// their current value or text. Any other component gets the command text run through
        /// StripText.
        /// </summary>
        private string GetCommandText(UICommand command, System.ComponentModel.IComponent component)
        {
            if (command.Text == null)
                return string.Empty;
            else if (component is SliderItem)
                return string.Format(Properties.Resources.SliderItemTooltipTitle, ((SliderItem)component).Value);
            else if (component is ComboBoxItem)
                return string.Format(Properties.Resources.SliderItemTooltipTitle, ((ComboBoxItem)component).Text);
            else if (component is DevComponents.Editors.IntegerInput)
                return string.Format(Properties.Resources.SliderItemTooltipTitle, ((DevComponents.Editors.IntegerInput)component).Value);
            else if (component is DevComponents.Editors.DoubleInput)
                return string.Format(Properties.Resources.SliderItemTooltipTitle, ((DevComponents.Editors.DoubleInput)component).Value);
            else
                return UICommandHelper.StripText(command.Text);
        }

        /// <summary>
        /// Only the first layer that reports success is cancelled. For example, when the tool
        /// cancels its interaction, the animation, tool mode and selection are all left as they
        /// were.
        /// </summary>
        internal static bool CancelActivity()
        {
            if (CancelInteraction(false))
                return true;
            if (Animation.Cancel())
                return true;
            if (CancelMode())
                return true;
            if (CancelSelection())
                return true;
            return false;
        }

        /// <summary>
        /// Returns false without an active window or tool. An undo-triggered cancel is refused when
        /// the tool does not let undo cancel its interaction. Otherwise the tool is asked first,
        /// then the window.
        /// </summary>
        internal static bool CancelInteraction(bool dueToUndo)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
                return false;
            IInteractionTool tool = ActiveTool;
            if (tool == null)
                return false;

            if (dueToUndo && !tool.UndoCancelsInteraction)
                return false;

            // Here's the mechanism to allow the current interaction tool to cancel,
            // typically during the context selection step.
            if (tool.CancelInteraction())
                return true;
            if (window.CancelInteraction(dueToUndo))
                return true;
            return false;
        }

        /// <summary>
        /// Lets the active tool leave its current mode. Returns false when there is no tool or the
        /// tool declines.
        /// </summary>
        private static bool CancelMode()
        {
            IInteractionTool tool = ActiveTool;
            if (tool == null)
                return false;
            if (tool.CancelMode())
                return true;
            return false;
        }

        /// <summary>
        /// Returns false without an active window. Otherwise the window decides whether there was a
        /// selection to cancel.
        /// </summary>
        private static bool CancelSelection()
        {
            var window = InteractionWindow.ActiveWindow;
            if (window == null)
                return false;
            return window.CancelSelection();
        }

        public void ExecuteSetSelectTool()
        {
            // The select tool is created in Normal mode and labelled with the select command's
            // text.
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new SelectionTool(ActiveWindow, SelectionToolMode.Normal), UICommandHelper.SelectCommand.Text);
        }

        public void ExecuteSetMarkupMeasureTool()
        {
            // The command is looked up by name only to supply its Text as the label of the
            // tool-setting command.
            UICommand measureCmd = UICommandManager.Instance.GetUICommand("MeasureTool");
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new MeasureTool(ActiveWindow), measureCmd.Text);
        }

        public void ExecuteSetMarkupPenTool()
        {
            UICommand penCmd = UICommandManager.Instance.GetUICommand("ConnectMarkupPen");
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new MarkupPenTool(ActiveWindow), penCmd.Text);
        }

        public void ExecuteSetMarkupLineTool()
        {
            UICommand lineCmd = UICommandManager.Instance.GetUICommand("ConnectMarkupLine");
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new MarkupLineTool(ActiveWindow), lineCmd.Text);
        }

        public void ExecuteSetMarkupTextTool()
        {
            UICommand textCmd = UICommandManager.Instance.GetUICommand("ConnectMarkupText");
            OblaLio.Commands.SetToolCommand.Execute(ActiveWindow, new MarkupTextTool(ActiveWindow), textCmd.Text);
        }

        public void ExecuteChangeVisibility(IEnumerable<IEvaluation> evals, bool? visible)
        {
            // Runs only when TryGetArguments accepts the evaluations. Otherwise the call does
            // nothing. A null value for visible is passed through to the command unchanged.
            if (OblaLio.Commands.ChangeObjectVisibilityCommand.TryGetArguments(evals, false, false, out var arg2))
            {
                OblaLio.Commands.ChangeObjectVisibilityCommand.Execute(ActiveWindow, visible, arg2);
            }
        }
        /// <summary>
        /// Journals the new window settings, inserts no template and creates a non-AutoCAD window.
        /// </summary>
        internal static IInteractionWindow CreateEmptyDesignWindow(IDesign design)
        {
            return CreateEmptyDesignWindow(design, true, false, false);
        }
        /// <summary>
        /// Instance overload that forwards to the static one with journaling on and no template,
        /// passing the AutoCAD flag through.
        /// </summary>
        internal IInteractionWindow CreateEmptyDesignWindow(IDesign design, bool isAutoCAD = false)
        {
            return CreateEmptyDesignWindow(design, true, false, isAutoCAD);
        }
        /// <summary>
        /// Has three outcomes. When a template is requested and available, it opens the template
        /// and returns the active window, ignoring the design argument. When the default length
        /// scale is unsupported in small-units mode, it reports a status and returns null.
        /// Otherwise it creates the window inside one named command.
        /// </summary>
        internal static IInteractionWindow CreateEmptyDesignWindow(IDesign design, bool journalNewWindowSettings, bool insertTemplate, bool isAutoCAD = false)
        {

            if (insertTemplate && UserSettings.Default.UseTemplateFile && !string.IsNullOrEmpty(UserSettings.Default.TemplateFileLocation) && System.IO.File.Exists(UserSettings.Default.TemplateFileLocation))
            {
                ImportFilePersistenceData persistence = ImportFilePersistenceData.CreatePersistenceData(UserSettings.Default.TemplateFileLocation);
                Session.Current.ExecuteCommand(new OpenDocumentCommand(CollectionHelper.Create(UserSettings.Default.TemplateFileLocation), true, false, true, persistence));
                return InteractionWindow.ActiveWindow;
            }

            // Example: if the default units ask for a length scale that DocumentUnitHelper
            // rejects, the message names both the supported and the requested scale, and no window
            // is created.
            if (IncubatorOptions.SmallUnitsModeling && !IncubatorOptions.SupportMixedUnitTypeDesigns)
            {
                Numeric.LengthScale requested = UserSettings.Default.DefaultUnits.LengthProperties.LengthScale;
                Numeric.LengthScale supported;
                if (!DocumentUnitHelper.IsLengthScaleSupported(requested, out supported))
                {
                    string msg = StringHelper.ProcessEscapes(string.Format(Properties.Resources.SmallUnitsNewDesignWithDifferentUnitType, Numeric.Units.LengthScaleToString(supported), Numeric.Units.LengthScaleToString(requested)));
                    Session.Current.StatusQueue.ReportStatus(msg);
                    return null;
                }
            }

            DesignWindow newWindow = null;
            // Creating the design, adding the BOM property and creating the window all run inside
            // one named command. The lambda assigns both design and newWindow, so the journaling
            // below sees the design created here when none was passed in.
            Session.Current.ExecuteCommand(Properties.Resources.NewDesignCommandName,
            () =>
            {
                if (design == null)
                    design = Session.Current.CreateEmptyDesign(null);

                MainForm.AddDsmBomShowOnlyIncludedProperty(design.Context);

                var info = new CreateDesignWindowInfo(design.RootPart);
                newWindow = CreateAutoscaledDesignWindow(info, isAutoCAD);
            });

            // Journaling runs after the command, using the window assigned inside the lambda.
            if (journalNewWindowSettings)
            {
                OblaLio.Commands.NewDesignHelper.JournalNewDesignSettings(design, newWindow);
            }

            return newWindow;
        }
        /// <summary>
        /// Opens the template file when one is configured and present. Otherwise it builds an empty
        /// design and its first window with the document's own units applied.
        /// </summary>
        internal IInteractionWindow CreateInitialWindow()
        {
            if (UserSettings.Default.UseTemplateFile && !string.IsNullOrEmpty(UserSettings.Default.TemplateFileLocation) && System.IO.File.Exists(UserSettings.Default.TemplateFileLocation))
            {
                var persistenceData = ImportFilePersistenceData.CreatePersistenceData(UserSettings.Default.TemplateFileLocation);
                Session.Current.ExecuteCommand(new OblaLio.Commands.OpenDocumentCommand(CollectionHelper.Create<string>(UserSettings.Default.TemplateFileLocation), false, false, true, persistenceData));
                return this.ActiveWindow;
            }

            IDesign design = Session.Current.CreateEmptyDesign(null);

            // We don't want to undo the initial creation of the design SCDOC-32816
            UndoManagerBase.Instance.DebugAssertOnAddUndoAction = true;
            // The units command and the window creation all run while the temporary holder for the
            // design's document is alive.
            using (new TemporaryDocumentHolder(design.Context.Document))
            {
                IDocumentUnits initialUnits = DocumentUnitHelper.GetDocumentUnits(design.Context);
                SetUnitsCommand.Execute(design, initialUnits.Units, initialUnits.AlternateUnits, initialUnits.UnitsSecondary, initialUnits.AlternateUnitsSecondary, false, true, null);
                using (new GraphicsWindow.WindowCreationUndoBlock())
                {
                    // Graphics stay suspended while the window is created, detail settings are
                    // initialized and the BOM property is added.
                    using (Session.Current.SuspendGraphics())
                    {
                        var dw = MainForm.MainFormManager.CreateDesignWindow(new CreateDesignWindowInfo(design.RootPart), false);
                        OblaLio.Commands.InitializeDetailSettingsCommand.Execute(dw);
                        AddDsmBomShowOnlyIncludedProperty(design.Context);
                        // Under the TorbeFen license the window is created and zoomed but kept
                        // hidden.
                        dw.Visible = !License.Instance.IsTorbeFen;
                        // The view is zoomed to the extents even when the window is kept hidden.
                        dw.ZoomExtents();
                        return dw;
                    }
                }
            }
        }
        internal static void AddDsmBomShowOnlyIncludedProperty(IEvalContext context)
        {
            // Only TorbeFen licenses get the BOM property, which is set to true.
            if (License.Instance.IsTorbeFen)
            {
                Commands.CreateCustomPropertyCommand.Execute(context, "@BomShowOnlyIncluded", true, CustomDocumentPropertyType.Boolean);
            }
        }
        /// <summary>
        /// Does nothing for view-only licenses, or when embedded without
        /// FullEmbedding.ShowScriptEditor. When the editor is already visible, it opens a new
        /// document tab. Otherwise it opens the script panel. The method returns null on each path.
        /// </summary>
        internal ScriptEditorDockItem OpenNewScriptEditor()
        {
            var temp = SwissClock.SecondsTick;
            if (!License.Instance.IsViewOnly)
            {
                if (!ApplicationHelper.Instance.IsEmbedded || (ApplicationHelper.Instance.IsEmbedded && FullEmbedding.ShowScriptEditor))
                {
                    // A wait cursor is held while the script environment initializes and the panel
                    // opens.
                    using (new SetWaitCursor(false))
                    {
                        // Script initialization runs only while _scriptInitialized is false,
                        // before the editor view model is read.
                        if (!_scriptInitialized)
                            InitializeScript();
                        if (Session.Current.ScriptingContext.ScriptEditorViewModel.IsVisible)
                        {
                            Session.Current.ScriptingContext.ScriptEditorViewModel.OpenDocumentTab();
                            return null;
                        }
                        OpenScriptPanel();
                    }
                }
            }
            return null;
        }
    }
}
