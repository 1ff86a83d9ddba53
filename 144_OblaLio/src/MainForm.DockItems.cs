/*
 * Creates, shows and hides the docked side panels of the main window. These are the script editor
 * and console, the replay editor with its parameter, toolbox and output tabs, the mesh display and
 * mesh quality panels, and the help and preview bars; the file also handles the DotNetBar events
 * raised when bars are docked, undocked, torn off or closed. The Create...DockBar methods each
 * build a Bar and add a dock item only when the licence, embedding state and option flags allow
 * it, so several item fields can stay null. Show and Hide methods then switch the item, its
 * DockContainerItem and the owning Bar on or off through the shared IDockingManager. Static fields
 * carry the replay items, the preview bar's docked and auto-hide state, and the replay bar heights
 * saved on hide and reapplied on show. A tabHistory list, filled by tab changes, lets a tab
 * tear-off return the selection to the window used before it.
 */
using System;
using DevComponents.DotNetBar.Rendering;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using OblaLio.UserInterface;
using Session = OblaLio.UserInterface.Session;
using DevComponents.DotNetBar;
using System.Runtime.CompilerServices;
using MessageBox=System.Windows.Forms.MessageBox;
using Cursor=System.Windows.Forms.Cursor;
using OblaLio.Collections;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.Ribbon;
using OblaLio.Geometry;
using OblaLio.Api.V21;
using OblaLio.ViewModels.Script;
using MessageBoxIcon=System.Windows.Forms.MessageBoxIcon;
using Point=System.Drawing.Point;
using TraceLevels=System.Diagnostics.TraceLevel;
using OblaLio.Api.V21.Extensibility;
using Path=System.IO.Path;
using OblaLio.Api.V21.Internal;
using System.Security.Policy;
using Environment=System.Environment;
using File=System.IO.File;

namespace OblaLio
{
    /// <summary>
    /// Summary description for MainForm.
    /// </summary>
    public partial class MainForm : Office2007RibbonForm, IMainFormManager, IJournalAdapter, IHelpSystem, IStatusText, INotifyDisposed, OblaLio.UserInterface.ILoupe, OblaLio.UserInterface.IScreenKeys, IRadialMenu, IMainForm
    {

        /// <summary>
        /// Docks the mesh display bar on the right and the mesh quality bar beneath it, then sets
        /// _meshDisplayQualityInitialized so ShowMeshDisplayDockItem and ShowMeshQualityDockItem
        /// build them only once. While the right bars are docked, the left container's minimum size
        /// is pinned to its current size, and the old minimum is put back afterwards. The loop body
        /// runs once and leaves at its break.
        /// </summary>
        public void InitializeMeshDisplayQuality()
        {
            while (true)
            {
                // Graphics stay suspended for the whole docking sequence, and the using block
                // resumes them when the block ends, also if docking throws.
                using (Session.Current.SuspendGraphics())
                {
                    Size minDockSize = _leftDockManager.Container.MinimumSize;
                    _leftDockManager.Container.MinimumSize = _leftDockManager.Container.Size;

                    Bar meshDisplayBar = CreateRightMeshDisplayDockBar();
                    _rightDockManager.Dock(meshDisplayBar);
                    // 225 matches the minimum width that CreateRightMeshDisplayDockBar gives this
                    // bar.
                    _rightDockManager.SetBarWidth(meshDisplayBar, 225);

                    Bar meshQualityBar = CreateLowerRightMeshQualityDockBar();
                    _rightDockManager.Dock(meshDisplayBar, meshQualityBar, eDockSide.Bottom);
                    // The quality bar gets 22 percent of the right dock site's height. For a
                    // 1000-pixel site that is 220 pixels; the int cast truncates, so 999 pixels
                    // gives 219.
                    _rightDockManager.SetBarHeight(meshQualityBar, (int)(dotNetBarManager1.RightDockSite.Height * 0.22));

                    _meshDisplayQualityInitialized = true;

                    _leftDockManager.Container.MinimumSize = minDockSize;
                    // The 225 by 225 minimums set at creation are cleared once both bars have
                    // their sizes, so the user can shrink them afterwards. The quality bar also
                    // takes the display bar's maximum size, so the two stacked bars share one
                    // upper bound.
                    meshDisplayBar.MinimumSize = new Size(0, 0);
                    meshQualityBar.MinimumSize = new Size(0, 0);
                    meshQualityBar.MaximumSize = meshDisplayBar.MaximumSize;
                }
                break;
            }
        }
        
        /// <summary>
        /// Static because replayParametersDockItem is static. ShowReplayEditorDockItem calls it
        /// last, so the parameters tab is the one in front after a show.
        /// </summary>
        public static void SelectReplayParameterPanel()
        {
            replayParametersDockItem.Selected = true;
        }

        public void SelectReplayOutputPanel()
        {
            replayOutputDockItem.Selected = true;
        }

        /// <summary>
        /// Returns false when the editor item was never created, which CreateRightScriptDockBar
        /// allows for view-only licences or embedded use without ShowScriptEditor.
        /// </summary>
        public bool IsScriptEditorVisible()
        {
            return scriptEditorDockItem?.Visible ?? false;
        }

