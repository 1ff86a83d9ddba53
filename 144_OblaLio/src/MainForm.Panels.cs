/*
 * Manages the main form's dockable panels: it reports and sets the mesh, metric and camera panels'
 * visibility, and in embedded mode it keeps separate flags in place of the dock items' own Visible
 * state. In the minimal special-results layout it creates the properties, named views, layer,
 * appearance and camera dock items on demand. It hosts them on floating bars, either found by name
 * among the docking manager's bars or newly created, and stores their shown state as
 * "True"/"False" strings in UserSettings.Default.CustomizedPanelTabs. CreateSrAdditionalPanels has
 * to run before SetInitialSrPanelVisibility, which skips any item that is still null. The rest of
 * the file maps Panel values to dock items for showing, content swapping and custom panels that
 * join a companion panel's bar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.UserInterface;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using DevComponents.Editors;
using DevComponents.Editors.IntegratedEditor;
using Unity;
using OblaLio.Scripting;
using OblaLio.Core;
using OblaLio.UICommands;
using DevComponents.DotNetBar.Layout;
using OblaLio.Components;
using OblaLio.Geometry;
using OblaLio.Ribbon;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using OblaLio.Commands;
using OblaLio.Properties;

namespace OblaLio
{
    public partial class MainForm : Office2007RibbonForm, IMainFormManager, IJournalAdapter, IHelpSystem, IStatusText, INotifyDisposed, ILoupe, IScreenKeys, IRadialMenu, IMainForm
    {
        IDockingManager IMainFormManager.DockingManager => dockingManager;
        /// <summary>
        /// Goes through the static Instance, so it only works once Instance refers to a form.
        /// </summary>
        public static DotNetBarManager DotNetBarManager => Instance.dotNetBarManager1;

        /// <summary>
        /// In embedded mode the dock item's own Visible is ignored and meshVisibilityWhenEmbedded
        /// stands in for it; a null dock item reads as false in either mode.
        /// </summary>
        public bool MeshVisibilityDockItemVisible
        {
            get
            {
                if (ApplicationHelper.Instance.IsEmbedded)
                {
                    return meshVisibilityDockItem != null && meshVisibilityWhenEmbedded;
                }
                return meshVisibilityDockItem != null && meshVisibilityDockItem.Visible;
            }
        }

        /// <summary>
        /// Same rule as MeshVisibilityDockItemVisible: in embedded mode the flag is read instead of
        /// the dock item's Visible, and a null item reads false.
        /// </summary>
        public bool MeshMetricOptionsDockItemVisible
        {
            get
            {
                if (ApplicationHelper.Instance.IsEmbedded)
                {
                    return meshMetricOptionsDockItem != null && meshMetricOptionsWhenEmbedded;
                }
                return meshMetricOptionsDockItem != null && meshMetricOptionsDockItem.Visible;
            }
        }

        /// <summary>
        /// Unlike the other two, this property can be set; reading follows the same embedded-flag
        /// rule.
        /// </summary>
        public bool CameraOptionsDockItemVisible
        {
            get
            {
                if (ApplicationHelper.Instance.IsEmbedded)
                {
                    return cameraOptionsDockItem != null && cameraOptionsDockItemVisibleEmbedded;
                }
                return cameraOptionsDockItem != null && cameraOptionsDockItem.Visible;
            }
            set
            {
                // In special-results mode ShowSrCameraPanel takes over entirely, and it creates
                // the dock item if it is missing; the normal path below does nothing when the item
                // is null.
                if (ApplicationHelper.Instance.SpecialResultsActive)
                {
                    ShowSrCameraPanel(value);
                    return;
                }
                if (cameraOptionsDockItem == null)
                {
                    return;
                }
                // Embedded mode only records the wish in the flag and leaves the dock item
                // untouched.
                if (ApplicationHelper.Instance.IsEmbedded)
                {
                    cameraOptionsDockItemVisibleEmbedded = value;
                }
                else
                {
                    cameraOptionsDockItem.Visible = value;
                    // The bar itself is shown or hidden only when its caption equals this item's
                    // text, so a bar currently titled after another tab stays as it is.
                    if (cameraOptionsDockItem.IsOnBar)
                    {
                        var bar = cameraOptionsDockItem.ContainerControl as Bar;
                        bar.RecalcLayout();
                        cameraOptionsDockItem.Selected = true;
                        if (bar.Text == cameraOptionsDockItem.Text)
                        {
                            bar.Visible = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the camera item if needed, sets its visibility and stored setting, then makes
        /// sure it sits on a bar named "cameraOptionsDockBar". That bar is one the docking manager
        /// already holds or a new floating one. Finally it shows or hides the bar under the same
        /// caption rule as the CameraOptionsDockItemVisible setter.
        /// </summary>
        private void ShowSrCameraPanel(bool visible)
        {
            if (cameraOptionsDockItem == null)
            {
                cameraOptionsDockItem = new CameraOptionsDockItem();
                cameraOptionsDockItem.Initialize();
                var minimumSize = new Size(220, 250);
                cameraOptionsDockItem.MinimumSize = minimumSize;
                cameraOptionsDockItem.Size = minimumSize;
                cameraOptionsDockItem.CanClose = eDockContainerClose.Yes;
                // The handler calls back into this method with the item's new visibility, but only
                // in minimal special-results mode.
                cameraOptionsDockItem.VisibleChanged += srCameraPanelDockItem_VisibleChanged;
            }
            cameraOptionsDockItem.Visible = visible;

            // The stored entry is rewritten only when it exists and disagrees; with no entry,
            // nothing is added. Example: stored "False" and visible true gives the key removed and
            // re-added as "True".
            if (UserSettings.Default.CustomizedPanelTabs.TryGetValue(cameraOptionsDockItem.Name, out var value) && Convert.ToBoolean(value) != visible)
            {
                var settings = UserSettings.Default.CustomizedPanelTabs;
                if (settings.ContainsKey(cameraOptionsDockItem.Name))
                {
                    settings.Remove(cameraOptionsDockItem.Name);
                }
                settings.Add(cameraOptionsDockItem.Name, visible.ToString());
                UserSettings.Default.CustomizedPanelTabs = settings;
            }

            var cameraOptionsDockBar = default(Bar);

            // An item already hosted on a bar reuses that bar; otherwise the docking manager's
            // bars are searched for one carrying the fixed name.
            if (cameraOptionsDockItem.IsOnBar)
            {
                cameraOptionsDockBar = cameraOptionsDockItem.ContainerControl as Bar;
            }
            else
            {
                Bar cameraOptionsDockBarCandidate = null;

                foreach (Bar bar in dockingManager.Bars)
                {
                    if (bar.Name == "cameraOptionsDockBar")
                    {
                        cameraOptionsDockBarCandidate = bar;
                        // A found bar is limited to no top, bottom or document docking, cannot be
                        // maximized while floating, may be undocked and starts hidden until the
                        // caption check at the end.
                        cameraOptionsDockBarCandidate.CanDockTop = false;
                        cameraOptionsDockBarCandidate.CanDockBottom = false;
                        cameraOptionsDockBarCandidate.CanDockDocument = false;
                        cameraOptionsDockBarCandidate.CanMaximizeFloating = false;
                        cameraOptionsDockBarCandidate.CanUndock = true;
                        cameraOptionsDockBarCandidate.SaveLayoutChanges = true;
                        cameraOptionsDockBarCandidate.Visible = false;

                        if (ApplicationHelper.Instance.SpecialResultsActive)
                        {
                            cameraOptionsDockBarCandidate.CaptionForeColor = MinimalColors.ControlText;
                        }

                        // The item is added only if the bar does not hold it yet, and the caption
                        // is taken over only in that case.
                        if (cameraOptionsDockBarCandidate.GetItem(cameraOptionsDockItem.Name) == null)
                        {
                            cameraOptionsDockBarCandidate.Items.Add(cameraOptionsDockItem);
                            cameraOptionsDockBarCandidate.Text = cameraOptionsDockItem.Text;
                        }

                        break;
                    }
                }

                // With no bar found, a floating one is created at two-thirds of the form width and
                // 100 pixels down, converted to screen coordinates. For a form 1200 wide that is
                // client point (800, 100).
                cameraOptionsDockBar = cameraOptionsDockBarCandidate ?? CreateFloatingDockBar("cameraOptionsDockBar", OblaLio.Properties.Resources.CameraOptionsGeneral, PointToScreen(new Point(Width * 2 / 3, 100)), new Size(200, 250), cameraOptionsDockItem);

                // Closing the bar hides the item and whatever bar contains it at that moment.
                cameraOptionsDockBar.Closing +=
                    (o, e) =>
                    {
                        cameraOptionsDockItem.Visible = false;

                        var bar = cameraOptionsDockItem.ContainerControl as Bar;
                        if (bar != null)
                        {
                            bar.Visible = false;
                        }
                    };

                cameraOptionsDockBar.RecalcSize();
            }

            cameraOptionsDockBar.RecalcLayout();
            cameraOptionsDockItem.Selected = true;
            // Same caption rule as in the setter: the bar follows the requested visibility only
            // while titled after the camera item.
            if (cameraOptionsDockBar.Text == cameraOptionsDockItem.Text)
            {
                cameraOptionsDockBar.Visible = visible;
            }
        }

        /// <summary>
        /// Outside minimal special-results mode visibility changes are ignored; inside it they are
        /// fed back into ShowSrCameraPanel so the bar and the stored setting follow the item.
        /// </summary>
        private void srCameraPanelDockItem_VisibleChanged(object sender, EventArgs eventArgs)
        {
            if (!MinimalHelper.Instance.IsMinimalSr)
            {
                return;
            }

            var panelDockItem = sender as PanelDockItem;
            if (panelDockItem == null)
            {
                return;
            }

            ShowSrCameraPanel(panelDockItem.Visible);
        }

        /// <summary>
        /// Creates each of the five special-results dock items only when its field is null, all
        /// hidden with a 220 by 250 minimum size. Nothing is placed on a bar here; that happens
        /// when visibility changes or in SetInitialSrPanelVisibility. The camera item gets its own
        /// handler, and the other four share srPanelDockItem_VisibleChanged.
        /// </summary>
        private void CreateSrAdditionalPanels()
        {
            if (propertiesDockItem == null)
            {
                propertiesDockItem = new PropertiesDockItem();
                propertiesDockItem.Initialize();
                var minimumSize = new Size(220, 250);
                propertiesDockItem.MinimumSize = minimumSize;
                propertiesDockItem.Size = minimumSize;
                propertiesDockItem.CanClose = eDockContainerClose.Yes;
                propertiesDockItem.Visible = false;
                propertiesDockItem.VisibleChanged += srPanelDockItem_VisibleChanged;
            }

            if (namedViewsDockItem == null)
            {
                namedViewsDockItem = new NamedViewsDockItem(this);
                namedViewsDockItem.Initialize();
                var minimumSize = new Size(220, 250);
                namedViewsDockItem.MinimumSize = minimumSize;
                namedViewsDockItem.Size = minimumSize;
                namedViewsDockItem.CanClose = eDockContainerClose.Yes;
                namedViewsDockItem.Visible = false;
                namedViewsDockItem.VisibleChanged += srPanelDockItem_VisibleChanged;
            }

            if (layerDockItem == null)
            {
                layerDockItem = new LayerDockItem();
                layerDockItem.Initialize();
                var minimumSize = new Size(220, 250);
                layerDockItem.MinimumSize = minimumSize;
                layerDockItem.Size = minimumSize;
                layerDockItem.CanClose = eDockContainerClose.Yes;
                layerDockItem.Visible = false;
                layerDockItem.VisibleChanged += srPanelDockItem_VisibleChanged;
            }

            if (appearanceDockItem == null)
            {
                appearanceDockItem = new AppearanceDockItem();
                appearanceDockItem.Initialize();
                var minimumSize = new Size(220, 250);
                appearanceDockItem.MinimumSize = minimumSize;
                appearanceDockItem.Size = minimumSize;
                appearanceDockItem.CanClose = eDockContainerClose.Yes;
                appearanceDockItem.Visible = false;
                appearanceDockItem.VisibleChanged += srPanelDockItem_VisibleChanged;
            }

            if (cameraOptionsDockItem == null)
            {
                cameraOptionsDockItem = new CameraOptionsDockItem();
                cameraOptionsDockItem.Initialize();
                var minimumSize = new Size(220, 250);
                cameraOptionsDockItem.MinimumSize = minimumSize;
                cameraOptionsDockItem.Size = minimumSize;
                cameraOptionsDockItem.CanClose = eDockContainerClose.Yes;
                cameraOptionsDockItem.Visible = false;
                cameraOptionsDockItem.VisibleChanged += srCameraPanelDockItem_VisibleChanged;
            }
        }

        /// <summary>
        /// Restores each existing item's stored visibility and attaches shown items to the shared
        /// bar, then lets UpdateSrAdditionalPanelsBarVisibility decide whether that bar shows.
        /// </summary>
        public void SetInitialSrPanelVisibility()
        {
            var settings = UserSettings.Default.CustomizedPanelTabs;

            if (propertiesDockItem != null)
            {
                settings.TryGetValue(propertiesDockItem.Name, out var value);
                // A missing or empty entry hides the item; "True" shows it. The explicit attach
                // below runs even outside minimal special-results mode, where the VisibleChanged
                // handler would return early.
                propertiesDockItem.Visible = !string.IsNullOrEmpty(value) && Convert.ToBoolean(value);
                if (propertiesDockItem.Visible)
                {
                    VerifyPanelDockItemIsAssociatedWithBar(propertiesDockItem);
                }
            }

            if (namedViewsDockItem != null)
            {
                settings.TryGetValue(namedViewsDockItem.Name, out var value);
                namedViewsDockItem.Visible = !string.IsNullOrEmpty(value) && Convert.ToBoolean(value);
                if (namedViewsDockItem.Visible)
                {
                    VerifyPanelDockItemIsAssociatedWithBar(namedViewsDockItem);
                }
            }

            if (layerDockItem != null)
            {
                settings.TryGetValue(layerDockItem.Name, out var value);
                layerDockItem.Visible = !string.IsNullOrEmpty(value) && Convert.ToBoolean(value);
                if (layerDockItem.Visible)
                {
                    VerifyPanelDockItemIsAssociatedWithBar(layerDockItem);
                }
            }

            if (appearanceDockItem != null)
            {
                settings.TryGetValue(appearanceDockItem.Name, out var value);
                appearanceDockItem.Visible = !string.IsNullOrEmpty(value) && Convert.ToBoolean(value);
                if (appearanceDockItem.Visible)
                {
                    VerifyPanelDockItemIsAssociatedWithBar(appearanceDockItem);
                }
            }

            if (cameraOptionsDockItem != null)
            {
                settings.TryGetValue(cameraOptionsDockItem.Name, out var value);
                // The camera item is only acted on when stored as shown; a stored "False" leaves
                // it in its current state, and the call always passes true.
                if (!string.IsNullOrEmpty(value) && Convert.ToBoolean(value))
                {
                    ShowSrCameraPanel(Convert.ToBoolean(value));
                }
            }

            UpdateSrAdditionalPanelsBarVisibility();
        }

        /// <summary>
        /// Runs when the shared bar closes. It hides the four panels on that bar and records
        /// "False" for those whose stored entry said otherwise, then hides the bar. The camera
        /// panel has its own bar and is not touched.
        /// </summary>
        private void HideSrAdditionalPanels()
        {
            var settings = UserSettings.Default.CustomizedPanelTabs;

            if (propertiesDockItem != null)
            {
                propertiesDockItem.Visible = false;
                // Entries that do not exist yet are not created here, matching ShowSrCameraPanel's
                // rule.
                if (UserSettings.Default.CustomizedPanelTabs.TryGetValue(propertiesDockItem.Name, out var value) && Convert.ToBoolean(value) != propertiesDockItem.Visible)
                {
                    if (settings.ContainsKey(propertiesDockItem.Name))
                    {
                        settings.Remove(propertiesDockItem.Name);
                    }
                    settings.Add(propertiesDockItem.Name, propertiesDockItem.Visible.ToString());
                }
            }

            if (namedViewsDockItem != null)
            {
                namedViewsDockItem.Visible = false;
                if (UserSettings.Default.CustomizedPanelTabs.TryGetValue(namedViewsDockItem.Name, out var value) && Convert.ToBoolean(value) != namedViewsDockItem.Visible)
                {
                    if (settings.ContainsKey(namedViewsDockItem.Name))
                    {
                        settings.Remove(namedViewsDockItem.Name);
                    }
                    settings.Add(namedViewsDockItem.Name, namedViewsDockItem.Visible.ToString());
                }
            }

            if (layerDockItem != null)
            {
                layerDockItem.Visible = false;
                if (UserSettings.Default.CustomizedPanelTabs.TryGetValue(layerDockItem.Name, out var value) && Convert.ToBoolean(value) != layerDockItem.Visible)
                {
                    if (settings.ContainsKey(layerDockItem.Name))
                    {
                        settings.Remove(layerDockItem.Name);
                    }
                    settings.Add(layerDockItem.Name, layerDockItem.Visible.ToString());
                }
            }

            if (appearanceDockItem != null)
            {
                appearanceDockItem.Visible = false;
                if (UserSettings.Default.CustomizedPanelTabs.TryGetValue(appearanceDockItem.Name, out var value) && Convert.ToBoolean(value) != appearanceDockItem.Visible)
                {
                    if (settings.ContainsKey(appearanceDockItem.Name))
                    {
                        settings.Remove(appearanceDockItem.Name);
                    }
                    settings.Add(appearanceDockItem.Name, appearanceDockItem.Visible.ToString());
                }
            }

            // The edited dictionary is written back once, after all four panels are handled.
            UserSettings.Default.CustomizedPanelTabs = settings;

            if (srAdditionalPanelsBar != null)
            {
                srAdditionalPanelsBar.Visible = false;
            }
        }

        /// <summary>
        /// Only in minimal special-results mode, and only for PanelDockItem senders, is a
        /// visibility change turned into a bar placement.
        /// </summary>
        private void srPanelDockItem_VisibleChanged(object sender, EventArgs eventArgs)
        {
            if (!MinimalHelper.Instance.IsMinimalSr)
            {
                return;
            }

            if (!(sender is PanelDockItem panelDockItem))
            {
                return;
            }

            VerifyPanelDockItemIsAssociatedWithBar(panelDockItem);
        }

        /// <summary>
        /// An item already on a bar only updates that bar's caption, and only when it is the
        /// selected tab. Otherwise it is put on the shared additional-panels bar. That bar is found
        /// by name the first time or created floating, and the selected panel's text becomes its
        /// caption.
        /// </summary>
        private void VerifyPanelDockItemIsAssociatedWithBar(PanelDockItem panel)
        {
            if (panel.IsOnBar)
            {
                var bar = panel.ContainerControl as Bar;
                if (panel.Selected)
                {
                    bar.Text = panel.Text;
                }
            }
            else
            {
                // First-time branch: the field is still null, so a bar has to be found or created
                // before the panel can join it.
                if (srAdditionalPanelsBar == null)
                {
                    Bar srAdditionalPanelsBarCandidate = null;

                    foreach (Bar bar in dockingManager.Bars)
                    {
                        if (bar.Name == "srAdditionalPanelsDockBar")
                        {
                            srAdditionalPanelsBarCandidate = bar;
                            srAdditionalPanelsBarCandidate.CanDockTop = false;
                            srAdditionalPanelsBarCandidate.CanDockBottom = false;
                            srAdditionalPanelsBarCandidate.CanDockDocument = false;
                            srAdditionalPanelsBarCandidate.CanMaximizeFloating = false;
                            srAdditionalPanelsBarCandidate.CanUndock = true;
                            srAdditionalPanelsBarCandidate.SaveLayoutChanges = true;
                            srAdditionalPanelsBarCandidate.Visible = false;

                            if (srAdditionalPanelsBarCandidate.GetItem(panel.Name) == null)
                            {
                                srAdditionalPanelsBarCandidate.Items.Add(panel);
                            }

                            if (panel.Selected)
                            {
                                srAdditionalPanelsBarCandidate.Text = panel.Text;
                            }

                            break;
                        }
                    }

                    // The created bar sits below the camera bar: two-thirds of the form width and
                    // 370 pixels down, so a form 900 wide gives client point (600, 370).
                    srAdditionalPanelsBar = srAdditionalPanelsBarCandidate ?? CreateFloatingDockBar("srAdditionalPanelsDockBar", panel.Text, PointToScreen(new Point(Width * 2 / 3, 370)), new Size(200, 250), panel);

                    // This branch runs only while the field is null, so the Closing handler is
                    // attached once per bar assigned to the field.
                    srAdditionalPanelsBar.Closing += (o, e) => HideSrAdditionalPanels();

                    // A found bar was hidden above, so it is shown here only if the panel that
                    // triggered this call is visible.
                    if (panel.Visible)
                    {
                        srAdditionalPanelsBar.Visible = true;
                    }
                }
                else
                {
                    // Later panels join the existing bar as further tabs; GetItem prevents adding
                    // the same item twice.
                    if (srAdditionalPanelsBar.GetItem(panel.Name) == null)
                    {
                        srAdditionalPanelsBar.Items.Add(panel);
                    }

                    if (panel.Selected)
                    {
                        srAdditionalPanelsBar.Text = panel.Text;
                    }
                }

                srAdditionalPanelsBar.RecalcSize();
                srAdditionalPanelsBar.RecalcLayout();
            }
        }
        
        /// <summary>
        /// Shows the shared bar when at least one of the properties, layer, named views or
        /// appearance items is visible; the camera item is not counted. It does nothing outside
        /// minimal special-results mode or before the bar exists.
        /// </summary>
        public void UpdateSrAdditionalPanelsBarVisibility()
        {
            if (!MinimalHelper.Instance.IsMinimalSr || srAdditionalPanelsBar == null)
            {
                return;
            }

            var value = (propertiesDockItem != null && propertiesDockItem.Visible) ||
                        (layerDockItem != null && layerDockItem.Visible) ||
                        (namedViewsDockItem != null && namedViewsDockItem.Visible) ||
                        (appearanceDockItem != null && appearanceDockItem.Visible);

            srAdditionalPanelsBar.Visible = value;
            dockingManager.InitializeDocumentBar(srAdditionalPanelsBar);

            // The tab strip is forced visible only when the bar holds more than one tab.
            if (srAdditionalPanelsBar.DockTabControl != null && srAdditionalPanelsBar.DockTabControl.Tabs.Count > 1)
            {
                srAdditionalPanelsBar.DockTabControl.Visible = true;
            }

            srAdditionalPanelsBar.RecalcLayout();
        }


        #region Script

        /// <summary>
        /// Returns without setting _scriptInitialized for view-only licenses, and in embedded mode
        /// when FullEmbedding.ShowScriptEditor is false; the condition reduces to exactly those two
        /// cases.
        /// </summary>
        private void CreateSrFloatingScriptPanels()
        {
            if (License.Instance.IsViewOnly || (ApplicationHelper.Instance.IsEmbedded && (!ApplicationHelper.Instance.IsEmbedded || !FullEmbedding.ShowScriptEditor)))
            {
                return;
            }

            // The script item is created once, with a larger 500 by 550 minimum than the
            // special-results panels.
            if (scriptIDEDockItem == null)
            {
                scriptIDEDockItem = new ScriptIDEDockItem(this);
                scriptIDEDockItem.Initialize();
                var minimumSize = new Size(500, 550);
                scriptIDEDockItem.MinimumSize = minimumSize;
                scriptIDEDockItem.Size = minimumSize;
                scriptIDEDockItem.CanClose = eDockContainerClose.Yes;
            }

            // The floating bar is placed at two-thirds of the form width and 100 pixels down, like
            // the camera bar.
            var floatingDockBar = CreateFloatingDockBar(RightScriptBarName, "Script", PointToScreen(new Point(Width*2/3, 100)), new Size(500, 400), scriptIDEDockItem);
            floatingDockBar.TabStop = false;
            floatingDockBar.MinimumSize = new Size(0, 0);
            // Unlike the special-results bars, this bar is set not to save layout changes, and it
            // has no minimum size.
            floatingDockBar.SaveLayoutChanges = false;

            // Set only after the bar exists, so the flag means the script panel was actually
            // built.
            _scriptInitialized = true;
        }

        #endregion

        #region Commands

        /// <summary>
        /// Help panel visibility goes through ShowDockItem and HideDockItem rather than setting
        /// Visible directly.
        /// </summary>
        public void InitializeHelpPanel()
        {
            ShowDockItem(helpDockItem);
        }

        public void UninitializeHelpPanel()
        {
            HideDockItem(helpDockItem);
        }

        /// <summary>
        /// These accessors assume their dock items exist; a null field throws
        /// NullReferenceException.
        /// </summary>
        public StructureViewPanel StructureView
        {
            get
            {
                return structureDockItem.StructureViewPanel;
            }
        }

        public Control ToolOptionsControl
        {
            get
            {
                return toolOptionsDockItem.Control;
            }
        }

        public PowerSelectionPanel PowerSelectionPanel
        {
            get
            {
                return selectionDockItem.PowerSelectionPanel;
            }
        }

        /// <summary>
        /// The "as" cast returns null when the control is of another type, while AppearanceControl
        /// and SnippetControl use direct casts that throw InvalidCastException instead.
        /// </summary>
        public NamedGroupPanel NamedGroupsControl
        {
            get
            {
                return namedGroupDockItem.Control as NamedGroupPanel;
            }
        }

        public AppearancePanel AppearanceControl
        {
            get
            {
                return (AppearancePanel)appearanceDockItem.Control;
            }
        }

        public SnippetPanel SnippetControl
        {
            get
            {
                return (SnippetPanel)snippetDockItem.Control;
            }
        }

        #region Ribbons

        /// <summary>
        /// A command counts as active when it is the active ribbon tab or when it is bound to the
        /// active dock item of any docking bar.
        /// </summary>
        public bool TabIsActive(UICommand command)
        {
            if (command == RibbonManager.Instance.GetActiveRibbonTab())
            {
                return true;
            }

            IDockingManager dockingManager = MainFormManager.DockingManager;
            foreach (Bar bar in dockingManager.Bars)
            {
                DockContainerItem dockItem;
                dockItem = dockingManager.GetActiveDockItem(bar);
                if (dockItem != null && command == UICommandManager.Instance.GetUICommand(dockItem))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Panels

        internal static PreviewDockBar PreviewDockBar => previewDockBar;

        public IPanelContent CreatePanelContent(Panel panel, Control content)
        {
            PanelDockItem item = GetPanelItem(panel);
            return new PanelContent(item, content);
        }

        /// <summary>
        /// The placeholder control is never added to a form. It only carries the command binding,
        /// and its Visible and Enabled changes drive the panel. Showing it swaps the content in,
        /// and hiding it restores the control the item held when this method ran, even if the
        /// item's content changed since.
        /// </summary>
        public void AddPanelContent(UICommand command, Control content, Panel panel)
        {
            PanelDockItem item = GetPanelItem(panel);
            Control originalContent = item.Control;
            Control control = new Control();
            control.Visible = false;
            control.VisibleChanged += (sender, args) => item.Control = control.Visible ? content : originalContent;
            control.EnabledChanged += (sender, args) => content.Enabled = control.Enabled;
            UICommandManager.Instance.SetUICommand(control, command);
        }

        /// <summary>
        /// With activate, showing calls Activate and hiding just sets Visible false; without it,
        /// Visible is set directly. In embedded mode the change is also passed to a
        /// FullEmbeddedWindow, keyed by the item's text.
        /// </summary>
        public void ShowPanel(Panel panel, bool show, bool activate)
        {
            PanelDockItem item = GetPanelItem(panel);
            if (activate)
            {
                if (show) item.Activate();
                else item.Visible = false;
            }
            else item.Visible = show;

            if (ApplicationHelper.Instance.IsEmbedded)
            {
                FullEmbeddedWindow window = ApplicationHelper.Instance.EmbeddedWindow as FullEmbeddedWindow;
                if (window != null)
                {
                    window.ShowPanel(item.Text, show);
                }
            }
        }

        public void SetAllowPanelActivation(Panel panel, bool allowActivation)
        {
            PanelDockItem item = GetPanelItem(panel);
            item.AllowActivation = allowActivation;
        }

        public bool GetAllowPanelActivation(Panel panel)
        {
            PanelDockItem item = GetPanelItem(panel);
            return item.AllowActivation;
        }

        /// <summary>
        /// In special-results licenses a companion panel with no dock item falls back to the
        /// overload with DockLocation.Left. Otherwise the custom panel is added as a tab on the
        /// companion's bar, activated and bound to the command.
        /// </summary>
        public ICustomPanel CreateCustomPanel(UICommand command, Control content, Panel companionPanel)
        {
            DockingManager.WriteTraceInfo(string.Format("CreateCustomPanel 1: command={0} companionPanel={1}", command.CommandName, companionPanel));
            if (License.Instance.SpecialResults
                && GetPanelItem(companionPanel) == null)
            {
                return CreateCustomPanel(command, content, DockLocation.Left, null, true);
            }

            // Content still using the default system Control color takes the end color of the
            // Office 2007 ribbon panel background, so it blends into the ribbon theme; all the
            // null checks must pass first.
            if (content.BackColor.IsSystemColor && content.BackColor == SystemColors.Control && GlobalManager.Renderer is Office2007Renderer && (GlobalManager.Renderer as Office2007Renderer).ColorTable != null && (GlobalManager.Renderer as Office2007Renderer).ColorTable.RibbonControl.PanelTopBackground != null)
            {
                content.BackColor = (GlobalManager.Renderer as Office2007Renderer).ColorTable.RibbonControl.PanelTopBackground.End;
            }

            CustomPanelDockItem item = new CustomPanelDockItem(command.CommandName, companionPanel);
            item.Control = content;
            item.DefaultFloatingSize = content.Size;
            item.Initialize();
            IDockingManager dockingManager = MainFormManager.DockingManager;
            Bar bar = dockingManager.GetBar(GetPanelItem(companionPanel));
            bar.Items.Add(item);

            // Disposing the content removes the item from the bar and disposes it. This is skipped
            // while the form is closing, when the bar is being torn down anyway.
            content.Disposed += (a, b) =>
                {
                    if (IsClosing)
                    {
                        return;
                    }

                    if (bar.Items.Contains(item))
                    {
                        bar.Items.Remove(item);
                    }
                    item.Dispose();
                };

            dockingManager.ActivateDockingContainerTab(item);
            UICommandManager.Instance.SetUICommand(item, command);
            // The command's Execute event is routed to customPanel_Execute after the binding, so
            // running the command reaches this panel.
            command.Execute += customPanel_Execute;
            return item;
        }

        #endregion

        #endregion
    }
}
