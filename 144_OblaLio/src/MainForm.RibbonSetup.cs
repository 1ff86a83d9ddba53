using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using Microsoft.Win32;
using OblaLio.Components;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Ribbon;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Commands;

namespace OblaLio
{
	public partial class MainForm
	{
        /// <summary>
        /// Event called when the progress begins
        /// </summary>
        /// <param name="numberSteps">Number of steps to complete</param>
        /// <param name="startDelay">Delay before showing the progress indicator</param>
        private void TrackingStarted(int numberSteps, double startDelay) // This is called by the ProgressTracker
        {
            // With the new status bar this handler does nothing, since that bar shows progress
            // itself.
            if (CommandLine.Instance.NewStatusBar)
                return;

            // A non-zero delay leaves the bar hidden here, so it can appear later and short tasks
            // never flash it.
            if (startDelay==0.0 && !ProgressBar.Visible)
            {
                ProgressBar.Visible = true;
                statusBar.Refresh();
            }

            ProgressBar.Value = 0; // set progress value to 0, we're just beginning after all
            // Maximum is set before Minimum. With numberSteps below 0 the Maximum setter throws.
            ProgressBar.Maximum = numberSteps; // maximum makes it so we can set a value for our progress percentage indicator
            ProgressBar.Minimum = 0;
        }

        /// <summary>
        /// Event called when the progress ends and hides the progress indicator
        /// </summary>
        private void TrackingEnded() // This is called by the ProgressTracker
        {
            if (CommandLine.Instance.NewStatusBar)
                return;

            ProgressBar.Visible = false;
            // Ending progress also clears any status text set while it ran.
            SetStatusText(string.Empty, true);
            statusBar.Refresh();
        }

        public RibbonControl RibbonControl
        {
            // The RibbonControl can differ depending on the
            // context in which OblaLio is running. For example
            // when running in NX, the ribbon control is not the main
            // one of OblaLio, it actually belongs to NX.
            // this function should return the correct Ribbon Control
            // depending if OblaLio is running embedded in another application
            get 
            {
                // An embedded host with no window yet falls back to the form's own ribbon.
                if (ApplicationHelper.Instance.IsEmbedded && ApplicationHelper.Instance.EmbeddedWindow != null)
                {
                    return ((FullEmbeddedWindow)ApplicationHelper.Instance.EmbeddedWindow).RibbonControl;
                }
                
                return this.ribbonControl1;
            }
        }

        private void InitializeRibbonBar()
        {
            // A zero minimum lets tooltips shrink to their content size.
            superTooltip1.MinimumTooltipSize = new System.Drawing.Size(0, 0);

            this.superTooltip1.BeforeTooltipDisplay += new SuperTooltipEventHandler(this.superTooltip1_BeforeTooltipDisplay);

            // this is executed by MainForm_OnLoad()
            var ribbonManager = OblaLio.Ribbon.RibbonManager.Instance;
            ribbonManager.Initialize(moduleManager.Modules);

            // Above 100% DPI the file menu title is set to a single space.
            if (ApplicationHelper.Instance.DpiScale > 1f)
            {
                menuFileContainer.TitleText = " ";
            }

            InitializeGeometricToleranceRibbonBar();
            InitializeContextTabVisibility();

            ribbonManager.SetRibbonTabVisibility(commandContainer.journalRibbonTabCommand, UserSettings.Default.ShowJournalRibbonTab, false);
            //SPC-6816 Show the R&S Ribbon only if the user chose it to be shown.
            ribbonManager.SetRibbonTabVisibility(commandContainer.rSRibbonTabCommand, UserSettings.Default.ShowRsAlliedRibbonTab, false);
            //SPC-12637 Show the Completed Connections Ribbon only if the user chose it to be shown.
            ribbonManager.SetRibbonTabVisibility(commandContainer.amiControlsRibbonTabCommand, UserSettings.Default.ShowAmiControlsRibbonTab, false);

            // Set the initial ribbon to be selected
            if (License.Instance.IsViewer)
            {
                UICommand command = UICommandManager.Instance.GetUICommand("ViewerRibbonTab");
                if (command != null)
                {
                    InitializeViewerTab(command);
                    ribbonManager.SetInitialRibbonTab(command);
                }
            } 
            else if (License.Instance.IsELLEVIA)
            {
                ribbonManager.SetInitialRibbonTab(commandContainer.viewRibbonTabCommand);
            }
            else if (License.Instance.IsSuperSketcherEnabled)
            {
                ribbonManager.SetInitialRibbonTab(commandContainer.editSketchRibbonTabCommand);
            }
            else
                ribbonManager.SetInitialRibbonTab(commandContainer.designRibbonTabCommand);
        }