        /// <summary>
        /// Runs script setup first if _scriptInitialized is still false, then takes one of three
        /// routes. Embedded hosts only get FullEmbedding.ScriptEditorVisible set and no dock bar is
        /// touched. Without SpecialResultsActive both the editor and the console items are shown;
        /// with it only the IDE item is shown. The loop runs once; each break ends one route.
        /// </summary>
        public void ShowScriptEditorDockItem()
        {
            while (true)
            {
                if (!_scriptInitialized)
                {
                    InitializeScript();
                }

                if (ApplicationHelper.Instance.IsEmbedded)
                {
                    FullEmbedding.ScriptEditorVisible = true;
                    break;
                }

                if (!ApplicationHelper.Instance.SpecialResultsActive)
                {
                    ShowDockItem(scriptEditorDockItem);
                    ShowDockItem(scriptConsoleDockItem);
                    break;
                }

                ShowDockItem(scriptIDEDockItem);
                break;
            }
        }
        

        /// <summary>
        /// Builds the replay panels on first use, then shows the editor, parameters, optional
        /// toolbox and output items. Heights that HideReplayEditorDockItem saved in _outputHeight
        /// and _parameterHeight are applied to the bars now holding the output and parameter tabs,
        /// so hiding and showing again keeps the user's sizes. While either value has no height
        /// stored, that bar keeps the docking defaults.
        /// </summary>
        public static void ShowReplayEditorDockItem()
        {
            while (true)
            {
                if (!_replayInitialized)
                {
                    InitializeReplay();
                }

                // OnOpenClose(true) here pairs with OnOpenClose(false) in
                // HideReplayEditorDockItem.
                replayEditorDockItem.OnOpenClose(true);
                ShowDockItem(replayEditorDockItem);
                ShowDockItem(replayParametersDockItem);
                // The toolbox item exists only if UserSettings BetaOptions was on when
                // CreateLowerRightDockBar ran, hence the null check.
                if (replayToolboxDockItem != null) ShowDockItem(replayToolboxDockItem);
                ShowDockItem(replayOutputDockItem);

                Bar bar;
                int tabIndex;
                IDockingManager dm = MainFormManager.DockingManager;
                if (_outputHeight.HasValue)
                {
                    // The owning bar comes back through the out parameter; the tab index is not
                    // used.
                    dm.GetDockContainerItem(replayOutputDockItem.Name, out bar, out tabIndex);
                    _rightDockManager.SetBarHeight(bar, _outputHeight.Value);
                }
                if (_parameterHeight.HasValue)
                {
                    dm.GetDockContainerItem(replayParametersDockItem.Name, out bar, out tabIndex);
                    _rightDockManager.SetBarHeight(bar, _parameterHeight.Value);
                }

                SelectReplayParameterPanel();
                break;
            }
        }

        /// <summary>
        /// Embedded hosts only get the FullEmbedding flag cleared. Otherwise the editor and console
        /// items are hidden, and HideDockItem also clears the editor view model's IsVisible flag.
        /// </summary>
        public void HideScriptEditorDockItem()
        {
            if (ApplicationHelper.Instance.IsEmbedded)
            {
                FullEmbedding.ScriptEditorVisible = false;
                return;
            }

            HideDockItem(scriptEditorDockItem);
            HideDockItem(scriptConsoleDockItem);
        }

        /// <summary>
        /// Does nothing until the replay panels have been built. Before hiding, it reads the
        /// current heights of the bars that hold the output and parameter tabs into _outputHeight
        /// and _parameterHeight, which the next ShowReplayEditorDockItem reapplies. Then it hides
        /// output, parameters, toolbox if present, and finally the editor.
        /// </summary>
        public void HideReplayEditorDockItem()
        {
            while (true)
            {
                if (!_replayInitialized)
                {
                    break;
                }

                replayEditorDockItem.OnOpenClose(false);
                IDockingManager dm = MainFormManager.DockingManager;

                Bar bar;
                int tabIndex;
                dm.GetDockContainerItem(replayOutputDockItem.Name, out bar, out tabIndex);
                _outputHeight = bar.Height;

                dm.GetDockContainerItem(replayParametersDockItem.Name, out bar, out tabIndex);
                _parameterHeight = bar.Height;
                
                HideDockItem(replayOutputDockItem);
                HideDockItem(replayParametersDockItem);
                if (replayToolboxDockItem != null) HideDockItem(replayToolboxDockItem);
                HideDockItem(replayEditorDockItem);
                break;
            }

        }

