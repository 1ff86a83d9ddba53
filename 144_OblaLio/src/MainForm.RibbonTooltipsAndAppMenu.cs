/*
 * Adjusts ribbon styling and tooltips, runs live view-projection previews from hovered ribbon
 * buttons, shows or hides contextual ribbon tabs, fills the geometric tolerance symbol gallery and
 * sizes the application-menu popups. The tooltip handler is the entry point for previews: it
 * stores the event args, simplifies tooltips on menu panels, moves below-control display to a
 * deferred call, and then passes view and home buttons to TryStartViewPreview. That method records
 * the item in lastViewButtonItem and subscribes the mouse handlers that end the preview. The
 * static Update handlers read user settings, the licence and the active tool to set a tab's
 * visibility, falling back to the design tab when a hidden tab was active.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using OblaLio.Geometry;
using OblaLio.Ribbon;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.UIFoundation;

namespace OblaLio
{
    public partial class MainForm : Office2007RibbonForm, IMainFormManager, IJournalAdapter, IHelpSystem, IStatusText, INotifyDisposed, OblaLio.UserInterface.ILoupe, OblaLio.UserInterface.IScreenKeys, IRadialMenu, IMainForm
    {
        /// <summary>
        /// Sets black caption text on both the active and inactive form color tables only for the
        /// Metro style, a non-black scheme and a visible darkened ribbon background image; any
        /// other combination leaves the renderer's colors as they are.
        /// </summary>
        private void SetWindowTitleColors(RibbonStyle newRibbonStyle, RibbonColorScheme ribbonColorScheme)
        {
            if (newRibbonStyle != RibbonStyle.Metro) return;
            if (ribbonColorScheme == RibbonColorScheme.Black) return;
            if (UserSettings.Default.RibbonBackgroundStyle != RibbonBackgroundStyle.DarkenedImage || !ShowRibbonImage) return;
            
            // The cast requires the global renderer to be an Office2007Renderer; any other
            // renderer type throws InvalidCastException here.
            Office2007ColorTable colorTable = ((Office2007Renderer)GlobalManager.Renderer).ColorTable;
            if (colorTable == null) return;
            
            colorTable.Form.Active.CaptionText = System.Drawing.Color.Black;
            colorTable.Form.Inactive.CaptionText = System.Drawing.Color.Black;
        }

        /// <summary>
        /// Applies the style-dependent container borders to the line weight, line style and layer
        /// combo containers.
        /// </summary>
        private void SetRibbonButtonBorders(RibbonStyle newRibbonStyle)
        {
            SetItemContainerBorders(lineWeightComboContainer, newRibbonStyle);
            SetItemContainerBorders(lineStyleComboContainer, newRibbonStyle);
            SetItemContainerBorders(layerComboItemContainer, newRibbonStyle);
        }

        /// <summary>
        /// When shown, draws a 1-pixel solid left border in the panel border scheme color; hiding
        /// only sets the width to zero and leaves the color and border type as they were.
        /// </summary>
        private void SetupRibbonButtonGroupDecorations(bool show)
        {
            if (show)
            {
                itemContainer16.BackgroundStyle.BorderLeftColorSchemePart = eColorSchemePart.PanelBorder;
                itemContainer16.BackgroundStyle.BorderLeft = eStyleBorderType.Solid;
                itemContainer16.BackgroundStyle.BorderLeftWidth = 1;
            }
            else
            {
                itemContainer16.BackgroundStyle.BorderLeftWidth = 0;
            }
        }
        private void superTooltip1_BeforeTooltipDisplay(object sender, SuperTooltipEventArgs e)
        {
            // Stored before any early return, so the field holds these args even for tooltips
            // whose info is not a TooltipInfo.
            tooltipEventArgs = e;

            TooltipInfo tooltipInfo = e.TooltipInfo as TooltipInfo;
            if (tooltipInfo == null) return;

            // Widens a tooltip narrower than 170 to a custom width of 170, with 0 given as the
            // height.
            if (superTooltip1.SuperTooltipControl != null && superTooltip1.SuperTooltipControl.Width < 170)
            {
                tooltipInfo.CustomSize = new Size(170, 0);
            }

            BaseItem pressedButton = e.Source as BaseItem;
            if (pressedButton == null) return;

            // Items whose name contains "mru_" skip the simplification and keep their full
            // tooltip.
            if (!pressedButton.Name.Contains("mru_"))
            {
                if (ShowSimpleToolTip(pressedButton))
                {
                    // Display simple version of tooltip when on a menu panel
                    tooltipInfo.BodyImage = null;
                    // Before the header is hidden, its shortcut is moved to the end of the body so
                    // it stays visible, e.g. body "Opens a file" and shortcut "Ctrl+O" become
                    // "Opens a file Ctrl+O".
                    if (tooltipInfo.HeaderVisible && !string.IsNullOrEmpty(tooltipInfo.ShortcutText))
                    {
                        tooltipInfo.BodyText = tooltipInfo.BodyText + " " + tooltipInfo.ShortcutText;
                    }
                    tooltipInfo.HeaderText = string.Empty;
                    tooltipInfo.HeaderVisible = false;
                    //if the footer is empty, hide it.
                    if (tooltipInfo.FooterText == string.Empty)
                    {
                        tooltipInfo.FooterVisible = false;
                        // Resetting CustomSize to Empty also drops the 170 minimum width set
                        // above, so a simple tooltip without a footer sizes to its content.
                        tooltipInfo.CustomSize = System.Drawing.Size.Empty;
                    }
                }
            }
            // With below-control positioning on, items on a RibbonBar or RibbonStrip keep the
            // default display; every other item has this display cancelled and is shown again
            // through a deferred call.
            if (superTooltip1.PositionBelowControl)
            {
                if (pressedButton.ContainerControl is RibbonBar || pressedButton.ContainerControl is RibbonStrip)
                {
                    // Tooltips are displayed ALWAYS below the ribbon! (according to the specs).
                    // Standard handling of towards control display closes the Ribbon parent, so we need to handle RibbonBar/Strip differently
                }
                else
                {
                    e.Cancel = true;
                    ShowTooltipBelowControl(pressedButton);
                }
            }

            // No preview without an active window or a name, and none when the item already drives
            // the current preview, so hovering the same button again does not restart it.
            if (InteractionWindow.ActiveWindow == null || lastViewButtonItem == pressedButton || string.IsNullOrEmpty(pressedButton.Name))
                return;
            // Because && binds tighter than ||, this returns when the window is not a DesignWindow
            // or when the name starts with neither "view" nor "home".
            if (!(InteractionWindow.ActiveWindow is DesignWindow) || !pressedButton.Name.StartsWith("view") && !pressedButton.Name.StartsWith("home"))
                return;

            TryStartViewPreview(InteractionWindow.ActiveWindow as DesignWindow, pressedButton);
        }

        /// <summary>
        /// Resolves a target projection from the item name. "home" uses the first-angle projection
        /// stored for the selected view's scene index and takes that projection's AutoScale flag.
        /// View buttons are matched on their first seven characters against eight named views and
        /// always autoscale. Names of six characters or fewer, or with an unknown prefix, leave the
        /// matrix null and nothing happens.
        /// </summary>
        private void TryStartViewPreview(DesignWindow window, BaseItem item)
        {
            Matrix m = null;
            bool autoscale = true;
            string name = item.Name;
            if (name.StartsWith("home"))
            {
                Projection proj = window.FirstAngleViews[window.SelectedView.SceneIndex];
                m = proj;
                autoscale = proj.AutoScale;
            }
            else if(name.Length > 6)
            {
                // The length check above guarantees seven characters, e.g. "viewtopButtonItem"
                // becomes "viewtop" and selects the top projection.
                name = name.Substring(0, 7);
                if (name == "viewiso")
                {
                    m = NamedProjectionView.IsometricProjectionView.GetProjection(window);
                }
                else if (name == "viewtri")
                {
                    m = NamedProjectionView.TrimetricProjectionView.GetProjection(window);
                }
                else if (name == "viewtop")
                {
                    m = NamedProjectionView.TopProjectionView.GetProjection(window);
                }
                else if (name == "viewbot")
                {
                    m = NamedProjectionView.BottomProjectionView.GetProjection(window);
                }
                else if (name == "viewlef")
                {
                    m = NamedProjectionView.LeftProjectionView.GetProjection(window);
                }
                else if (name == "viewrig")
                {
                    m = NamedProjectionView.RightProjectionView.GetProjection(window);
                }
                else if (name == "viewfro")
                {
                    m = NamedProjectionView.FrontProjectionView.GetProjection(window);
                }
                else if (name == "viewbac")
                {
                    m = NamedProjectionView.BackProjectionView.GetProjection(window);
                }
            }
            if (m != null)
            {
                if (autoscale)
                {
                    // The autoscaled matrix replaces the raw projection, and that scaled result is
                    // what gets compared and previewed.
                    m = window.SelectedView.GetAutoScaleMatrix(m, true);
                }
                // A preview starts only when the resulting matrix differs, by the Matrix !=
                // operator, from the view's current projection.
                if (m != window.SelectedView.Projection)
                {
                    // The viewItems list makes the mouse handlers subscribe at most once per item,
                    // however often the item is hovered.
                    if (!viewItems.Contains(item))
                    {
                        viewItems.Add(item);
                        item.MouseDown += item_MouseDown;
                        item.MouseLeave += item_MouseLeave;
                    }
                    // Setting lastViewButtonItem marks a preview as running; both mouse handlers
                    // act only while it is set.
                    lastViewButtonItem = item;
                    window.SelectedView.StartViewProjPreview(m);
                }
            }
        }

        /// <summary>
        /// Leaving the button ends the preview with StopViewProjPreview(true); clearing the field
        /// first makes a following MouseDown or repeated leave do nothing.
        /// </summary>
        void item_MouseLeave(object sender, EventArgs e)
        {
            if (lastViewButtonItem != null && InteractionWindow.ActiveWindow != null)
            {
                lastViewButtonItem = null;
                InteractionWindow.ActiveWindow.SelectedView.StopViewProjPreview(true);
            }
        }

        /// <summary>
        /// Pressing the button ends the preview with StopViewProjPreview(false), unlike the true
        /// passed on mouse leave, and disables AnimateViewChange on the command container.
        /// </summary>
        void item_MouseDown(object sender, MouseEventArgs e)
        {
            if (lastViewButtonItem != null && InteractionWindow.ActiveWindow != null)
            {
                lastViewButtonItem = null;
                InteractionWindow.ActiveWindow.SelectedView.StopViewProjPreview(false);
                commandContainer.AnimateViewChange = false;
            }
        }

        /// <summary>
        /// The indicator to determine whether a tooltip should be displayed without the additional details
        /// </summary>
        /// <param name="item">The hovered item</param>
        /// <returns>True if the simple tooltip version should be firmly displayed. False if the iponline/blog/help informative version is needed.</returns>
        private bool ShowSimpleToolTip(BaseItem item)
        {
            // check if we are on a panel first
            if (item.ContainerControl is MenuPanel)
            {
                // A menu panel opened from a ribbon bar or an explorer bar keeps the full tooltip;
                // the check uses the root item found by walking up the parents.
                BaseItem parent = GetToplevelParent(item);
                if (parent.ContainerControl is RibbonBar) return false;
                if (parent.ContainerControl is ExplorerBar) return false;

                // display simple only if all parents including the toplevel parent is no ribbonbar
                return true;
            }
            // check if we are on a ribbon bar or the staus bar
            else if (item.ContainerControl is Bar && item.ContainerControl != statusBar)
            {
                // The status bar was excluded by the condition above, so its items fall through to
                // the final false.
                Bar control = item.ContainerControl as Bar as Bar;
                // we have two different kinds of ribbonbars. The normal ribbon bars are displayed in the strip of the whole ribbon panel.
                // The differnt ribbon bars are displayed in a popup when something on the left of the tab is hovered.
                // It should use a standard tooltip in the popup, but the simple version on the strip. Therefore we check for a BasePanel in the
                // parent to decide what tooltip to display.
                if (control.Parent is BasePanel) return false;

                // Ribbon bars on the strip itself get the simple version; only those hosted in a
                // BasePanel popup return false above.
                return true;
            }
            else if (item.ContainerControl is ItemPanel)
            {
                // Items on any ItemPanel always get the simple tooltip.
                return true;
            }

            // Any other container gets the full tooltip.
            return false;
        }

        /// <summary>
        /// Follows Parent until it is null; an item without a parent is returned as it is.
        /// </summary>
        private BaseItem GetToplevelParent(BaseItem item)
        {
            while (item.Parent != null)
            {
                item = item.Parent;
            }
            return item;
        }
        private void ShowTooltipBelowControl(object sender)
        {
            // BeginInvoke delays the display until the current BeforeTooltipDisplay handler, whose
            // display was cancelled, has returned.
            BeginInvoke(new MethodInvoker( () =>
            {
                // Below-control positioning is switched off around ShowTooltip, so that if the
                // handler runs again for this call its below-control branch is skipped; it is
                // restored right after.
                superTooltip1.PositionBelowControl = false;
                superTooltip1.ShowTooltip(sender);
                superTooltip1.PositionBelowControl = true;
            }));
        }
        
        /// <summary>
        /// Shows the journal tab when the user setting is on. When the setting is off and the tab
        /// is visible, hides it and activates the design tab unless the tab is still both visible
        /// and checked.
        /// </summary>
        internal static void journalRibbonTabCommand_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;
            if (UserSettings.Default.ShowJournalRibbonTab)
            {
                if (!command.Visible)
                    RibbonManager.Instance.SetRibbonTabVisibility(command, true, true);
            }
            else
            {
                if (!command.Visible) { return; }
                RibbonManager.Instance.SetRibbonTabVisibility(command, false, true);
                if (!command.Visible || !command.Checked)
                {
                    RibbonManager.Instance.ActivateRibbonTab(commandContainer.designRibbonTabCommand, true, true, true);
                }
            }
        }
        /// <summary>
        /// Same rule as the journal tab, driven by the ShowRsAlliedRibbonTab setting.
        /// </summary>
        internal static void rSRibbonTabCommand_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;
            if (UserSettings.Default.ShowRsAlliedRibbonTab)
            {
                if (!command.Visible)
                    RibbonManager.Instance.SetRibbonTabVisibility(command, true, true);
            }
            else
            {
                if (!command.Visible) { return; }
                RibbonManager.Instance.SetRibbonTabVisibility(command, false, true);
                if (!command.Visible || !command.Checked)
                {
                    RibbonManager.Instance.ActivateRibbonTab(commandContainer.designRibbonTabCommand, true, true, true);
                }
            }
        }
        /// <summary>
        /// The additive manufacturing tab needs the licence feature and the customized-tabs entry,
        /// or embedded mode with the facets tab. A missing entry counts as enabled; an entry of
        /// "False" hides the tab unless embedded with facets. bool.Parse throws FormatException for
        /// text other than true or false.
        /// </summary>
        internal static void additiveMfgRibbonTabCommand_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;

            string custom;
            bool additiveEnabled = true;
            if (UserSettings.Default.CustomizedRibbonTabs.TryGetValue(commandContainer.additiveMfgRibbonTabCommand.CommandName,
                out custom))
                additiveEnabled = bool.Parse(custom);

            bool isEmbeddedAndFacetsTab = ApplicationHelper.Instance.IsEmbedded && FullEmbedding.FacetsTabVisible;

            if ((License.Instance.AdditiveMfg && additiveEnabled) || isEmbeddedAndFacetsTab)
            {
                // Showing also requires the command to be enabled; a disabled command stays
                // hidden.
                if (!command.Visible && command.Enabled)
                    RibbonManager.Instance.SetRibbonTabVisibility(command, true, true);
            }
            else
            {
                if (!command.Visible) { return; }
                RibbonManager.Instance.SetRibbonTabVisibility(command, false, true);
                if (!command.Visible || !command.Checked)
                {
                    // Unlike the other tab handlers, this passes false as the last argument and
                    // also cancels the active tool in the active window.
                    RibbonManager.Instance.ActivateRibbonTab(commandContainer.designRibbonTabCommand, true, true, false);
                    ToolManager.Instance.CancelTool(ActiveTool, InteractionWindow.ActiveWindow);
                }
            }
        }
        /// <summary>
        /// The geometric tolerance tab is visible only while the active tool is a NotesEditTool
        /// that asks for it; nothing is done when there is no active window or when the wanted
        /// state already matches Checked.
        /// </summary>
        internal static void geometricToleranceRibbonTabCommand_Update(object sender, EventArgs e)
        {
            bool visible;
            if (InteractionWindow.ActiveWindow == null) { return; }
            NotesEditTool putTool = ActiveTool as NotesEditTool;
            visible = (putTool != null) && putTool.ShowGeometricToleranceRibbonTab;
            if (visible == commandContainer.geometricToleranceRibbonTabCommand.Checked) { return; }

            // The tolerance controls are refreshed before the tab is shown, not when it is hidden.
            if (visible)
                UpdateGtolControls();

            // Hiding the tab while it is the active one first switches back to the previously
            // active tab.
            if (!visible && RibbonManager.Instance.GetActiveRibbonTab() == commandContainer.geometricToleranceRibbonTabCommand)
            {
                // switch to the previous tab if the geometric tolerance tab is currently active
                RibbonManager.Instance.ActivateRibbonTab(RibbonManager.Instance.PreviousRibbonTabCommand, true, false, false);
            }

            // Update the display
            RibbonManager.Instance.ActivateRibbonTab(commandContainer.geometricToleranceRibbonTabCommand, visible, true, false);
        }
        /// <summary>
        /// The edit spline tab is visible when one of four face-picking tools is active, or
        /// otherwise when any edit mode has at least one subject face in the window; the scan stops
        /// at the first such mode.
        /// </summary>
        internal static void UpdateEditSplineTab(object sender, EventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;

            // no window, no ribbon tab
            bool visibility = false;
            if (window != null)
            {
                visibility |= (ActiveTool is PickEditBlendFacesTool || ActiveTool is PickControlPointFacesTool ||
                               ActiveTool is PickUVCurveFacesTool || ActiveTool is PickSweepCurveFacesTool);
                if (!visibility)
                {
                    // no tool selected, but there are faces to be edited, activate the tab anyway
                    foreach (IFaceEditMode mode in PickFacesToEditTool.EditModes)
                    {
                        if (mode.SubjectFaces(window).Count > 0)
                        {
                            visibility = true;
                            break;
                        }
                    }
                }
            }

            // The change is measured before SetRibbonTabVisibility runs, since that call updates
            // Visible.
            bool changedVisibility = (commandContainer.editSplineRibbonTabCommand.Visible != visibility);
            RibbonManager.Instance.SetRibbonTabVisibility(commandContainer.editSplineRibbonTabCommand,
                                                          visibility, true);
            if (changedVisibility)
            {
                // A newly shown tab is activated. A newly hidden tab that is checked is replaced
                // by the design tab if it is the selected tab; otherwise only its Checked flag is
                // cleared.
                if (visibility)
                {
                    RibbonManager.Instance.ActivateRibbonTab(commandContainer.editSplineRibbonTabCommand, true, false, false);
                }
                else if (commandContainer.editSplineRibbonTabCommand.Checked)
                {
                    if (UICommandManager.Instance.GetUICommand(Instance.RibbonControl.SelectedRibbonTabItem) ==
                        commandContainer.editSplineRibbonTabCommand)
                    {
                        RibbonManager.Instance.ActivateRibbonTab(commandContainer.designRibbonTabCommand, true, false, false);
                    }
                    else
                    {
                        commandContainer.editSplineRibbonTabCommand.Checked = false;
                    }
                }
            }
        }
        
        /// <summary>
        /// The edit sketch tab is hidden whenever the original sketch group option is set;
        /// otherwise it is visible if super sketching is licensed or 3D sketching is enabled.
        /// </summary>
        internal static void UpdateEditSketchTab(object sender, EventArgs e)
        {
            bool visibility = !IncubatorOptions.UseOriginalSketchGroup &&
                              (License.Instance.IsSuperSketcherEnabled || DCMProviderManager.Instance.ThreeDSketchEnabled);

            // create/edit sketch ribbon tab
            bool changedVisibility = (commandContainer.editSketchRibbonTabCommand.Visible != visibility);
            RibbonManager.Instance.SetRibbonTabVisibility(commandContainer.editSketchRibbonTabCommand,
                                                          visibility, true);
            if (changedVisibility)
            {
                if (visibility)
                {
                    // MR 53632-  switch to the edit sketch tab when visibility is gained 
                    // unless the sheet metal ribbon tab is checked (is active tab)
                    if (!commandContainer.sheetMetalRibbonTabCommand.Checked)
                        RibbonManager.Instance.ActivateRibbonTab(commandContainer.editSketchRibbonTabCommand, true, false, false);
                }
                else if (commandContainer.editSketchRibbonTabCommand.Checked)
                {
                    // The Instance null check keeps the selected-tab lookup from running without a
                    // main form; without it, the tab is only unchecked.
                    if (Instance != null &&
                        UICommandManager.Instance.GetUICommand(Instance.RibbonControl.SelectedRibbonTabItem) ==
                        commandContainer.editSketchRibbonTabCommand)
                    {
                        RibbonManager.Instance.ActivateRibbonTab(commandContainer.designRibbonTabCommand, true, false, false);
                    }
                    else
                    {
                        commandContainer.editSketchRibbonTabCommand.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the spline profile and profile width for the U or V direction from the active
        /// window's modification options; without a window, or for any other value, it returns the
        /// default profile and zero points.
        /// </summary>
        void GetCurrentProfile(UorV uOrV, out string profile, out int numPoints)
        {
            IInteractionWindow window = ActiveWindow;
            if (window == null)
            {
                profile = OblaLio.Forms.SplineProfileGallery.DefaultProfile;
                numPoints = 0;
                return;
            }
            SplineProfileOptions profileOptions = window.RootContext.ModificationOptions.SplineProfileOptions;
            switch (uOrV)
            {
                case UorV.U:
                    profile = profileOptions.SplineProfileInU;
                    numPoints = profileOptions.ProfileWidthInU;
                    break;
                case UorV.V:
                    profile = profileOptions.SplineProfileInV;
                    numPoints = profileOptions.ProfileWidthInV;
                    break;
                default:
                    profile = OblaLio.Forms.SplineProfileGallery.DefaultProfile;
                    numPoints = 0;
                    break;
            }
        }

        /// <summary>
        /// Clears the symbol gallery and refills it with ten symbol buttons while it is disabled,
        /// then re-enables it and recalculates its size so the layout fits the new buttons.
        /// </summary>
        private void InitializeGeometricToleranceRibbonBar()
        {
            // gtol symbols gallery
            geometricToleranceSymbolsGalleryContainer.Enabled = false;
            UICommandHelper.ClearItems(geometricToleranceSymbolsGalleryContainer.SubItems);

            AddGtolSymbolButton(geometricToleranceSymbolsGalleryContainer, "GtolSymbolMaxMaterialCondition", (GDTSymbolUnicode)0xF06D);
            AddGtolSymbolButton(geometricToleranceSymbolsGalleryContainer, "GtolSymbolLeastMaterialCondition", (GDTSymbolUnicode)0xF06C);
            AddGtolSymbolButton(geometricToleranceSymbolsGalleryContainer, "GtolSymbolProjectedToleranceZone", (GDTSymbolUnicode)0xF070);
            AddGtolSymbolButton(geometricToleranceSymbolsGalleryContainer, "GtolSymbolFreeState", (GDTSymbolUnicode)0xF066);
            AddGtolSymbolButton(geometricToleranceSymbolsGalleryContainer, "GtolSymbolTangentPlane", (GDTSymbolUnicode)0xF074);
            AddGtolSymbolButton(geometricToleranceSymbolsGalleryContainer, "GtolSymbolUnilateral", (GDTSymbolUnicode)0xF0DE);
            AddGtolSymbolButton(geometricToleranceSymbolsGalleryContainer, "GtolSymbolDiameter", (GDTSymbolUnicode)0xF077);
            AddGtolSymbolButton(geometricToleranceSymbolsGalleryContainer, "GtolSymbolStatisticalTolerance", (GDTSymbolUnicode)0xF03D);
            AddGtolSymbolButton(geometricToleranceSymbolsGalleryContainer, "GtolSymbolRegardlessOfFeatureSize", (GDTSymbolUnicode)0xF0DF);
            AddGtolSymbolButton(geometricToleranceSymbolsGalleryContainer, "GtolSymbolTranslation", (GDTSymbolUnicode)0xF1FF);

            geometricToleranceSymbolsGalleryContainer.Enabled = true;
            geometricToleranceSymbolsGalleryContainer.RecalcSize();

            // default font
            Font font = FontHelper.GetIsoFont(9);
            // All ten tolerance and datum text boxes share one 9-point ISO font; only the first
            // three recalculate their size after the change.
            gtTolerance1_1TextBoxItem.TextBox.Font = font; gtTolerance1_1TextBoxItem.RecalcSize();
            gtTolerance1_2TextBoxItem.TextBox.Font = font; gtTolerance1_2TextBoxItem.RecalcSize();
            gtTolerance2_1TextBoxItem.TextBox.Font = font; gtTolerance2_1TextBoxItem.RecalcSize();
            gtTolerance2_2TextBoxItem.TextBox.Font = font;
            gtPrimary1TextBoxItem.TextBox.Font = font;
            gtPrimary2TextBoxItem.TextBox.Font = font;
            gtSecondary1TextBoxItem.TextBox.Font = font;
            gtSecondary2TextBoxItem.TextBox.Font = font;
            gtTertiary1TextBoxItem.TextBox.Font = font;
            gtTertiary2TextBoxItem.TextBox.Font = font;
        }

        /// <summary>
        /// Creates a gallery button named from the symbol value in hex, e.g. a value of 0x1A gives
        /// "insertSymbol_1A_ButtonItem", and binds it to the named command. The command must
        /// already be registered, since its properties are set directly on the lookup result.
        /// </summary>
        void AddGtolSymbolButton(GalleryContainer parent, string commandName, GDTSymbolUnicode symbol)
        {
            ButtonItem button = new ButtonItem(string.Format("insertSymbol_{0:X}_ButtonItem", (int)symbol));
            button.CanCustomize = false;
            button.ButtonStyle = eButtonStyle.Default;

            UICommand command = UICommandManager.Instance.GetUICommand(commandName);

            command.Image = GetSymbolImage(symbol, false);
            command.LargeImage = GetSymbolImage(symbol, true);
            // Every symbol command shares one execute handler; the symbol's integer value is
            // stored in the command's Tag next to it.
            command.Execute += CoreCommandContainer.insertSymbolCommand_Execute;
            command.Tag = (int)symbol;
            UICommandManager.Instance.SetUICommand(button, command);

            parent.SubItems.Add(button);
        }

        /// <summary>
        /// Loads the small or 32-pixel image for a symbol from embedded resources, e.g. value 0x1A,
        /// large, gives "OblaLio.Resources.Symbols.Symbol_1A_32.png". The default enum value and
        /// any missing resource both yield the spacer image.
        /// </summary>
        static internal Image GetSymbolImage(GDTSymbolUnicode symbol, bool large)
        {
            // spacer for end of list 
            if (symbol == default(GDTSymbolUnicode))
                return ResourceHelper.LoadImage(typeof(MainForm), "OblaLio.Resources.spacer.gif");

            // try to load from resources
            string imageName;
            if (large)
                imageName = string.Format("OblaLio.Resources.Symbols.Symbol_{0:X}_32.png", (int)symbol);
            else
                imageName = string.Format("OblaLio.Resources.Symbols.Symbol_{0:X}.png", (int)symbol);
            Image image = ResourceHelper.LoadImage(typeof(MainForm), imageName);

            // if no image was found, return blank
            if (image == null)
                return ResourceHelper.LoadImage(typeof(MainForm), "OblaLio.Resources.spacer.gif");

            return image;
        }

        /// <summary>
        /// Does nothing unless the button's popup is expanded. Places the popup at the MRU
        /// container's location and sizes the gallery to that container's DPI-descaled size minus 2
        /// in each direction, e.g. a descaled 400x300 becomes 398x298.
        /// </summary>
        void UpdateFilePopupContainerSize(GalleryContainer container, ButtonItem button)
        {
            if (!button.Expanded)
                return;

            // fix a bug in dotnetbar when displaying a panel with a minimum size on the
            // first startup, the container item will be too small
            button.PopupLocation = mruItemContainer.DisplayRectangle.Location;
            Size newSize = new Size(Dpi.DescaleWidth(mruItemContainer.Size.Width) - 2, Dpi.DescaleHeight(mruItemContainer.Size.Height) - 2);

            // Size and layout flags are set only when the size changed; both containers are always
            // recalculated.
            if (container.MinimumSize != newSize || container.DefaultSize != newSize)
            {
                container.MinimumSize = newSize;
                container.DefaultSize = newSize;
                container.Stretch = false;
                container.StretchGallery = false;
                container.EnableGalleryPopup = false;
                container.ResizeItemsToFit = true;
            }

            container.RecalcSize();
            menuFileItemsContainer.RecalcSize();
        }

        /// <summary>
        /// Each of these wrappers pairs one file-menu gallery container with the button that opens
        /// it.
        /// </summary>
        internal void UpdateNewDocumentCommandFilePopupContainerSize()
        {
            UpdateFilePopupContainerSize(fileNewGalleryContainer, fileNewDocumentButtonItem);
        }
        internal void UpdateAutosaveFileCommandFilePopupContainerSize()
        {
            UpdateFilePopupContainerSize(autoSaveGalleryContainer, autosaveFileButtonItem);
        }
        internal void UpdateShareCommandFilePopupContainerSize()
        {
            UpdateFilePopupContainerSize(fileShareGalleryContainer, fileShareButtonItem);
        }
        internal void UpdatePrintCommandFilePopupContainerSize()
        {
            UpdateFilePopupContainerSize(filePrintGalleryContainer, filePrintButtonItem);
        }
        internal void UpdateSaveCommandFilePopupContainerSize()
        {
            UpdateFilePopupContainerSize(fileSaveGalleryContainer, fileSaveButtonItem);
        }
        internal void UpdateSaveAsCommandFilePopupContainerSize()
        {
            UpdateFilePopupContainerSize(fileSaveAsGalleryContainer, fileSaveAsButtonItem);
        }

        /// <summary>
        /// Builds an application-menu button named from the command, e.g. a command named
        /// "fileOpen" gives "fileOpenButtonItem", with fixed layout values and a text Tag. It binds
        /// the command to the button and then hands it to the overload that places it at the given
        /// position.
        /// </summary>
        internal void AddAppMenuButton(UICommand command, AppMenuButtonPosition position)
        {
            ButtonItem appMenuButton = new ButtonItem();
            appMenuButton.Name = command.CommandName + "ButtonItem";
            appMenuButton.ButtonStyle = eButtonStyle.ImageAndText;
            appMenuButton.ImagePaddingHorizontal = 8;
            appMenuButton.PopupAnimation = ePopupAnimation.None;
            appMenuButton.PopupWidth = 250;
            appMenuButton.SubItemsExpandWidth = 22;
            appMenuButton.ImagePosition = eImagePosition.Left;
            appMenuButton.Tag = "largeimage formattext";

            UICommandManager.Instance.SetUICommand(appMenuButton, command);
            this.AddAppMenuButton(appMenuButton, position);
        }
    }
}