        internal void HideWorkBenchTabIfEmpty()
        {
            var ifVisible = new Func<Control, bool>(
                (Control c)
                    =>
                {
                    UICommand uiCommand = UICommandManager.Instance.GetUICommand(c);
                    return uiCommand != null && uiCommand.Visible;
                });

            bool isEmpty = true;

            // The cast throws if "workbenchRibbonTabItem" is not found or is not a RibbonPanel.
            foreach (Control item in (OblaLio.Ribbon.RibbonManager.Instance.FindRibbonItem("workbenchRibbonTabItem") as RibbonPanel).Controls)
            {
                // A control counts as content if the control itself is visible or its UICommand
                // says visible. The command state can differ from the control before layout.
                if (item.Visible || ifVisible(item))
                {
                    isEmpty = false;
                    break;
                }
            }
            UICommand wbTabCommand = UICommandManager.Instance.GetUICommand("WorkbenchRibbonTab");
            // GetUICommand is expected to return a command here, because a null result would
            // throw.
            wbTabCommand.Enabled = !isEmpty;

            // PELRAVEX specific, do not show workbench tab if not enabled in options
            string val;
            bool wbRibbonConfigEnabled = true;
            if (UserSettings.Default.CustomizedRibbonTabs.TryGetValue("WorkbenchRibbonTab", out val))
            {
                // bool.Parse throws on any stored value other than "true" or "false"
                // (case-insensitive).
                wbRibbonConfigEnabled = bool.Parse(val);
            }
            // The tab shows only if it has content and the options do not turn it off. A missing
            // setting counts as turned on.
            wbTabCommand.Visible = !isEmpty && wbRibbonConfigEnabled;
        }

        /// <summary>
        /// Removes the Workenbench Ribbon Tab that has no content
        /// </summary>
        internal void RemoveWorkbenchTabFromDiscovery()
        {
            // This only runs for the SpecialResults or PELRAVEXDiscovery licence, or while special
            // results are active.
            if (!License.Instance.SpecialResults && !License.Instance.PELRAVEXDiscovery && !GraphicsSceneContext.SpecialResultsActive)
                return;

            // looks like I can only be removed internaly throug RibbonControl inner class reference
            // if I use any other method I get this error message:
            //    Attempted to remove item from control via normal Controls collection.
            // Control collection does not have corresponding Item object: DevComponents.DotNetBar.RibbonTabItem
            DevComponents.DotNetBar.BaseItem ribbonTab = null;
            foreach (DevComponents.DotNetBar.BaseItem item in OblaLio.Ribbon.RibbonManager.Instance.RibbonControl.Items)
            {
                // The match is a case-insensitive prefix, so only the first item whose name starts
                // with "workbenchribbon" is removed.
                if (item != null && item.Name.ToLower().StartsWith("workbenchribbon"))
                {
                    ribbonTab = item;
                    break;
                }
            }
            if (ribbonTab == null)
            {
                Trace.WriteLine("[JQD]: Workbench Tab not found.");
                return;
            }
            ribbonTab.Visible = ribbonTab.Enabled = false; // Deactivate ribbon tab otherwise dotnetbar freaks out and doesn't layout ribbon contents correctly
            // The item must leave through the ribbon's own Items collection. Removing it through
            // Controls raises the DotNetBar error quoted above.
            OblaLio.Ribbon.RibbonManager.Instance.RibbonControl.Items.Remove(ribbonTab);
            // The tab is disposed after removal, so it cannot be re-added. A second call finds
            // nothing and only traces.
            ribbonTab.Dispose();
        }

        internal void UpdateCustomizedRibbonTabVisibility()
        {
            bool activeRibbonTabVisible = false;
            var activeRibbonTab = RibbonManager.Instance.GetActiveRibbonTab();
            foreach (var kvp in UserSettings.Default.CustomizedRibbonTabs)
            {
                var command = UICommandManager.Instance.GetUICommand(kvp.Key);
                if (command != null)
                {
                    // A tab is shown only if the user setting is true and its command is enabled.
                    // A disabled command stays hidden whatever the setting says.
                    bool commandVisible = bool.Parse(kvp.Value) && command.Enabled;
                    RibbonManager.Instance.SetRibbonTabVisibility(command, commandVisible, false);
                    // The flag is set when the active tab was just hidden, so another tab must be
                    // selected.
                    if (command == activeRibbonTab && !commandVisible)
                    {
                        activeRibbonTabVisible = true;
                    }
                }
            }
           
            // When both KeyShot tabs are visible, the "get" tab is hidden so only the KeyShot tab
            // shows.
            if (commandContainer.getKeyShotRibbonTabCommand.Visible && commandContainer.keyShotRibbonTabCommand.Visible)
            {
                // Validates if Getkeyshot Ribbon is visible show keyshot ribbon 
                commandContainer.getKeyShotRibbonTabCommand.Visible = !commandContainer.keyShotRibbonTabCommand.Visible;
            }
            if (activeRibbonTabVisible)
            {
                RibbonManager.Instance.RibbonControl.SelectFirstVisibleRibbonTab();
            }
        }