        /// <summary>
        /// In embedded mode only meshVisibilityWhenEmbedded records the wanted state. Otherwise the
        /// first call builds and docks both mesh bars through InitializeMeshDisplayQuality, and
        /// then hides the quality item unless MeshMetricOptionsDockItemVisible is true. That way,
        /// showing the display panel does not also bring up the quality panel. The show flag then
        /// decides whether the display item is shown or hidden.
        /// </summary>
        public void ShowMeshDisplayDockItem(bool show)
        {

            while (true)
            {
                if (ApplicationHelper.Instance.IsEmbedded)
                {
                    meshVisibilityWhenEmbedded = show;
                    break;
                }

                if (!_meshDisplayQualityInitialized)
                {
                    InitializeMeshDisplayQuality();
                    if (!MeshMetricOptionsDockItemVisible)
                        HideDockItem(meshMetricOptionsDockItem);
                }

                if (!show)
                {
                    HideDockItem(meshVisibilityDockItem);
                    break;
                }

                ShowDockItem(meshVisibilityDockItem);
                break;
            }
        }

        /// <summary>
        /// Counterpart of ShowMeshDisplayDockItem for the quality panel. In embedded mode only
        /// meshMetricOptionsWhenEmbedded is set. On the first call, after both bars are built, the
        /// display item is hidden unless MeshVisibilityDockItemVisible is true.
        /// </summary>
        public void ShowMeshQualityDockItem(bool show)
        {

            while (true)
            {
                if (ApplicationHelper.Instance.IsEmbedded)
                {
                    meshMetricOptionsWhenEmbedded = show;
                    break;
                }

                if (!_meshDisplayQualityInitialized)
                {
                    InitializeMeshDisplayQuality();
                    if (!MeshVisibilityDockItemVisible)
                        HideDockItem(meshVisibilityDockItem);
                }

                if (!show)
                {
                    HideDockItem(meshMetricOptionsDockItem);
                    break;
                }

                ShowDockItem(meshMetricOptionsDockItem);
                break;
            }
        }
        /// <summary>
        /// Switches both mesh panels off and clears the mesh options on the active interaction
        /// window. Does nothing if the mesh bars were never built; with no active window only the
        /// panels are hidden.
        /// </summary>
        public void ResetMeshDisplayQualityDockItems(bool allWindows = false)
        {
            while (true)
            {
                if (!_meshDisplayQualityInitialized)
                    break;

                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window != null)
                {
                    // Metrics are cleared only if quality display was on. The clearing call goes
                    // through BeginInvoke on the window's control, so it is queued for that
                    // control's thread rather than run directly here.
                    if (window.ShowAmiMeshQuality)
                    {
                        window.Control.BeginInvoke(new MethodInvoker(() =>
                        {
                            ApplicationHelper.Instance.IMainForm.ClearMeshMetrics();
                            
                        }));
                    }

                    // Both options are switched off before UpdateScenes, so the redraw reflects
                    // the change.
                    window.SetShowAmiMeshQuality(false, false);
                    window.ShowAmiMeshDisplayOptions = false;
                    window.UpdateScenes();
                }

                ShowMeshDisplayDockItem(false);
                ShowMeshQualityDockItem(false);
                break;
            }
        }

        /// <summary>
        /// Makes an item visible at every level: the item itself, its DockContainerItem and the
        /// owning Bar, activating it after the item is made visible. If the docking manager finds
        /// no container or bar for the item's Name, the method stops at that level. For the script
        /// editor and the replay editor it also sets the matching view model's IsVisible to true;
        /// HideDockItem resets these flags.
        /// </summary>
        private static void ShowDockItem(PanelDockItem dockItem)
        {
            while (true)
            {
                dockItem.Visible = true;
                IDockingManager dm = MainFormManager.DockingManager;
                dm.ActivateDockItem(dockItem);
                Bar bar;
                int tabIndex;
                DockContainerItem container = dm.GetDockContainerItem(dockItem.Name, out bar, out tabIndex);
                if (container == null)
                    break;
                container.Visible = true;
                if (bar == null)
                    break;
                bar.Visible = true;

                if (dockItem == scriptEditorDockItem)
                {
                    Session.Current.ScriptingContext.ScriptEditorViewModel.IsVisible = true;
                }

                if (dockItem == replayEditorDockItem)
                {
                    FeatureTrackEditorViewModel.Instance.IsVisible = true;
                }

                break;
            }
        }
        
        /// <summary>
        /// Reverse of ShowDockItem, with a null check for items that the Create methods may not
        /// have made, such as the toolbox or chat. The view model flags are cleared before the
        /// container lookup, so they are reset even when no container is found.
        /// </summary>
        private void HideDockItem(PanelDockItem dockItem)
        {
            while (true)
            {
                if (dockItem == null)
                    break;

                dockItem.Visible = false;

                if (dockItem == scriptEditorDockItem)
                {
                    Session.Current.ScriptingContext.ScriptEditorViewModel.IsVisible = false;
                }

                if (dockItem == replayEditorDockItem)
                {
                    FeatureTrackEditorViewModel.Instance.IsVisible = false;
                }

                Bar bar;
                int tabIndex;
                DockContainerItem container = MainFormManager.DockingManager.GetDockContainerItem(dockItem.Name, out bar, out tabIndex);
                if (container == null)
                    break;
                container.Visible = false;
                // A bar is hidden only when none of its DockContainerItems is still visible. For
                // example, hiding the output tab while the parameters tab is still visible leaves
                // their shared bar shown. All is true on an empty list, so a bar with no items is
                // hidden too.
                if (bar.Items.Cast<DockContainerItem>().All(i => !i.Visible))
                    bar.Visible = false;
                break;
            }
        }

