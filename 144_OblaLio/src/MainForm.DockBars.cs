/*
 * Builds and manages the docked side panels of the main window with DevComponents DotNetBar.
 * InitializeDockBars creates the docking manager. Outside minimal SR mode it stacks up to three
 * left bars whose tabs depend on the licence, OEM tab switches and incubator options, may add an
 * upper right bar, hides some panels by licence, and recolours the tab strips from the ribbon
 * theme. The Create*DockBar methods fill shared dock item fields that GetPanelItem, the
 * Update/Clear methods and the visibility helpers read later, so a field stays null when a licence
 * skips its item. CreateCustomPanel and CreateCustomWindow let callers add their own panels and
 * document tabs, while InitializeReplay and InitializeScript dock extra right bars on demand after
 * startup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using Session = OblaLio.UserInterface.Session;
using BriveVik;
using ElroNia;
using Melmedex.HistoryTracking;
using Unity;
using OblaLio.Api;
using OblaLio.Api.V21;
using OblaLio.Commands;
using OblaLio.Configurations;
using OblaLio.Core;
using OblaLio.Scripting;
using OblaLio.ViewModels.Script;
using OblaLio.ViewModels;
using OblaLio.ViewModels.Structure;


namespace OblaLio
{
    public partial class MainForm : Office2007RibbonForm, IMainFormManager
    {

        /// <summary>
        /// Creates a bar named after the command, docks it according to dockLocation and wraps
        /// content in a CustomPanelDockItem, which is returned as the ICustomPanel. Any location
        /// other than Left, Bottom or Top returns null before anything is created. A null size
        /// falls back to 250 pixels wide for Left and 200 pixels high for Bottom and Top. The item
        /// is linked to the command, and the command's Execute event then activates it through
        /// customPanel_Execute.
        /// </summary>
        public ICustomPanel CreateCustomPanel(UICommand command, Control content, DockLocation dockLocation,
            int? size, bool showTitleBar)
        {
            DockingManager.WriteTraceInfo(string.Format(
                "CreateCustomPanel 2: command={0} dockLocation={1} size={2} showTitleBar={3}", command.CommandName,
                dockLocation, size,
                showTitleBar));
            IDockingManager dockingManager = MainFormManager.DockingManager;
            DevComponents.DotNetBar.Bar bar;
            switch (dockLocation)
            {
                case DockLocation.Left:
                    bar = dockingManager.CreateDockingBar(command.CommandName, command.CommandName,
                        DevComponents.DotNetBar.eLayoutType.DockContainer, DevComponents.DotNetBar.eDockSide.Right);

                    var leftDockSite = DotNetBarManager.RightDockSite;
                    var leftManager = leftDockSite.GetDocumentUIManager();
                    leftManager.Dock(bar);
                    leftManager.SetBarWidth(bar, size != null ? (int) size : 250);
                    break;

                case DockLocation.Bottom:
                    bar = dockingManager.CreateDockingBar(command.CommandName, command.CommandName,
                        DevComponents.DotNetBar.eLayoutType.DockContainer, DevComponents.DotNetBar.eDockSide.Right);

                    var bottomDockSite = DotNetBarManager.BottomDockSite;
                    var bottomManager = bottomDockSite.GetDocumentUIManager();
                    bottomManager.Dock(bar);
                    bottomManager.SetBarHeight(bar, size != null ? (int) size : 200);
                    break;

                case DockLocation.Top:
                    bar = dockingManager.CreateDockingBar(command.CommandName, command.CommandName,
                        DevComponents.DotNetBar.eLayoutType.DockContainer, DevComponents.DotNetBar.eDockSide.Right);

                    var topDockSite = dotNetBarManager1.TopDockSite;
                    var topManager = topDockSite.GetDocumentUIManager();
                    topManager.Dock(bar);
                    topManager.SetBarHeight(bar, size != null ? (int) size : 200);
                    break;

                default:
                    return null;
            }

            // Without a title bar the caption shrinks to one pixel and auto-hide, undocking and
            // moving are all turned off, so the panel stays where it was docked.
            if (!showTitleBar)
            {
                bar.CaptionHeight = 1;
                bar.CanAutoHide = false;
                bar.CanUndock = false;
                bar.CanMove = false;
            }

            // DefaultFloatingSize copies the content's current size, so if the panel is floated it
            // opens at the size the caller gave the control.
            var dockItem = new CustomPanelDockItem(command.CommandName, dockLocation)
            {
                Control = content,
                DefaultFloatingSize = content.Size
            };
            dockItem.Initialize();
            bar.Items.Add(dockItem);

            // Disposing the content also removes and disposes its dock item, except while
            // IsClosing is true. The Contains check covers an item that has already been taken out
            // of the bar.
            content.Disposed += (a, b) =>
            {
                if (IsClosing)
                    return;
                if (bar.Items.Contains(dockItem))
                    bar.Items.Remove(dockItem);
                dockItem.Dispose();
            };
            dockingManager.ActivateDockingContainerTab(dockItem);

            // Registering the dock item as a component of the command is what lets
            // customPanel_Execute find it later through command.Components.
            UICommandManager.Instance.SetUICommand(dockItem, command);
            command.Execute += customPanel_Execute;
            return dockItem;
        }

        /// <summary>
        /// Shared Execute handler for every command passed to CreateCustomPanel. It activates the
        /// first ICustomPanel among the command's components. A sender that is not a UICommand, or
        /// a command with no such component, is ignored.
        /// </summary>
        void customPanel_Execute(object sender, UICommandEventArgs e)
        {
            var command = sender as UICommand;
            if (command == null)
                return;
            var window = command.Components.OfType<ICustomPanel>().FirstOrDefault();
            if (window == null)
                return;
            window.Activate();
        }

        /// <summary>
        /// Maps a Panel value to the field that holds its dock item. The result can be null when
        /// the licence or OEM settings skipped creating that item. Any value without a case, such
        /// as Panel.None, falls back to the structure item.
        /// </summary>
        internal PanelDockItem GetPanelItem(Panel panel)
        {
            switch (panel)
            {
                case Panel.Structure:
                    return structureDockItem;
                case Panel.Selection:
                    return selectionDockItem;
                case Panel.Layers:
                    return layerDockItem;
                case Panel.Groups:
                    return namedGroupDockItem;
                case Panel.Views:
                    return namedViewsDockItem;
                case Panel.Options:
                    return toolOptionsDockItem;
                case Panel.Properties:
                    return propertiesDockItem;
                case Panel.Appearance:
                    return appearanceDockItem;
                case Panel.Connect:
                    return connectDockItem;
                case Panel.ConnectChat:
                    return connectChatDockItem;
                case Panel.MeshDisplay:
                    return meshVisibilityDockItem;
                case Panel.MeshMetrics:
                    return meshMetricOptionsDockItem;
                case Panel.CameraDisplay:
                    return cameraOptionsDockItem;
                case Panel.ReplayEditor:
                    return replayEditorDockItem;
                case Panel.ScriptEditor:
                    return scriptEditorDockItem;
                case Panel.ReplayOutput:
                    return replayOutputDockItem;
                case Panel.ScriptOutput:
                    return replayOutputDockItem;
                case Panel.ReplayToolbox:
                    return replayToolboxDockItem;
            }
            return structureDockItem;
        }

        /// <summary>
        /// Asks the docking manager for a document tab sized to the control, activates it and
        /// returns it cast through object. The cast throws InvalidCastException if the returned
        /// item does not implement ICustomWindow.
        /// </summary>
        public ICustomWindow CreateCustomWindow(UICommand command, Control control, ICustomWindowHandler handler)
        {
            IDockingManager dockingManager = MainFormManager.DockingManager;

            var item = dockingManager.CreateDocumentTab(control, control.Size, command, handler);
            dockingManager.ActivateDockingContainerTab(item);
            return (ICustomWindow)(object)item;
        }

        public ICollection<ICustomWindow> CustomWindows
        {
            get
            {
                // ToArray takes a snapshot of the matching containers, so a collection already
                // returned does not reflect panels docked or closed afterwards.
                return MainFormManager.DockingManager.DockContainers.OfType<ICustomWindow>().ToArray();
            }
        }

        public ICollection<ICustomPanel> CustomPanels
        {
            get
            {
                return MainFormManager.DockingManager.DockContainers.OfType<ICustomPanel>().ToArray();
            }
        }

        /// <summary>
        /// Control.Update only repaints regions of the properties control that are already
        /// invalidated. It does not reload data; RefreshProperties asks the item to refresh its
        /// property grid instead.
        /// </summary>
        public void UpdateProperties()
        {
            if (propertiesDockItem != null && !propertiesDockItem.IsDisposed && propertiesDockItem.Control != null)
            {
                propertiesDockItem.Control.Update();
            }
        }
        /// <summary>
        /// Does nothing when the properties item was never created or has been disposed.
        /// </summary>
        public void UpdateEnhancedProperties()
        {
            if (propertiesDockItem != null && !propertiesDockItem.IsDisposed)
            {
                propertiesDockItem.TryUpdateEnhancedPropertiesPanel();
            }
        }

        /// <summary>
        /// The mesh metric item exists only when meshing integration and embedded mode are both on,
        /// so these calls are no-ops otherwise and also after disposal.
        /// </summary>
        public void UpdateBlockingMeshMetrics()
        {
            if (meshMetricOptionsDockItem != null && !meshMetricOptionsDockItem.IsDisposed)
                meshMetricOptionsDockItem.UpdatePreMeshMetrics();
        }

        public void ClearBlockingMeshMetrics()
        {
        }
        public void UpdateMeshMetrics()
        {
            if (meshMetricOptionsDockItem != null && !meshMetricOptionsDockItem.IsDisposed)
                meshMetricOptionsDockItem.UpdateMetrics();
        }
        public void ClearMeshMetrics()
        {
            if (meshMetricOptionsDockItem != null && !meshMetricOptionsDockItem.IsDisposed)
                meshMetricOptionsDockItem.Reset();
        }

        /// <summary>
        /// Unlike the other update methods, this one checks only for null and not for IsDisposed.
        /// </summary>
        public void RefreshProperties()
        {
            if (propertiesDockItem != null)
            {
                propertiesDockItem.TryRefreshPropertyGrid();
            }
        }

        /// <summary>
        /// Exposes barFillDockSite, the fill area that the docking manager is constructed with.
        /// </summary>
        public Control DockSite
        {
            get { return barFillDockSite; }
        }

        private void InitializeDockBars()
        {
            ScriptSelectAction.Register();
            LineSelectAction.Register();

            // The manager is built and initialised before any bar exists, because each
            // Create*DockBar method builds its bar through MainFormManager.DockingManager.
            dockingManager = new DockingManager(this, dotNetBarManager1, barFillDockSite, superTooltip1);
            MainFormManager.DockingManager.Initialize();
            if (!MinimalHelper.Instance.IsMinimalSr)
            {
                // _leftDockManager is kept in a field because InitializeReplay and
                // InitializeScript later read and pin its Container size.
                _leftDockManager = DotNetBarManager.LeftDockSite.GetDocumentUIManager();

                // The upper bar is docked first, and the middle and lower bars are then positioned
                // relative to it.
                DevComponents.DotNetBar.Bar dockBar = CreateUpperLeftDockBar();

                _leftDockManager.Dock(dockBar);

                if (!License.Instance.IsReducedELMEVIK)
                {
                    DevComponents.DotNetBar.Bar dockBar2 = CreateMiddleLeftDockBar();
                    // The middle and lower bars are docked below the upper bar in order, giving a
                    // three-part stack on the left. Reduced-ELMEVIK licences get the upper bar only.
                    _leftDockManager.Dock(dockBar, dockBar2, DevComponents.DotNetBar.eDockSide.Bottom);

                    DevComponents.DotNetBar.Bar dockBar3 = CreateLowerLeftDockBar();
                    _leftDockManager.Dock(dockBar2, dockBar3, DevComponents.DotNetBar.eDockSide.Bottom);
                    // The lower bar takes 20 percent of the left dock site height. For example, a
                    // 1000-pixel site gives a 200-pixel lower bar; the cast truncates fractions.
                    _leftDockManager.SetBarHeight(dockBar3, (int) (DotNetBarManager.LeftDockSite.Height*0.2));
                }

                // _rightDockManager is set in every full-mode run, even when no upper right bar is
                // docked, because the replay and script bars are docked through it later.
                _rightDockManager = dotNetBarManager1.RightDockSite.GetDocumentUIManager();
                // The upper right bar appears only when the GDTMadCap incubator option is on and
                // no journal file was given on the command line.
                if (IncubatorOptions.GDTMadCap && string.IsNullOrEmpty(CommandLine.Instance.JournalFile))
                {
                    DevComponents.DotNetBar.Bar dockBar4 = CreateUpperRightDockBar();
                    _rightDockManager.Dock(dockBar4);
                }

                // A Windows major version below 6 means a release before Vista. Only there is
                // OptimizeLayoutRedraw switched on, and only for DockSite controls that are direct
                // children of the form.
                bool optimize = Environment.OSVersion.Version.Major < 6;
                foreach (var control in this.Controls)
                {
                    var dockSite = control as DevComponents.DotNetBar.DockSite;
                    if (dockSite != null)
                        dockSite.OptimizeLayoutRedraw = optimize;
                }

                // disable access to panels for viewer only users. They can be turned on manually after enabling some of the features in settings.
                if (License.Instance.IsViewer)
                {
                    // These lines set Visible on whatever GetPanelItem returns, so they depend on
                    // each listed item having been created by the bar builders above.
                    GetPanelItem(Panel.Layers).Visible = false;
                    GetPanelItem(Panel.Groups).Visible = false;
                    GetPanelItem(Panel.Appearance).Visible = false;
                    GetPanelItem(Panel.Connect).Visible = false;
                    GetPanelItem(Panel.ConnectChat).Visible = false;
                }

                // disable access to panels for ReducedELMEVIK MELMEDEX licenses as well
                if (License.Instance.IsReducedELMEVIK)
                {
                    // A reduced-ELMEVIK licence hides Views and Appearance. A licence that is both
                    // viewer and reduced ends up with the union of both hidden sets.
                    GetPanelItem(Panel.Views).Visible = false;
                    GetPanelItem(Panel.Appearance).Visible = false;
                }

                // Colours are applied only after all bars exist, because SetDockingBarColors makes
                // one pass over DotNetBarManager.Bars.
                SetDockingBarColors();
            }
            else
            {
                // Minimal SR mode creates and initialises the structure and group items without
                // adding them to any bar here. The additional panels come from
                // CreateSrAdditionalPanels, and redraw optimisation is switched off on every dock
                // site whatever the OS version.
                DotNetBarManager.RightDockSite.GetDocumentUIManager();
                structureDockItem = new StructureDockItem();
                structureDockItem.Initialize();
                namedGroupDockItem = new NamedGroupDockItem(this);
                namedGroupDockItem.Initialize();

                CreateSrAdditionalPanels();

                foreach (var control in Controls)
                {
                    var dockSite = control as DevComponents.DotNetBar.DockSite;
                    if (dockSite != null)
                        dockSite.OptimizeLayoutRedraw = false;
                }

                SetDockingBarColors();
            }
        }

        /// <summary>
        /// Any preview bar is undocked from the left site before the docking manager saves its
        /// settings. The undock still happens when there is no docking manager, in which case
        /// nothing is saved.
        /// </summary>
        private void SaveDockingSettings(bool isHiding = false)
        {
            if (previewDockBar != null)
            {
                DotNetBarManager.LeftDockSite.GetDocumentUIManager().UnDock(previewDockBar);
            }

            var dockingManager = MainFormManager.DockingManager;
            if (dockingManager == null)
                return;

            dockingManager.SaveDockingSettings(isHiding);
        }

        /// <summary>
        /// Static, yet it reads namedGroupDockItem. It therefore relies on that field being static
        /// and already set, which does not happen for TorbeFen or ELLEVIA licences.
        /// </summary>
        public static void ActivateGroupTab()
        {
            MainFormManager.DockingManager.ActivateDockItem(namedGroupDockItem);
        }

        /// <summary>
        /// Builds the structure side bar. Its tabs are structure (unless OEM disables it), layer
        /// (unless TorbeFen), selection and groups (unless ELLEVIA or TorbeFen), views, and
        /// boundary conditions (when SpecialResultsTab is on). The structure item is created and
        /// initialised even when its tab is disabled, so structureDockItem, the fallback of
        /// GetPanelItem, is set once this has run.
        /// </summary>
        private DevComponents.DotNetBar.Bar CreateUpperLeftDockBar()
        {
            DevComponents.DotNetBar.Bar bar = MainFormManager.DockingManager.CreateDockingBar("structureViewSideBar",
                Properties.Resources.DockingBarStructureViewTitle,
                DevComponents.DotNetBar.eLayoutType.DockContainer,
                DevComponents.DotNetBar.eDockSide.Left);
            // The bar cannot be docked at the top, at the bottom or in the document area, and it
            // cannot be maximised while floating.
            bar.CanDockTop = false;
            bar.CanDockBottom = false;
            bar.CanDockDocument = false;
            bar.CanMaximizeFloating = false;

            structureDockItem = new StructureDockItem();
            structureDockItem.Initialize();
            if (!OEMConfig.Instance.OEMIsTabDisabled("structure"))
            {
                bar.Items.Add(structureDockItem);
            }

            if (!License.Instance.IsTorbeFen)
            {
                if (!OEMConfig.Instance.OEMIsTabDisabled("layer"))
                {
                    layerDockItem = new LayerDockItem();
                    layerDockItem.Initialize();
                    bar.Items.Add(layerDockItem);
                }
            }

            if (!License.Instance.IsELLEVIA && !License.Instance.IsTorbeFen)
            {
                if (!OEMConfig.Instance.OEMIsTabDisabled("select"))
                {
                    selectionDockItem = new SelectionDockItem();
                    selectionDockItem.Initialize();
                    bar.Items.Add(selectionDockItem);
                }

                if (!OEMConfig.Instance.OEMIsTabDisabled("group"))
                {
                    namedGroupDockItem = new NamedGroupDockItem(this);
                    namedGroupDockItem.Initialize();
                    bar.Items.Add(namedGroupDockItem);
                }
            }

            if (!OEMConfig.Instance.OEMIsTabDisabled("views"))
            {
                namedViewsDockItem = new NamedViewsDockItem(this);
                namedViewsDockItem.Initialize();
                bar.Items.Add(namedViewsDockItem);
            }

            if (IncubatorOptions.SpecialResultsTab)
            {
                boundaryConditionsDockItem = new BoundaryConditionsDockItem(this);
                boundaryConditionsDockItem.Initialize();
                bar.Items.Add(boundaryConditionsDockItem);
            }

            return bar;
        }

        /// <summary>
        /// Same structure bar setup as CreateUpperLeftDockBar, but with the structure tab only.
        /// </summary>
        private DevComponents.DotNetBar.Bar CreateDockBarMinimal()
        {
            DevComponents.DotNetBar.Bar bar = MainFormManager.DockingManager.CreateDockingBar("structureViewSideBar",
                Properties.Resources.DockingBarStructureViewTitle,
                DevComponents.DotNetBar.eLayoutType.DockContainer,
                DevComponents.DotNetBar.eDockSide.Left);
            bar.CanDockTop = false;
            bar.CanDockBottom = false;
            bar.CanDockDocument = false;
            bar.CanMaximizeFloating = false;
            structureDockItem = new StructureDockItem();
            structureDockItem.Initialize();
            if (!OEMConfig.Instance.OEMIsTabDisabled("structure"))
            {
                bar.Items.Add(structureDockItem);
            }
            return bar;
        }

        /// <summary>
        /// Sets the color of the dockingbar according to the theme being used
        /// Assume office 2007 renderer unless we find otherwise
        /// </summary>
        private void SetDockingBarColors()
        {
            // Every guard returns with colours untouched if the active renderer is not an
            // Office2007Renderer, or if it lacks a colour table or a default ribbon tab colour
            // entry.
            var office2007Renderer =
                DevComponents.DotNetBar.Rendering.GlobalManager.Renderer as DevComponents.DotNetBar.Rendering.Office2007Renderer;
            if (office2007Renderer == null)
            {
                return;
            }

            var ct = office2007Renderer.ColorTable;
            if (ct == null)
            {
                return;
            }

            // The ribbon tab colour table is looked up by the string name of
            // eRibbonTabColor.Default.
            var rct = ct.RibbonTabItemColors[DevComponents.DotNetBar.eRibbonTabColor.Default.ToString()];
            if (rct == null)
            {
                return;
            }

            foreach (DevComponents.DotNetBar.Bar bar in DotNetBarManager.Bars)
            {
                // Only dock-container bars that have a tab strip are recoloured.
                if (bar.LayoutType == DevComponents.DotNetBar.eLayoutType.DockContainer && bar.DockTabControl != null)
                {
                    ChangeTabStripColors(bar, rct);
                }
            }
        }

        /// <summary>
        /// Recolours one bar's dock tab strip from the ribbon tab colours, returning early if the
        /// bar, its tab strip or its colour scheme is missing. In the three full ribbon styles only
        /// the selected tab background changes. In any other style the tab strip is made
        /// transparent, and the selected and hover states get gradients taken from the ribbon
        /// colours.
        /// </summary>
        private void ChangeTabStripColors(DevComponents.DotNetBar.Bar bar, DevComponents.DotNetBar.Rendering.Office2007RibbonTabItemColorTable rct)
        {
            if (bar == null)
            {
                return;
            }

            var ts = bar.DockTabControl;
            if (ts == null)
            {
                return;
            }

            var cs = ts.ColorScheme;
            if (cs == null)
            {
                return;
            }

            // Nothing much to do if Full view
            var style = _ribbonPresentation.Style;
            if (style == RibbonStyle.Full || style == RibbonStyle.FullCaption ||
                style == RibbonStyle.FullCaptionQAT)
            {
                cs.TabItemSelectedBackground = rct.Selected.Background.Start;
                return;
            }

            // Make the tabs transparent
            cs.TabItemBorder = Color.Transparent;
            cs.TabItemBorderDark = Color.Transparent;
            cs.TabItemBorderLight = Color.Transparent;
            cs.TabItemBackground = Color.Transparent;
            cs.TabItemBackground2 = Color.Transparent;
            cs.TabItemBackgroundColorBlend.Clear();
            // An angle of 90 gives vertical gradients. Both blend stops, at positions 0 and 1, are
            // transparent, so unselected tabs draw no background.
            cs.TabItemBackgroundGradientAngle = 90;
            cs.TabItemBackgroundColorBlend.Add(new DevComponents.DotNetBar.BackgroundColorBlend(Color.Transparent, 0f));
            cs.TabItemBackgroundColorBlend.Add(new DevComponents.DotNetBar.BackgroundColorBlend(Color.Transparent, 1f));

            // Non-selected tab's color
            cs.TabItemText = rct.Default.Text;

            // Selected tab's color
            var tir = rct.Selected.Background;
            cs.TabItemSelectedBackgroundColorBlend.Clear();
            cs.TabItemSelectedBackgroundGradientAngle = 90;
            // The selected tab blends from the ribbon's Start colour at the top (0) to End at the
            // bottom (1). The hover blend below runs the other way, from End to Start.
            cs.TabItemSelectedBackgroundColorBlend.Add(new DevComponents.DotNetBar.BackgroundColorBlend(tir.Start, 0f));
            cs.TabItemSelectedBackgroundColorBlend.Add(new DevComponents.DotNetBar.BackgroundColorBlend(tir.End, 1f));

            cs.TabItemSelectedBorder = rct.Selected.OuterBorder.Start;
            cs.TabItemSelectedBorderDark = Color.Transparent;
            cs.TabItemSelectedBorderLight = rct.Selected.Background.Start;
            cs.TabItemSelectedText = rct.Selected.Text;

            // MouseOver tab's color
            var tirm = rct.MouseOver.Background;
            // An alpha of 80 out of 255 makes the hover highlight border white at about 31 percent
            // opacity.
            cs.TabItemHotBorderLight = Color.FromArgb(80, Color.White);
            cs.TabItemHotBackgroundColorBlend.Clear();
            cs.TabItemHotBackgroundGradientAngle = 90;
            cs.TabItemHotBackgroundColorBlend.Add(new DevComponents.DotNetBar.BackgroundColorBlend(tirm.End, 0f));
            cs.TabItemHotBackgroundColorBlend.Add(new DevComponents.DotNetBar.BackgroundColorBlend(tirm.Start, 1f));
            cs.TabItemHotText = rct.MouseOver.Text;

            // Other colors
            bar.BackColor = rct.Selected.OuterBorder.Start;
        }

        /// <summary>
        /// TorbeFen licences put properties, layer and camera items here instead of tool options,
        /// and return early. This means the layer item is created here rather than in the upper
        /// bar.
        /// </summary>
        private DevComponents.DotNetBar.Bar CreateMiddleLeftDockBar()
        {
            DevComponents.DotNetBar.Bar bar = MainFormManager.DockingManager.CreateDockingBar("toolOptionsSideBar",
                Properties.Resources.DockingBarToolOptionsTitle,
                DevComponents.DotNetBar.eLayoutType.DockContainer,
                DevComponents.DotNetBar.eDockSide.Left);
            bar.CanDockTop = false;
            bar.CanDockBottom = false;
            bar.CanDockDocument = false;
            bar.CanMaximizeFloating = false;
            if (License.Instance.IsTorbeFen)
            {
                propertiesDockItem = new PropertiesDockItem();
                propertiesDockItem.Initialize();
                bar.Items.Add(propertiesDockItem);

                layerDockItem = new LayerDockItem();
                layerDockItem.Initialize();
                bar.Items.Add(layerDockItem);

                cameraOptionsDockItem = new CameraOptionsDockItem();
                cameraOptionsDockItem.Initialize();
                bar.Items.Add(cameraOptionsDockItem);

                return bar;
            }

            // For licences other than TorbeFen, the order is tool options, then the two meshing
            // items (only when meshing integration and embedded mode are both on), then camera
            // options.
            toolOptionsDockItem = new ToolOptionsDockItem();
            toolOptionsDockItem.Initialize();
            bar.Items.Add(toolOptionsDockItem);

            if (IncubatorOptions.MelmedexMeshingIntegration && ApplicationHelper.Instance.IsEmbedded)
            {
                // Both meshing items are hidden before Initialize and added to the bar hidden, so
                // their tabs do not show until something sets Visible.
                meshVisibilityDockItem = new MeshingDisplayOptionsDockItem();
                meshVisibilityDockItem.Visible = false;
                meshVisibilityDockItem.Initialize();
                bar.Items.Add(meshVisibilityDockItem);

                meshMetricOptionsDockItem = new MeshMetricOptionsDockItem();
                meshMetricOptionsDockItem.Visible = false;
                meshMetricOptionsDockItem.Initialize();
                bar.Items.Add(meshMetricOptionsDockItem);
            }
            cameraOptionsDockItem = new CameraOptionsDockItem();
            cameraOptionsDockItem.Initialize();
            bar.Items.Add(cameraOptionsDockItem);

            return bar;
        }

        /// <summary>
        /// TorbeFen licences swap in tool options and selection here. Properties is placed in the
        /// middle bar instead.
        /// </summary>
        private DevComponents.DotNetBar.Bar CreateLowerLeftDockBar()
        {
            DevComponents.DotNetBar.Bar bar = MainFormManager.DockingManager.CreateDockingBar("propertiesSideBar",
                Properties.Resources.DockingBarPropertiesTitle,
                DevComponents.DotNetBar.eLayoutType.DockContainer,
                DevComponents.DotNetBar.eDockSide.Left);
            bar.CanDockTop = false;
            bar.CanDockBottom = false;
            bar.CanDockDocument = false;
            bar.CanMaximizeFloating = false;
            if (License.Instance.IsTorbeFen)
            {
                toolOptionsDockItem = new ToolOptionsDockItem();
                toolOptionsDockItem.Initialize();
                bar.Items.Add(toolOptionsDockItem);

                selectionDockItem = new SelectionDockItem();
                selectionDockItem.Initialize();
                bar.Items.Add(selectionDockItem);
                return bar;
            }

            // Outside TorbeFen, the appearance and connect items only exist when the licence is
            // not Wellaria. ShowConnectDockItem checks for null because of this.
            propertiesDockItem = new PropertiesDockItem();
            propertiesDockItem.Initialize();

            bar.Items.Add(propertiesDockItem);

            // The snippet tab is added only when the SnippetRibbonTab incubator option is on.
            if (IncubatorOptions.SnippetRibbonTab)
            {
                snippetDockItem = new SnippetDockItem();
                snippetDockItem.Initialize();
                bar.Items.Add(snippetDockItem);
            }

            if (!License.Instance.IsWellaria)
            {
                appearanceDockItem = new AppearanceDockItem();
                appearanceDockItem.Initialize();
                bar.Items.Add(appearanceDockItem);
                connectDockItem = new ConnectDockItem();
                connectDockItem.Initialize();
                // Both connect items start hidden. ShowConnectDockItem is what reveals
                // connectDockItem later.
                connectDockItem.Visible = false;
                bar.Items.Add(connectDockItem);
                connectChatDockItem = new ConnectChatDockItem();
                connectChatDockItem.Initialize();
                connectChatDockItem.Visible = false;
                bar.Items.Add(connectChatDockItem);
            }
            return bar;
        }

        /// <summary>
        /// Creates a bar with eDockSide.None at initLocation and the given size. MinimumSize is set
        /// to that same size, so the user cannot shrink it below its starting size. The bar starts
        /// hidden and becomes visible only when a dockItem is passed and that item is visible.
        /// RecalcSize and RecalcLayout apply the size and contents before the bar is returned.
        /// </summary>
        private DevComponents.DotNetBar.Bar CreateFloatingDockBar(string name, string title, Point initLocation, Size size, PanelDockItem dockItem = null)
        {
            DevComponents.DotNetBar.Bar bar = MainFormManager.DockingManager.CreateDockingBar(name, title, DevComponents.DotNetBar.eLayoutType.DockContainer, DevComponents.DotNetBar.eDockSide.None);
            bar.CanDockTop = false;
            bar.CanDockBottom = false;
            bar.CanDockDocument = false;
            bar.CanMaximizeFloating = false;
            bar.CanUndock = true; //Do not delete. This is needed for saving the window sizes
            bar.CanTearOffTabs = false;
            bar.Location = initLocation;
            bar.SaveLayoutChanges = true; //Do not delete. This is needed for saving the window sizes
            bar.Size = size;
            bar.MinimumSize = size;
            bar.Visible = false;

            if (ApplicationHelper.Instance.SpecialResultsActive)
            {
                // When special results are active, the caption text uses the minimal theme's
                // control text colour.
                bar.CaptionForeColor = MinimalColors.ControlText;
            }

            if (dockItem != null)
            {
                bar.Items.Add(dockItem);
                if (dockItem.Visible)
                {
                    bar.Visible = true;
                }
            }

            bar.RecalcSize();
            bar.RecalcLayout();

            return bar;
        }

        /// <summary>
        /// Applies the saved tab visibility to each Panel value except None. Null items and the
        /// script editor item are skipped, so saved settings never govern the script editor.
        /// GetPanelItem maps some values to the same item, so such an item may be set more than
        /// once, with the same result each time.
        /// </summary>
        private void UpdateDockItemVisibilityFromSettings()
        {
            foreach (Panel panel in Enum.GetValues(typeof(Panel)).Cast<Panel>())
            {
                if (panel == Panel.None)
                    continue;

                var dockItem = GetPanelItem(panel);

                if (dockItem == null) continue;
                if (dockItem is ScriptEditorDockItem) continue;

                dockItem.Visible = IsPanelVisibleInSettings(dockItem);
            }
        }

        /// <summary>
        /// Looks up the item's Name in CustomizedPanelTabs. A stored value goes through bool.Parse,
        /// so it must read "true" or "false" in any letter case, or a FormatException is thrown.
        /// For example, a stored "False" hides the tab, and a missing key leaves it visible.
        /// </summary>
        private bool IsPanelVisibleInSettings(PanelDockItem panel)
        {
            string value;
            bool visible;
            if (UserSettings.Default.CustomizedPanelTabs.TryGetValue(panel.Name, out value))
            {
                visible = bool.Parse(value);
            }
            else
            {
                visible = true; // Visible by default
            }
            return visible;
        }

        /// <summary>
        /// Makes the connect item visible and shows the bar that holds the properties item, which
        /// is the same bar as the connect item outside TorbeFen. It then activates the connect
        /// item. Finally it looks up the container item named "connectDockItem" and makes that
        /// visible too, returning quietly if no such item is found.
        /// </summary>
        public void ShowConnectDockItem()
        {
            if (connectDockItem == null) return;

            connectDockItem.Visible = true;
            var dockingManager = MainFormManager.DockingManager;
            var ownerBar = dockingManager.GetBar(GetPanelItem(Panel.Properties));
            if (ownerBar != null)
            {
                ownerBar.Visible = true;
            }
            dockingManager.ActivateDockItem(connectDockItem);

            DevComponents.DotNetBar.Bar bar;
            int index;
            var dockItem = dockingManager.GetDockContainerItem("connectDockItem", out bar, out index);

            if (dockItem == null) return;

            dockItem.Visible = true;
        }

        /// <summary>
        /// Delegates to HideDockItem with the help dock item field.
        /// </summary>
        public void HideHelpDockItem()
        {
            HideDockItem(helpDockItem);
        }

        public static void InitializeReplay()
        {
            // SuspendGraphics holds the session's graphics until the using block ends, so the bars
            // are docked and resized without intermediate redraws.
            using (Session.Current.SuspendGraphics())
            {
                FeatureTrackEditorViewModel.Instance.CompleteInitialization();

                Size minSize = _leftDockManager.Container.MinimumSize;
                // The left container's minimum size is pinned to its current size while the right
                // bars dock, so docking cannot shrink it. The saved minimum is restored
                // afterwards.
                _leftDockManager.Container.MinimumSize = _leftDockManager.Container.Size;

                DevComponents.DotNetBar.Bar replayBar = CreateRightReplayDockBar();
                _rightDockManager.Dock(replayBar);
                // The replay bar is 325 pixels wide. The bar below it gets 22 percent of the right
                // dock site height; for example, a 900-pixel site gives 198 pixels.
                _rightDockManager.SetBarWidth(replayBar, 325);

                DevComponents.DotNetBar.Bar dockBar = CreateLowerRightDockBar();
                _rightDockManager.Dock(replayBar, dockBar, DevComponents.DotNetBar.eDockSide.Bottom);
                _rightDockManager.SetBarHeight(dockBar, (int)(DotNetBarManager.RightDockSite.Height * 0.22));

                _replayInitialized = true;

                _leftDockManager.Container.MinimumSize = minSize;
                // Clearing the minimum sizes after docking lets the user shrink both bars freely.
                // The lower bar's maximum size follows the replay bar's.
                replayBar.MinimumSize = new Size(0, 0);
                dockBar.MinimumSize = new Size(0, 0);
                dockBar.MaximumSize = replayBar.MaximumSize;
            }
        }

        public void InitializeScript()
        {
            using (Session.Current.SuspendGraphics())
            {
                // In minimal SR mode the script panels are floating instead, and the method
                // returns before _scriptInitialized is set.
                if (MinimalHelper.Instance.IsMinimalSr)
                {
                    CreateSrFloatingScriptPanels();
                    return;
                }

                Size minSize = _leftDockManager.Container.MinimumSize;
                _leftDockManager.Container.MinimumSize = _leftDockManager.Container.Size;

                DevComponents.DotNetBar.Bar scriptBar = CreateRightScriptDockBar();
                _rightDockManager.Dock(scriptBar);
                // The script bar is 500 pixels wide, and the console below it gets 22 percent of
                // the right dock site height.
                _rightDockManager.SetBarWidth(scriptBar, 500);

                DevComponents.DotNetBar.Bar consoleBar = CreateRightConsoleDockBar();
                _rightDockManager.Dock(scriptBar, consoleBar, DevComponents.DotNetBar.eDockSide.Bottom);
                _rightDockManager.SetBarHeight(consoleBar, (int)(dotNetBarManager1.RightDockSite.Height * 0.22));

                _leftDockManager.Container.MinimumSize = minSize;
                scriptBar.MinimumSize = new Size(0, 0);
                consoleBar.MinimumSize = new Size(0, 0);
                consoleBar.MaximumSize = scriptBar.MaximumSize;

                _scriptInitialized = true;

                _leftDockManager.Container.MinimumSize = minSize;
                scriptBar.MinimumSize = new Size(0, 0);
                consoleBar.MinimumSize = new Size(0, 0);
            }
        }
    }
}