        internal void ResetELMEVIKRibbons()
        {
            // As this code is called from other panels eg Markup Manager, it is possible that at this time ALT key has been leased 
            DotNetBarManager.SuspendLayout = true;

            // bring the button states up to date eg make isolate option readonly when not applicable
            UICommandManager.Instance.DoOnIdle(true, false);

            // Rebuild line format controls
            this.AddELMEVIKLineFormatComboBoxes();
            // This clears DotNetBarManager.SuspendLayout, set above, and resumes the form's layout.
            DotNetBarManager.SuspendLayout = false;
            ResumeLayout(true);

            if (License.Instance.IsReducedELMEVIK)
            {
                // The reduced ELMEVIK licence has one design tab. Otherwise Detailing is activated
                // before Design, so Design ends as the active tab.
                RibbonManager.Instance.ActivateRibbonTab(UICommandManager.Instance.GetUICommand("ELMEVIKDesignTab"), true, true, false);
            }
            else
            {
                RibbonManager.Instance.ActivateRibbonTab(UICommandManager.Instance.GetUICommand("DetailingRibbonTab"), true, true, false);
                RibbonManager.Instance.ActivateRibbonTab(UICommandManager.Instance.GetUICommand("DesignRibbonTab"), true, true, false);
            }
            // PerformLayout must run before RecalcLayout so the ribbon measures controls that are
            // already laid out.
            ribbonControl1.PerformLayout();  // perform layout first
            ribbonControl1.RecalcLayout();
            ribbonControl1.Refresh();
        }

        private void InitializeViewerTab(UICommand command)
        {
            var tabItem = command.Components.OfType<RibbonTabItem>().FirstOrDefault();
            if (tabItem == null)
            {
                return;
            }
            Control panel = tabItem.Panel;
            // The shared ribbon bars are moved into the viewer tab's panel. A Control has only one
            // parent, so they leave their previous tab.
            panel.Controls.Add(this.orientRibbonBar);
            panel.Controls.Add(this.modeRibbonBar);
            panel.Controls.Add(this.windowRibbonBar);
            panel.Controls.Add(this.showHideRibbonBar);
            UICommand measureRibbonGroupCommand = UICommandManager.Instance.GetUICommand("MeasureRibbonGroup");
            if (measureRibbonGroupCommand != null)
            {
                RibbonBar measureRibbonBar = measureRibbonGroupCommand.Components.OfType<RibbonBar>().FirstOrDefault();
                // This assumes the measure group has a RibbonBar, because a null result would
                // throw.
                measureRibbonBar.Items.Insert(0, this.selectButtonItem);
                // These Location values are X = 0..4, so they work as an ordering key, not as
                // pixel positions.
                this.orientRibbonBar.Location = new Point(0, 0);
                this.modeRibbonBar.Location = new Point(1, 0);
                measureRibbonBar.Location = new Point(2, 0);
                this.windowRibbonBar.Location = new Point(3, 0);
                this.showHideRibbonBar.Location = new Point(4, 0);
            }

            // Viewer mode hides the Design and View tabs, because their bars now live in the
            // viewer tab.
            commandContainer.designRibbonTabCommand.Visible = false;
            commandContainer.viewRibbonTabCommand.Visible = false;
        }

        private void InitializeContextTabVisibility()
        {
            var ribbonManager = OblaLio.Ribbon.RibbonManager.Instance;
            // Context tabs start hidden and are shown only when their editing context becomes
            // active.
            ribbonManager.SetRibbonTabVisibility(commandContainer.editSplineRibbonTabCommand, false, false);
            ribbonManager.SetRibbonTabVisibility(commandContainer.geometricToleranceRibbonTabCommand, false, false);
            ribbonManager.SetRibbonTabVisibility(commandContainer.blockEditRibbonTabCommand, false, false);
        }