        public void HideConnectDockItem()
        {
            HideDockItem(connectDockItem);
        }

        /// <summary>
        /// Shows the chat tab of the connect panel. It makes the chat item visible, shows the bar
        /// holding the Connect panel, activates the connect item, then makes the chat container and
        /// its bar visible. It returns early when no chat item exists or no container is found.
        /// </summary>
        public void ShowConnectChatDockItem()
        {
            while (true)
            {
                if (connectChatDockItem == null)
                    break;
                connectChatDockItem.Visible = true;

                IDockingManager dm = MainFormManager.DockingManager;
                Bar bar = dm.GetBar(GetPanelItem(Panel.Connect));
                if (bar != null)
                    bar.Visible = true;
                dm.ActivateDockItem(connectDockItem);
                Bar outTab;
                int unusedTab;
                // The lookup uses the fixed name "connectChatDockItem", so it finds the chat tab
                // only if the item's Name equals that text.
                DockContainerItem tab = dm.GetDockContainerItem("connectChatDockItem", out outTab, out unusedTab);
                if (tab == null)
                    break;
                tab.Visible = true;
                if (outTab == null)
                    break;
                outTab.Visible = true;
                break;
            }
        }

        public void HideConnectChatDockItem()
        {
            HideDockItem(connectChatDockItem);
        }
        
        /// <summary>
        /// Creates the bar named UpperRightBarName with the title "Help", docked on eDockSide.Left.
        /// The help item is added only when the GDTTools option is on and no help item exists yet,
        /// so a later call returns a bar without it.
        /// </summary>
        private Bar CreateUpperRightDockBar()
        {
            while (true)
            {
                Bar rightDockBar = MainFormManager.DockingManager.CreateDockingBar(UpperRightBarName, "Help", eLayoutType.DockContainer, eDockSide.Left);
                if (IncubatorOptions.GDTTools && helpDockItem == null)
                {
                    // help window
                    helpDockItem = new HelpDockItem();
                    helpDockItem.Initialize();
                    rightDockBar.Items.Add(helpDockItem);
                }
                return rightDockBar;
            }
        }

        /// <summary>
        /// Creates the script bar with a 500 by 400 minimum. The editor item is added only for
        /// licences that are not view-only and, when embedded, only if
        /// FullEmbedding.ShowScriptEditor is set. Otherwise the bar is returned empty and
        /// scriptEditorDockItem is left as it was.
        /// </summary>
        private Bar CreateRightScriptDockBar()
        {
            while (true)
            {
                Bar lowerRightDockBar = MainFormManager.DockingManager.CreateDockingBar(RightScriptBarName, "Script", eLayoutType.DockContainer, eDockSide.Right);
                lowerRightDockBar.MinimumSize = new System.Drawing.Size(500,400);
                if (!License.Instance.IsViewOnly)
                {

                    // The condition reduces to: not embedded, or ShowScriptEditor is set.
                    if ((!ApplicationHelper.Instance.IsEmbedded) || (ApplicationHelper.Instance.IsEmbedded && FullEmbedding.ShowScriptEditor))
                    {
                        scriptEditorDockItem = new ScriptEditorDockItem(this);
                        scriptEditorDockItem.Initialize();
                        lowerRightDockBar.Items.Add(scriptEditorDockItem);
                    }
                }
                // With TabStop off, keyboard Tab navigation passes over the bar.
                lowerRightDockBar.TabStop = false;
                return lowerRightDockBar;
            }
        }

        /// <summary>
        /// Same rules as CreateRightScriptDockBar, applied to the console item and the
        /// RightConsoleBarName bar.
        /// </summary>
        private Bar CreateRightConsoleDockBar()
        {
            while (true)
            {
                Bar lowerRightDockBar = MainFormManager.DockingManager.CreateDockingBar(RightConsoleBarName, "Script", eLayoutType.DockContainer, eDockSide.Right);
                lowerRightDockBar.MinimumSize = new System.Drawing.Size(500, 400);
                if (!License.Instance.IsViewOnly)
                {

                    if ((!ApplicationHelper.Instance.IsEmbedded) || (ApplicationHelper.Instance.IsEmbedded && FullEmbedding.ShowScriptEditor))
                    {
                        scriptConsoleDockItem = new ScriptConsoleDockItem(this);
                        scriptConsoleDockItem.Initialize();
                        lowerRightDockBar.Items.Add(scriptConsoleDockItem);
                    }
                }
                lowerRightDockBar.TabStop = false;
                return lowerRightDockBar;
            }
        }