    	void IMainForm.ForceRefreshRibbon(object sender)
    	{
    		UICommand command = sender as UICommand;
    		try
    		{
    			// When the main ribbon is hidden, as in embedded use, no refresh is done.
    			if (!this.ribbonControl1.Visible)
    				return; // do nothing, since we aren't active

    			// A non-UICommand sender gives null here. The loop then throws and the catch only
    			// traces it.
    			foreach (System.ComponentModel.IComponent component in command.Components)
    			{
    				BaseItem ribbonItem = component as BaseItem;
    				if (ribbonItem != null)
    				{
    					// If this is a RibbonTab, just recalc the layout
    					if (ribbonItem is RibbonTabItem)
    					{
    						this.ribbonControl1.RecalcLayout();
    						break;
    					}

    					// If this ribbon item is in the current ribbon tab, refresh the entire tab (including contextual tabs, since we check the Enabled state of all relevant items)
    					if (this.IsItemInSelectedRibbonTab(ribbonItem))
    					{
    						RibbonManager.Instance.ResizeRibbonTabToFitContents();
    						break;
    					}
    				}
    			}
    		}
    		catch (Exception ex)
    		{
    			Trace.WriteLine("Exception occurred in ForceRefreshRibbon: " + ex);
    		}
    	}

    	void IMainForm.ForceRefreshToolOptionsPanel(object sender)
    	{
    		UICommand command = sender as UICommand;
    		try
    		{
    			foreach (System.ComponentModel.IComponent component in command.Components)
    			{
    				ExplorerBar toolOptionsExplorerBar = this.TryGetExplorerBar(component);
    				if (toolOptionsExplorerBar != null)
    				{
    					toolOptionsExplorerBar.RecalcLayout();
    					toolOptionsExplorerBar.Invalidate();
    				}
    				else
    				{
    					// Tooltips are no longer in the explorer bar, but instead placed in the parent Tool Options Panel
    					Control toolOptionsExplorerBarContainer = component as Control;
    					if (toolOptionsExplorerBarContainer != null)
    					{
    						if (toolOptionsExplorerBarContainer.Parent != null)
    						{
    							if (toolOptionsExplorerBarContainer.Parent is ExplorerBar)
    							{
    								toolOptionsExplorerBar = toolOptionsExplorerBarContainer.Parent as ExplorerBar;
    								toolOptionsExplorerBar.RecalcLayout();
    								toolOptionsExplorerBar.Invalidate();
    							}
    						}
    					}
    				}
    			}
    		}
    		catch (Exception ex)
    		{
    			Trace.WriteLine("Exception occurred in ForceRefreshToolOptionsPanel: " + ex);
    		}
    	}

		private ExplorerBar TryGetExplorerBar(System.ComponentModel.IComponent component)
		{
			ExplorerBarGroupItem toolOptionExplorerBarGroupItem = component as ExplorerBarGroupItem;
			if (toolOptionExplorerBarGroupItem == null)
			{
				return null;
			}

			ExplorerBar toolOptionsExplorerBar = toolOptionExplorerBarGroupItem.ContainerControl as ExplorerBar;
			if (toolOptionsExplorerBar == null)
			{
				return null;
			}

			return toolOptionsExplorerBar;
		}

        private bool IsItemInSelectedRibbonTab(BaseItem item)
        {
            // This returns false when the item is not directly in a RibbonBar on a RibbonPanel, or
            // when no tab is selected.
            RibbonBar ribbonBar = item.ContainerControl as RibbonBar;
            if (ribbonBar == null)
            {
                return false;
            }
            RibbonPanel ribbonPanel = ribbonBar.Parent as RibbonPanel;
            if (ribbonPanel == null)
            {
                return false;
            }

            // This compares against ribbonControl1's tab, not the RibbonControl property, so
            // embedded ribbons never match.
            RibbonTabItem ribbonTab = this.ribbonControl1.SelectedRibbonTabItem;
            if (ribbonTab == null)
            {
                return false;
            }

            return (ribbonPanel == ribbonTab.Panel);
        }

        private void AddRibbonTabItemHandlers()
        {
            foreach (BaseItem item in RibbonManager.Instance.RibbonControl.Items)
            {
                RibbonTabItem ribbonTabItem = item as RibbonTabItem;
                if (ribbonTabItem != null)
                {
                    // By default, a 5-Step macro won't find any commands for the Ribbon Tab Items.
                    // Thus, we will create a default UICommand here for any RibbonTabItems without
                    // UICommands that we can override later, if not using the approach of directly
                    // tying the UICommands to the items through xml.
                    UICommand ribbonTabCommand = UICommandManager.Instance.GetUICommand(ribbonTabItem);
                    // Tabs with no command get a placeholder UICommand named after the tab item,
                    // so they can be journaled and recorded.
                    if (ribbonTabCommand == UICommandCollection.EmptyCommand)
                    {
                        ribbonTabCommand = new UICommand { CommandName = ribbonTabItem.Name, Text = ribbonTabItem.Text, Visible = true };

                        UICommandManager.Instance.SetUICommand(ribbonTabItem, ribbonTabCommand);
                    }

                    ribbonTabCommand.Journal = true;
                    // Calling this twice subscribes the handler twice. The journal-loaded variant
                    // below guards with HasExecute.
                    ribbonTabCommand.Execute += this.ribbonTabItemCommand_Execute;
                }
            }
        }