        /// <summary>
        /// Replay editor bar, titled "Replay". Its minimum width comes from ribbonPopupDelay and
        /// its minimum height is 225. The item is gated by the same licence and ShowScriptEditor
        /// checks as the script bars.
        /// </summary>
        private static Bar CreateRightReplayDockBar()
        {
            while (true)
            {
                Bar lowerRightDockBar = MainFormManager.DockingManager.CreateDockingBar(RightReplayBarName, "Replay", eLayoutType.DockContainer, eDockSide.Right);
                lowerRightDockBar.MinimumSize = new System.Drawing.Size(ribbonPopupDelay, 225);
                if (!License.Instance.IsViewOnly)
                {

                    if ((!ApplicationHelper.Instance.IsEmbedded) || (ApplicationHelper.Instance.IsEmbedded && FullEmbedding.ShowScriptEditor))
                    {
                        replayEditorDockItem = new ReplayEditorDockItem();
                        replayEditorDockItem.Initialize();
                        lowerRightDockBar.Items.Add(replayEditorDockItem);
                    }
                }
                lowerRightDockBar.TabStop = false;
                return lowerRightDockBar;
            }
        }

        /// <summary>
        /// Builds the bar that holds the replay parameter, optional toolbox and output tabs, added
        /// in that order. Tab 0, the parameters tab, is selected and the output tab is not, so
        /// parameters show first. The toolbox is added only when UserSettings BetaOptions is on,
        /// which is why the show and hide code checks replayToolboxDockItem for null.
        /// </summary>
        private static Bar CreateLowerRightDockBar()
        {
            while (true)
            {
                Bar lowerRightDockBar = MainFormManager.DockingManager.CreateDockingBar(RightReplayOutputBarName, "Replay", eLayoutType.DockContainer, eDockSide.Right);
                lowerRightDockBar.MinimumSize = new System.Drawing.Size(ribbonPopupDelay, 225);
                if (!License.Instance.IsViewOnly)
                {

                    if ((!ApplicationHelper.Instance.IsEmbedded) || (ApplicationHelper.Instance.IsEmbedded && FullEmbedding.ShowScriptEditor))
                    {
                        replayParametersDockItem = new ReplayParametersDockItem();
                        replayParametersDockItem.Initialize();
                        lowerRightDockBar.Items.Add(replayParametersDockItem);
                        if (UserSettings.Default.BetaOptions)
                        {
                            replayToolboxDockItem = new ReplayToolboxDockItem(Instance);
                            replayToolboxDockItem.Initialize();
                            lowerRightDockBar.Items.Add(replayToolboxDockItem);
                        }

                        replayOutputDockItem = new ReplayOutputDockItem();
                        replayOutputDockItem.Initialize();
                        lowerRightDockBar.Items.Add(replayOutputDockItem);

                        lowerRightDockBar.SelectedDockTab = 0;
                        replayParametersDockItem.Selected = true;
                        replayOutputDockItem.Selected = false;
                    }
                }
                lowerRightDockBar.TabStop = false;
                return lowerRightDockBar;
            }
        }

        /// <summary>
        /// Mesh display bar with an empty title and a 225 by 225 minimum. The item is created
        /// hidden and only when MelmedexMeshingIntegration is on, so meshVisibilityDockItem is left
        /// as it was when the option is off.
        /// </summary>
        private Bar CreateRightMeshDisplayDockBar()
        {
            while (true)
            {
                Bar rightMeshDockBar = MainFormManager.DockingManager.CreateDockingBar(RightMeshDisplayBarName, "", eLayoutType.DockContainer, eDockSide.Right);
                rightMeshDockBar.MinimumSize = new System.Drawing.Size(225,225);
            
                if (IncubatorOptions.MelmedexMeshingIntegration)
                {
                    meshVisibilityDockItem = new MeshingDisplayOptionsDockItem();
                    meshVisibilityDockItem.Visible = false;
                    meshVisibilityDockItem.Initialize();
                    rightMeshDockBar.Items.Add(meshVisibilityDockItem);
                }
                return rightMeshDockBar;
            }
        }

        private Bar CreateLowerRightMeshQualityDockBar()
        {
            while (true)
            {
                // Appending "Quality" gives this bar a name distinct from the display bar created
                // from the same RightMeshDisplayBarName.
                Bar lowerRightMeshQualityDockBar = MainFormManager.DockingManager.CreateDockingBar(RightMeshDisplayBarName + "Quality", "", eLayoutType.DockContainer, eDockSide.Right);
                lowerRightMeshQualityDockBar.MinimumSize = new System.Drawing.Size(225, 225);
                
                if (IncubatorOptions.MelmedexMeshingIntegration)
                {
                    meshMetricOptionsDockItem = new MeshMetricOptionsDockItem();
                    meshMetricOptionsDockItem.Visible = false;
                    meshMetricOptionsDockItem.Initialize();
                    lowerRightMeshQualityDockBar.Items.Add(meshMetricOptionsDockItem);
                }
                return lowerRightMeshQualityDockBar;
            }
        }

        #region Window Management


        /// <summary>
        /// Creates the preview bar once; later calls do nothing while previewDockBar is set. The
        /// bar starts at 150 by 150 and is initialized on the left side. UserSettings
        /// ShowPreviewBar decides whether its container tab is shown. AttachPreviewDockBar then
        /// puts it on screen according to whatever docked and auto-hide flags are currently set.
        /// </summary>
        internal static void CreatePreviewDockBar()
        {
            if (previewDockBar == null)
            {
                previewDockBar = new PreviewDockBar();
                previewDockBar.Size = new Size(150,150);
              
                IDockingManager dm = MainFormManager.DockingManager;
                dm.InitializeDockingBar(previewDockBar, "previewBar", Properties.Resources.PreviewBarTitle, eLayoutType.DockContainer, eDockSide.Left);
                dm.ShowDockingContainerTab(PreviewDockBar.PreviewContainerName, UserSettings.Default.ShowPreviewBar);

                AttachPreviewDockBar();
            }
        }



        /// <summary>
        /// Takes the preview bar off screen and records how it was shown, so AttachPreviewDockBar
        /// can restore it. Both flags are reset first, so values from an earlier call don't carry
        /// over. An auto-hidden bar has auto-hide turned off and WasHidden set. A docked bar is
        /// then undocked from the left dock site and WasDocked is set; any other bar is hidden.
        /// </summary>
        public static void RemovePreviewDockBar()
        {
            while (true)
            {
                if (previewDockBar == null)
                    break;

                previewDockBarWasHidden = false;
                previewDockBarWasDocked = false;

                if (previewDockBar.BarState == eBarState.AutoHide)
                {
                    previewDockBar.AutoHide = false;
                    previewDockBarWasHidden = true;
                }

                if (previewDockBar.BarState == eBarState.Docked)
                {
                    DotNetBarManager.LeftDockSite.GetDocumentUIManager().UnDock(previewDockBar);
                    previewDockBarWasDocked = true;
                    // This break skips Hide, so a docked bar is only undocked.
                    break;
                }

                previewDockBar.Hide();
                break;
            }
        } // end RemovePreviewDockBar


        /// <summary>
        /// Reverse of RemovePreviewDockBar: docks the bar again if it was docked, otherwise shows
        /// it, then turns auto-hide back on if it had been on, and recalculates the layout.
        /// Auto-hide is restored after docking because RemovePreviewDockBar turned it off before
        /// undocking.
        /// </summary>
        public static void AttachPreviewDockBar()
        {
            while (true)
            {
                if (previewDockBar == null)
                    break;

                if (previewDockBarWasDocked)
                {
                    DotNetBarManager.LeftDockSite.GetDocumentUIManager().Dock(previewDockBar);
                }
                else
                {
                    previewDockBar.Show();
                }

                if (previewDockBarWasHidden)
                {
                    previewDockBar.AutoHide = true;
                }

                previewDockBar.RecalcLayout();
                break;
            }

        } // end AttachPreviewDockBar


        /// <summary>
        /// Runs when a bar's selected tab changes. The bar caption takes the new tab's text. Unless
        /// an undo roll is in progress, the tab's interaction window becomes the active window and
        /// the tab moves to the end of tabHistory. Last, the bar is set up as a document bar if it
        /// holds documents, and the activation is passed to the docking manager.
        /// </summary>
        private void dotNetBarManager1_DockTabChange(object sender, DockTabChangeEventArgs e)
        {
            while (true)
            {
                Bar bar = sender as Bar;
                if (bar == null)
                    break;

                DockContainerItem newDockContainer = e.NewTab as DockContainerItem;
                if (newDockContainer == null)
                    break;

                bar.Text = e.NewTab.Text;
                // Prevent recursion/reentrancy trying to determine the ActiveWindow -
                // DockedContainer activation triggers the setting of the ActiveWindow
                // which triggers DockedContainer activation.  SPC2170
                if (!UndoManagerBase.Instance.IsRolling)
                {
                    IInteractionWindow iw = newDockContainer.Tag as IInteractionWindow;
                    if ((iw != null) && (ActiveWindow != iw))
                    {
                        ActiveWindow = iw;
                        // The Ribbon tab changed, the user was working in this window, so move this window to the top of tab history.
                        // Ribbon tab change events will basically follow the sequence of what windows they clicked/moved on, so only grow this list
                        // when Ribbon changes happen. The Client window tab change events are too noisy.
                        tabHistory.Remove(newDockContainer);
                        // Remove before Add keeps the tab from being listed twice and leaves the
                        // most recent tab last.
                        tabHistory.Add(newDockContainer);
                    }
                }

                IDockingManager dm = MainFormManager.DockingManager;
                dm.InitializeDocumentBar(bar);
                dm.OnDockItemActivated(newDockContainer);
                break;
            }
        } // end dotNetBarManager1_DockTabChange
        
        /// <summary>
        /// After a tab is torn off, sets up the new bar's event handlers and document state. If
        /// that bar is a document bar and tabHistory has more than two entries, the last two
        /// entries are dropped and the new tail is selected. This happens only when its window
        /// still has an object that is not deleted. For example, with history A, B, C, D, entries C
        /// and D are removed and B is selected.
        /// </summary>
        private void dotNetBarManager1_BarTearOff(object sender, EventArgs e)
        {
            while (true)
            {
                Bar bar = sender as Bar;
                IDockingManager dm = MainFormManager.DockingManager;
                dm.SetupBarEventHandlers(bar);
                dm.InitializeDocumentBar(bar);
                if (dm.IsDocumentBar(bar) && tabHistory.Count > 2)
                {
                    // The user just detached a tab from document bar, so let's head back 2 tabs in tabHistory, which should take us back
                    // to the last window the user was working in, given that two windows were clicked on in rapid succession.
                    ListHelper.RemoveTail(tabHistory);
                    ListHelper.RemoveTail(tabHistory);
                    DockContainerItem lastTabUsedByUser = ListHelper.GetTail(tabHistory);
                    IInteractionWindow iw = lastTabUsedByUser.Tag as IInteractionWindow;
                    if ((iw != null) && (iw.Object != null) && (!iw.Object.IsDeleted))
                        lastTabUsedByUser.Selected = true;
                }
                break;
            }
        } // end dotNetBarManager1_BarTearOff