        internal void UpdateRibbonTabItemHandlersForJournalLoadedAddIns() 
        {
            foreach (BaseItem item in RibbonManager.Instance.RibbonControl.Items)
            {
                RibbonTabItem ribbonTabItem = item as RibbonTabItem;
                if (ribbonTabItem != null)
                {
                    UICommand ribbonTabCommand = UICommandManager.Instance.GetUICommand(ribbonTabItem);
                    // This only attaches a handler to real commands that have none, so add-in tabs
                    // loaded by a journal are not double-subscribed.
                    if (ribbonTabCommand != null && ribbonTabCommand != UICommandCollection.EmptyCommand && !ribbonTabCommand.HasExecute)
                    {
                        ribbonTabCommand.Execute += this.ribbonTabItemCommand_Execute;
                    }
                }
            }
        }

        private void ribbonTabItemCommand_Execute(object sender, UICommandEventArgs e)
        {
            var uiCommand = (UICommand)sender;
            RibbonManager.Instance.ActivateRibbonTab(uiCommand, true, false, true);
            // During journal playback the ribbon is refreshed explicitly, because no user
            // interaction triggers a repaint.
            if (JournalManager.Instance.IsJournalRunning)
            {
                RibbonManager.Instance.RibbonControl.Refresh();
            }
        }

        // This method searches the main menu for all command strings and ensures that no strings are repeated.
        // We do this because a ListView will be generated using these strings, while loading a type of ListView
        // with repeated strings can cause serious errors. (e.g. repeated strings cause MacroDesigner to crash at
        // start up on some machines)
        // When this method returns a command string as repeated (because a string has already been encountered),
        // it also returns the string of the macro item where it last encountered the string that is about to be removed.
        // This macro item string is needed in the management XML files in cases in which an Edit command is the
        // command that is to be removed (meaning that it gets replaced with an Edit for the last non-removed command
        // string). In these cases, for the replacement Edit to work correctly, we also need to ensure that the correct
        // macro item string is in the XML.
        public IDictionary<string, string> GetAllCommandsInRibbon()
        {
            Dictionary<UICommand, string> flattenedCommands = new Dictionary<UICommand, string>();
            foreach (BaseItem rootRibbonItem in this.ribbonControl1.Items)
            {
                // Use a set to keep track of what command strings we visited in the current tab.
                Collections.Set<UICommand> visitedCommands = new Collections.Set<UICommand>();
                
                RibbonTabItem ribbonRibbonTabItem = rootRibbonItem as RibbonTabItem;
                if (ribbonRibbonTabItem != null)
                {
                    foreach (Control c in ribbonRibbonTabItem.Panel.Controls)
                    {
                        RibbonBar ribbonRibbonBar = c as RibbonBar;
                        if (ribbonRibbonBar != null)
                        {
                            var uiCommandOfRibbonBar = UICommandManager.Instance.GetUICommand(ribbonRibbonBar);
                            // A bar with no UICommand is still scanned. Only a bar whose command
                            // is hidden is skipped.
                            if (uiCommandOfRibbonBar == null || uiCommandOfRibbonBar.Visible)
                            {
                                foreach (BaseItem ribbonItem in ribbonRibbonBar.Items)
                                {
                                    RibbonHelper.GetUICommands(ribbonItem, visitedCommands);
                                }
                            }
                        }
                    }

                    UICommand rootRibbonTabUICommand = UICommandManager.Instance.GetUICommand(rootRibbonItem);

                    // We now have the set of all encountered command strings that are represented 
                    // by the items present inside the current rootRibbonItem. We now iterate
                    // through that set and see if any command strings are repeated.
                    foreach (UICommand currCommand in visitedCommands)
                    {
                        if (!flattenedCommands.ContainsKey(currCommand)) // if this is the first time we see this command, we store it and its UI Command Line Parent
                        {
                            // This throws if a tab with commands has no UICommand of its own,
                            // because rootRibbonTabUICommand would be null.
                            flattenedCommands.Add(currCommand, rootRibbonTabUICommand.CommandName);
                        }
                    }
                }
            }
            Dictionary<string, string> returnedCommands = new Dictionary<string, string>();
            foreach (KeyValuePair<UICommand, string> uiCommand in flattenedCommands)
            {
                // Two different UICommand objects can share a CommandName. The first one
                // enumerated wins, and Dictionary enumeration order is not guaranteed.
                if (!returnedCommands.ContainsKey(uiCommand.Key.CommandName)) // if this is the first time we see this command, we store it and its UI Command Line Parent
                {
                    returnedCommands.Add(uiCommand.Key.CommandName, uiCommand.Value);
                }
            }
            return returnedCommands;
        }