        private void dotNetBarManager1_BeforeDockTabDisplay(object sender, EventArgs e)
        {
            while (true)
            {
                if (sender == null)
                    // sender might be null when there's no Docked item
                    // it will take care of itself naturally, but we need to avoid the button click
                    break;

                Bar bar = sender as Bar;
                if (bar == null)
                    break;

                // We need to determine that this bar holds documents and if so get it set up correctly.
                MainFormManager.DockingManager.InitializeDocumentBar(bar);
                break;
            }
        } // end dotNetBarManager1_BeforeDockTabDisplay

        private void dotNetBarManager1_BarDock(object sender, EventArgs e)
        {
            while (true)
            {
                Bar bar = sender as Bar;
                if (bar == null)
                    break;

                // We need to determine that this bar holds documents and if so get it set up correctly.
                MainFormManager.DockingManager.InitializeDocumentBar(bar);
                break;
            }
        } // end dotNetBarManager1_BarDock

        /// <summary>
        /// Handles a bar being undocked. In minimal mode, a single-item dock container owned by
        /// structureViewSideBar has its form set to 80 percent opacity, and nothing else happens.
        /// Otherwise, only a single-tab Chat dock container gets handlers: its form goes to 0.5
        /// opacity when active and 0.3 when inactive.
        /// </summary>
        private void dotNetBarManager1_BarUndock(object sender, EventArgs e)
        {
            while (true)
            {
                Bar bar = (Bar)sender;

                if (MinimalHelper.Instance.IsMinimalSr)
                {
                    if( (bar.Controls.Count == 1) &&
                        (bar.Items.Count == 1) &&
                        (bar.Controls.Owner.Name == "structureViewSideBar") &&
                        (bar.LayoutType == eLayoutType.DockContainer))
                        bar.FindForm().Opacity = 0.8;

                    break;
                }

                if (bar.Controls.Count != 1)
                    // More than one tab
                    break;
                if (bar.Items.Count != 1)
                    // bar is hiding
                    break;
                if (bar.Controls.Owner.Text != "Chat")
                    // We only care about the Chat window
                    break;

                if (bar.LayoutType == eLayoutType.DockContainer)
                {
                    // FindForm can return null, so the handlers are attached only when a form
                    // exists.
                    Form form = bar.FindForm();
                    if (form != null)
                    {
                        form.Activated +=  FloatingDockActivated;
                        form.Deactivate += FloatingDockDeactivate;
                        form.Disposed +=  FloatingDockDisposed;
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Removes all three handlers when the floating form is disposed, so the subscriptions end
        /// with that form.
        /// </summary>
        private void FloatingDockDisposed(object sender, EventArgs e)
        {
            while (true)
            {
                Form form = (Form)sender;
                form.Activated -= FloatingDockActivated;
                form.Deactivate -= FloatingDockDeactivate;
                form.Disposed -= FloatingDockDisposed;
                break;
            }
        }

        private void FloatingDockDeactivate(object sender, EventArgs e)
        {
            ((Form)sender).Opacity = 0.3;
        }

        private void FloatingDockActivated(object sender, EventArgs e)
        {
            ((Form)sender).Opacity = 0.5;
        }

        /// <summary>
        /// Removes a bar from the manager once its last item is gone. A bar that still holds items,
        /// or that is not in DotNetBarManager.Bars, is left alone. A floating empty bar is removed
        /// only during an undo roll; otherwise it stays.
        /// </summary>
        private void dotNetBarManager1_ItemRemoved(object sender, ItemRemovedEventArgs e)
        {
            while (true)
            {
                if (e.Parent == null)
                    break;
                Bar bar = e.Parent.ContainerControl as Bar;
                if ((bar == null) || (bar.Items.Count > 0))
                    break;
                if ((!DotNetBarManager.Bars.Contains(bar)))
                    break;
                if (bar.BarState == eBarState.Floating)
                {
                    if (!UndoManagerBase.Instance.IsRolling)
                        break;
                }

                DotNetBarManager.RemoveBar(bar);
                break;
            }
        } // end dotNetBarManager1_ItemRemoved

        /// <summary>
        /// Decides what happens to a closing tab. A custom window item decides through OnClosing:
        /// the tab is removed only if that returns true and the item is not disposed, otherwise the
        /// close is cancelled. For an interaction window the window is asked to close and the tab
        /// is not removed here. The Tag is cleared if the window was disposed, and the close is
        /// cancelled while the bar still holds items.
        /// </summary>
        private void dotNetBarManager1_DocumentClosing(object sender, DockTabClosingEventArgs e)
        {
            while (true)
            {
                CustomWindowDockItem customDock = e.DockContainerItem as CustomWindowDockItem;
                if (customDock != null)
                {
                    if (customDock.OnClosing() && !customDock.IsDisposed)
                        e.RemoveDockTab = true;
                    else
                        e.Cancel = true;
                    break;
                }
                IInteractionWindow window = e.DockContainerItem.Tag as IInteractionWindow;
                if ((window != null) && (!window.IsDisposed))
                {
                    Bar bar = MainFormManager.DockingManager.GetBar(e.DockContainerItem);

                    AttemptCloseWindow(window);  // might or might not be disposed.
                    e.RemoveDockTab = false;
                    if (window.IsDisposed)
                    {
                        e.DockContainerItem.Tag = null;
                        
                    }
                    if ((bar != null) && (bar.Items.Count > 0))
                        e.Cancel = true;

                    break;
                }

                // The script editor close is cancelled if the save prompt is declined. Otherwise
                // the script and replay editors go through their Hide methods so view models and
                // saved heights stay in step, and then the tab is removed like any other.
                if (e.DockContainerItem is ScriptEditorDockItem)
                {
                    if (!Session.Current.ScriptingContext.ScriptEditorViewModel.PromptSaveAll())
                    {
                        e.Cancel = true;
                        e.RemoveDockTab = false;
                        break;
                    }
                    HideScriptEditorDockItem();
                }

                if (e.DockContainerItem is ReplayEditorDockItem)
                    HideReplayEditorDockItem();

                e.RemoveDockTab = true;
                break;
            }
        }  // end dotNetBarManager1_DocumentClosing
        
        /// <summary>
        /// Closing a bar runs the tab-closing logic on each of its tabs. The items are first copied
        /// into a new list, so the loop does not walk a collection that closing may change. Only a
        /// cancelled script editor tab cancels the whole bar close; cancellations from other tabs
        /// are not passed on.
        /// </summary>
        private void dotNetBarManager1_BarClosing(object sender, BarClosingEventArgs e)
        {
            while (true)
            {
                Bar bar = sender as Bar;
                if (bar == null)
                    break;

                foreach (DockContainerItem item in new List<DockContainerItem>(Walk.Filter<DockContainerItem>(bar.Items)))
                {
                    DockTabClosingEventArgs args = new DockTabClosingEventArgs(item, eEventSource.Code);
                    dotNetBarManager1_DocumentClosing(sender, args);
                    if (args.Cancel && (item is ScriptEditorDockItem))
                        e.Cancel = true;
                }
                break;
            }
        } // end dotNetBarManager1_BarClosing
        #endregion


        #region Journaling
        /// <summary>
        /// Replays a journaled tab change. A numeric name selects the graphics window with that
        /// index through GraphicsWindow.FromIndex, and no change is made if that index gives null.
        /// If Convert.ToInt32 throws FormatException, every bar is searched for an
        /// interaction-window tab with exactly that text, and the match is activated. For example,
        /// "2" selects window 2 and "Part1" activates the tab titled Part1. Other exceptions, such
        /// as OverflowException for a number beyond int range, are not caught here.
        /// </summary>
        [JournalMethod("TabChange")]
        public void OnJournalStepTabChange(string tabName)
        {
            while (true)
            {
                try
                {
                    // if all we have is a number, select that window
                    GraphicsWindow window = GraphicsWindow.FromIndex(Convert.ToInt32(tabName));
                    if (window != null)
                    {
                        ActiveWindow = window;
                    }
                }
                catch (FormatException)
                {
                    // otherwise, try to find the window by name
                    DockContainerItem bestMatch = null;
                    IDockingManager dm = MainFormManager.DockingManager;
                    foreach (Bar bar in dm.Bars)
                    {
                        foreach (DockContainerItem item in bar.Items)
                        {
                            if ((item.Tag is IInteractionWindow) && (item.Text == tabName))
                            {
                                // Later matches overwrite earlier ones, so with duplicate titles
                                // the last tab found wins.
                                bestMatch = item;
                            }
                        }
                    }
                    if (bestMatch != null)
                    {
                        dm.ActivateDockingContainerTab(bestMatch);
                    }
                }
                break;
            }
        }
        #endregion

        /// <summary>
        /// Returns the interaction windows whose Document is doc, as an array of GraphicsWindow. A
        /// null doc gives EmptyList&lt;GraphicsWindow&gt;.Default. Cast requires each matching
        /// window to be a GraphicsWindow.
        /// </summary>
        public static IList<GraphicsWindow> GetDocumentWindows(IDocument doc)
        {
            while (true)
            {
                if (doc == null)
                    break;
                return InteractionWindows.Where(window => window.Document == doc).Cast<GraphicsWindow>().ToArray();
            }
            return EmptyList<GraphicsWindow>.Default;
        }
        
    } // end of MainForm Class
} // end of namespace OblaLio