        public ICollection<string> GetRibbonTabs()
        {
            return RibbonHelper.GetRibbonTabs(this.RibbonControl).Select(command => command.CommandName).ToList();
        }

        public ICollection<Tuple<string, ICollection<String>>> GetRibbonControls(string ribbonTabCommandName)
        {
            var tab = UICommandManager.Instance.GetUICommand(ribbonTabCommandName);
            // An unknown tab name gives a shared empty collection instead of null.
            if (tab == null)
                return Collections.EmptyCollection<Tuple<string, ICollection<String>>>.Default;

            return RibbonHelper.GetRibbonControls(this.RibbonControl, tab);
        }

        private void InitializeBackstage() 
        {
            switch (_ribbonPresentation.Style)
            {
                case RibbonStyle.Classic:
                    // Classic style has no backstage. Any other unlisted style leaves the current
                    // setting unchanged.
                    fileButtonItem.BackstageTabEnabled = false;
                    return;
                case RibbonStyle.Office2013:
                case RibbonStyle.Melmedex:
                case RibbonStyle.Office2010:
                case RibbonStyle.Office2007:
                    fileButtonItem.BackstageTabEnabled = IncubatorOptions.Backstage;
                    return;
                default:
                    return;
            }
        }

        internal void SetRibbonStyleAndColorScheme(RibbonStyle? style, RibbonColorScheme? colorScheme = null, Color? tintColor = null, RibbonColorGenerator? colorGenerator = null, bool force = false)
        {
            // Set returns false when nothing changed. Only then, and only with force, is
            // ForceUpdate called, so an unchanged style with force still re-applies the
            // presentation.
            if (!_ribbonPresentation.Set(style, colorScheme, colorGenerator, tintColor) && force)
            {
                _ribbonPresentation.ForceUpdate();
            }
        }

        /// <summary>
        /// Setup The Ribbon Presentation's Ribbon Style, Color Scheme and Tint
        /// </summary>
        /// <param name="sender">GetDefault</param>
        /// <param name="args">Paramaters</param>
        private void OnRibbonPresentationChanged(object sender, EventArgs args)
        {
            var style = _ribbonPresentation.Style;
            var colorScheme = _ribbonPresentation.ColorScheme;
            // A null tint in the presentation falls back to the tint the style manager already
            // holds.
            var tint = _ribbonPresentation.Tint ?? styleManager1.ManagerColorTint;

            // did not color tint not work for Classic
            if (tint == Color.White)
            {
                tint = Color.Empty;
            }

            eStyle dnbStyle = GetStyleFromSettings(style, colorScheme);

            // Licences with a custom branding resource or an OEM button image get their button
            // image before the style-specific setup.
            if (License.Instance.IsOblaVel || License.Instance.IsTorbeFen || !String.IsNullOrEmpty(License.ResourceFileSearchPath)
                || !string.IsNullOrEmpty(OEMConfig.Instance.OEMButtonImage))
            {
                SetApplicationButtonImage(style, colorScheme);
            }

            switch (style)
            {
                case RibbonStyle.Classic:
                    styleManager1.ManagerStyle = dnbStyle;
                    styleManager1.ManagerColorTint = tint;
                    SetApplicationButtonImage(style, colorScheme);
                    fileButtonItem.BackstageTabEnabled = false;
                    SetupRibbonButtonGroupDecorations(false);
                    // The Classic and Office2007 styles keep an existing background image and only
                    // try to load one when none is set. Later styles clear it.
                    if (ribbonControl1.BackgroundImage == null)
                    {
                        TrySetRibbonBackgroundImage();
                    }
                    break;
                case RibbonStyle.Office2007:
                    // Office2007 sets the colour tint on the style manager, while Office2010,
                    // Office2013 and Melmedex set metro colour parameters from the generator factory
                    // instead.
                    styleManager1.ManagerStyle = dnbStyle;
                    styleManager1.ManagerColorTint = tint;
                    fileButtonItem.ColorTable = DevComponents.DotNetBar.eButtonColor.Orange;
                    fileButtonItem.BackstageTabEnabled = IncubatorOptions.Backstage; // "Backstage" on Ribbon File/DC Menu
                    SetupRibbonButtonGroupDecorations(true);
                    if (ribbonControl1.BackgroundImage == null)
                    {
                        TrySetRibbonBackgroundImage();
                    }
                    break;
                case RibbonStyle.Office2010:
                    fileButtonItem.ColorTable = eButtonColor.Silver;
                    styleManager1.ManagerStyle = dnbStyle;
                    styleManager1.MetroColorParameters = _dnbColorGeneratorFactory.Create();
                    fileButtonItem.BackstageTabEnabled = IncubatorOptions.Backstage; // "Backstage" on Ribbon File/DC Menu
                    SetupRibbonButtonGroupDecorations(true);
                    ribbonControl1.BackgroundImage = null;
                    break;
                case RibbonStyle.Office2013:
                    fileButtonItem.ColorTable = eButtonColor.Silver;
                    styleManager1.ManagerStyle = dnbStyle;
                    styleManager1.MetroColorParameters = _dnbColorGeneratorFactory.Create();
                    fileButtonItem.BackstageTabEnabled = IncubatorOptions.Backstage; // "Backstage" on Ribbon File/DC Menu

                    // RibbonLikeMetro button borders = none
                    // RibbonLikeMetro Group Border = none
                    SetupRibbonButtonGroupDecorations(true);
                    ribbonControl1.BackgroundImage = null;

                    // RibbonLikeMetro Status bar = dark colored background with white labels
                    Office2007ColorTable colorTable = ((Office2007Renderer)GlobalManager.Renderer).ColorTable;
                    LabelColors barColors;
                    string colorKey = Office2007ColorTable.GetContextualKey(typeof(Bar));
                    // If the Bar key is missing, barColors stays at its default value, and that
                    // default is still written to the StatusBar key below.
                    if (colorTable.LabelItemColors.TryGetValue(colorKey, out barColors))
                    {
                        // Set the text
                        colorTable.LabelItemColors[colorKey] = new LabelColors(Color.Black, barColors.DisabledText);
                    }
                    string statusBarColorKey = Office2007ColorTable.GetContextualKey(typeof(Bar), "StatusBar");
                    // The status bar labels take the Bar colours read before they were
                    // overwritten, so they keep the original text colour while other bars get
                    // black text.
                    colorTable.LabelItemColors[statusBarColorKey] = barColors;

                    // RibbonLikeMetro Doc tabs color fix
                    var legacyColors = colorTable.LegacyColors;
                    // A blend weight of 100 is passed to ColorHelper.BlendColors for the caption
                    // background. The result depends on that helper's weighting.
                    colorTable.LegacyColors.BarCaptionBackground = ColorHelper.BlendColors(
                        legacyColors.BarCaptionBackground,
                        legacyColors.BarCaptionInactiveBackground,
                        100);
                    colorTable.Form.Active.CaptionText = Color.White;
                    colorTable.Form.Inactive.CaptionText = Color.FromArgb(210, 210, 210);
                    break;
                case RibbonStyle.Melmedex:
                    fileButtonItem.ColorTable = eButtonColor.Silver;
                    styleManager1.ManagerStyle = dnbStyle;
                    styleManager1.MetroColorParameters = _dnbColorGeneratorFactory.Create();
                    fileButtonItem.BackstageTabEnabled = IncubatorOptions.Backstage; // "Backstage" on Ribbon File/DC Menu

                    // RibbonLikeMetro button borders = none
                    // RibbonLikeMetro Group Border = none
                    SetupRibbonButtonGroupDecorations(true);
                    ribbonControl1.BackgroundImage = null;

                    // RibbonLikeMetro Status bar = dark colored background with white labels
                    Office2007ColorTable officeColorTable = ((Office2007Renderer)GlobalManager.Renderer).ColorTable;
                    LabelColors melmedexBarColors;
                    string colorKeyValue = Office2007ColorTable.GetContextualKey(typeof(Bar));
                    if (officeColorTable.LabelItemColors.TryGetValue(colorKeyValue, out melmedexBarColors))
                    {
                        // Set the text
                        officeColorTable.LabelItemColors[colorKeyValue] = new LabelColors(Color.Black, melmedexBarColors.DisabledText);
                    }
                    string statusBarColorKeyValue = Office2007ColorTable.GetContextualKey(typeof(Bar), "StatusBar");
                    officeColorTable.LabelItemColors[statusBarColorKeyValue] = melmedexBarColors;

                    // RibbonLikeMetro Doc tabs color fix
                    var legacyColorSchemes = officeColorTable.LegacyColors;
                    officeColorTable.LegacyColors.BarCaptionBackground = ColorHelper.BlendColors(
                       legacyColorSchemes.BarCaptionBackground,
                       legacyColorSchemes.BarCaptionInactiveBackground,
                       100);
                    officeColorTable.Form.Active.CaptionText = Color.White;
                    officeColorTable.Form.Inactive.CaptionText = Color.FromArgb(210, 210, 210);
                    break;
            }
            // The ribbon height is recalculated after the style manager change, since each style
            // can change the ribbon metrics.
            OblaLio.Ribbon.RibbonManager.Instance.UpdateRibbonHeight();

            SetRibbonButtonBorders(style);
            SetRibbonTabGroupColors(style);
            SetWindowTitleColors(style, colorScheme);
            // The application button image is applied again for every style, even when it was
            // already set above for Classic or for the licence and OEM cases.
            SetApplicationButtonImage(style, colorScheme);
            SetProgressBarColorScheme();
            SetLayerComboBoxRibbonStyle(style);
            SetDockingBarColors();
            SetThemedCommandImages(style);
        }

        private void SetProgressBarColorScheme()
        {
            // The status bar's progress bar takes its colours from the renderer's colour table, so
            // it is repainted once the new style's table is in place.
            ProgressBar.Refresh();
        }

        private void SetLayerComboBoxRibbonStyle(RibbonStyle ribbonStyle)
        {
            // layerComboBox may not be created yet when the style first changes.
            if (layerComboBox == null) return;
            layerComboBox.UpdateRibbonStyle(ribbonStyle);
        }

        private static void SetItemContainerBorders(ItemContainer container, RibbonStyle newRibbonStyle)
        {
            switch(newRibbonStyle)
            {
                case RibbonStyle.Classic:
                   container.BackgroundStyle.BackColorSchemePart = eColorSchemePart.MainPanelBackground;
                   container.BackgroundStyle.BackColor2SchemePart = eColorSchemePart.MainPanelBackground;
                   container.BackgroundStyle.BackColorGradientAngle = 90;
                   container.BackgroundStyle.BorderColorSchemePart = eColorSchemePart.MainPanelBackground;
                   container.BackgroundStyle.Border = eStyleBorderType.None;
                   container.BackgroundStyle.BorderWidth = 0;
                   container.BackgroundStyle.CornerDiameter = 0;
                   container.BackgroundStyle.CornerType = eCornerType.Rounded;
                   container.BackgroundStyle.Padding = 0;
                   break;
                case RibbonStyle.Office2007:
                case RibbonStyle.Office2010:
                case RibbonStyle.Office2013:
                case RibbonStyle.Melmedex:
                   container.BackgroundStyle.BackColorSchemePart = eColorSchemePart.ItemBackground;
                   container.BackgroundStyle.BackColor2SchemePart = eColorSchemePart.ItemBackground2;
                   container.BackgroundStyle.BackColorGradientAngle = 90;
                   container.BackgroundStyle.BorderColorSchemePart = eColorSchemePart.ItemBorder;
                   container.BackgroundStyle.Border = eStyleBorderType.Solid;
                   container.BackgroundStyle.BorderWidth = 1;
                   container.BackgroundStyle.CornerDiameter = 2;
                   container.BackgroundStyle.CornerType = eCornerType.Rounded;
                   // The negative padding pulls the content into the 1-pixel border.
                   container.BackgroundStyle.Padding = -1;
                   break;
                default:
                   break;
            }
        }

        // Temporary fix for SPC-11369 for 13.2
        // This changes the Ribbon Tab's font color back to white for Office 2007.  This will fix the text in the ribbon tabs
        //   Template Text in Command Manager, Zero Text in Catia Cascade
        private void SetRibbonTabGroupColors(RibbonStyle newRibbonStyle)
        {
            if (newRibbonStyle == RibbonStyle.Office2007)
            {
                // The cast assumes the global renderer is an Office2007Renderer, and throws
                // otherwise. Only the colour table is null-checked.
                if (((Office2007Renderer)GlobalManager.Renderer).ColorTable != null)
                {
                    Office2007RibbonTabGroupColorTableCollection tabGroups = ((Office2007Renderer)GlobalManager.Renderer).ColorTable.RibbonTabGroupColors;
                    for (int i = 0; i < tabGroups.Count; i++)
                    {
                        // This is a near-white text colour for every tab group under Office2007,
                        // as described above.
                        tabGroups[i].Text = Color.FromArgb(255, 255, 240);
                    }
                }
            }
        }
    }
}
