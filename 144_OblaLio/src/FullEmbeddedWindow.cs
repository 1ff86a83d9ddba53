/*
 * Hosts a full embedded layout inside a UserControl: a ribbon at the top, a sidebar of three tab
 * controls (top, middle, bottom), a design area that can be split with a script panel, and a
 * status bar at the bottom. Populate must run first: it places the supplied ribbon, panels, design
 * window and status bar, and it sets the script panel that AddScriptEditor later fills. Tabs tied
 * to a UICommand are recorded in controlledTabs, and UpdateControlledTabs adds or removes them as
 * the command's Checked state changes. ShowPanel hides and restores top or bottom tabs by their
 * text through the two hidden lists. The first non-client paint can start a delayed popup through
 * a one-shot timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using OblaLio.Embedding;
using OblaLio.UICommands;

namespace OblaLio
{
    public class FullEmbeddedWindow : UserControl
    {
        /// <summary>
        /// Ribbon passed to Populate; UpdateSize returns at once while this is still null.
        /// </summary>
        private DevComponents.DotNetBar.RibbonControl ribbon;
        /// <summary>
        /// Maps each command-controlled page to its ControlledTab; a page stays here even while it
        /// is out of its tab control, so UpdateControlledTabs and DisposeHiddenTabs can still reach
        /// it.
        /// </summary>
        private Dictionary<TabPage, ControlledTab> controlledTabs;
        /// <summary>
        /// Panel2 of designSplitContainer, assigned in Populate; AddScriptEditor adds its table
        /// here, so it has to be called after Populate.
        /// </summary>
        private SplitterPanel scriptPanel;
        /// <summary>
        /// Set once AddScriptEditor has filled scriptPanel, which turns any later call into a
        /// no-op.
        /// </summary>
        private bool scriptPanelInitialized;
        private SplitterPanel sideBarSplitterPanel;
        /// <summary>
        /// Applied as splitContainer1.SplitterDistance on every UpdateSize call.
        /// </summary>
        private int splitterPos;
        /// <summary>
        /// Set on the first WM_NCPAINT, so the popup check in WndProc runs once for the life of the
        /// control.
        /// </summary>
        private bool shown;
        /// <summary>
        /// Created by the first ShowPopup call and reused by every later call; disposed in Dispose.
        /// </summary>
        private OneShotTimer popupTimer;
        //this helps the main form's resizing behavior
        private int? fullRibbonHeight;

        // store list of hidden tabs separate from TabTop,TabBottom so they keep order
        private readonly List<TabPage> topHiddenTabs = new List<TabPage>();
        /// <summary>
        /// While a page sits in one of these lists, its Tag holds the index it had when it was
        /// hidden.
        /// </summary>
        private readonly List<TabPage> bottomHiddenTabs = new List<TabPage>();

        public DevComponents.DotNetBar.RibbonControl RibbonControl
        {
            get { return ribbon; }
        }

        /// <summary>
        /// Exposes the container that ShowPopup passes to ReturnToAimPopup.Show and that Dispose
        /// disposes.
        /// </summary>
        public IContainer Components
        {
            get { return components; }
        }

        /// <summary>
        /// Hook into the WndProc such that we can watch for the window being painted the first time. We don't want to show
        /// the popup until this happens
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // On the first WM_NCPAINT event, fire the timer to start the popup
            if (m.Msg == 0x85 && !shown)
            {
                // The flag below is set whether or not the popup is shown, so settings changed
                // after the first paint have no effect on this control.
                if (FullEmbedding.ShowReturnPopup && UserSettings.Default.ShowAimPopup)
                {
                    ShowPopup();
                }
                // Don't fire this again
                shown = true;
            }
            // The message always reaches the base handler, so painting itself is unchanged.
            base.WndProc(ref m);
        }

        public void ShowPopup()
        {
            // Make sure our timer is created and started
            if (popupTimer == null)
            {
                // Only one timer is ever created; a second ShowPopup call calls Start on the same
                // timer instead of creating another one.
                popupTimer = new OneShotTimer(2000, (a) =>
                {
                    // This code is executed in a background thread, hence must execute on the UI thread with BeginInvoke
                    BeginInvoke((MethodInvoker) (() => ReturnToAimPopup.Show(this, components)));
                });
            }
            popupTimer.Start();
        }

        /// <summary>
        /// Each panel list becomes one TabPage per entry, docked to fill and made visible. Entries
        /// with a ControllingCommand go through AddControlledTab, which adds the page only while
        /// the command is checked. Other entries are added in list order.
        /// </summary>
        public void Populate(DevComponents.DotNetBar.RibbonControl ribbon, EmbeddedTabControlList topPanels, EmbeddedTabControlList middlePanels, EmbeddedTabControlList bottomPanels, Control designWindow, Control statusBar, Control scriptEditor)
        {
            this.ribbon = ribbon;
            // The panel takes the ribbon's current height before the ribbon is docked to fill it,
            // so the strip starts at the ribbon's own height.
            ribbonPanel.Height = ribbon.Height;
            ribbon.Dock = DockStyle.Fill;
            ribbonPanel.Controls.Add(ribbon);

            sideBarSplitterPanel = splitContainer1.Panel1;
            // move splitter container into panel2 so we can collapse/un-collapse panel1
            designSplitContainer.Parent = splitContainer1.Panel2;
            SplitterPanel panel1 = designSplitContainer.Panel1;
            scriptPanel = designSplitContainer.Panel2;

            // Clearing first removes the pages placed at design time, so the supplied list alone
            // decides the pages shown.
            tabTop.TabPages.Clear();
            foreach (EmbeddedTabControl panel in topPanels)
            {
                panel.Control.Dock = DockStyle.Fill;
                var page = new TabPage();
                page.Margin = new Padding(0);
                page.Controls.Add(panel.Control);
                page.Text = panel.Name;
                if (panel.ControllingCommand != null)
                {
                    this.AddControlledTab(tabTop, page, panel.ControllingCommand);
                }
                else
                {
                    tabTop.TabPages.Add(page);
                }

                panel.Control.Visible = true;
            }
            tabMiddle.TabPages.Clear();
            foreach (EmbeddedTabControl panel in middlePanels)
            {
                panel.Control.Dock = DockStyle.Fill;
                var page = new TabPage();
                page.Margin = new Padding(0);
                page.Controls.Add(panel.Control);
                page.Text = panel.Name;
                if (panel.ControllingCommand != null)
                {
                    this.AddControlledTab(tabMiddle, page, panel.ControllingCommand);
                }
                else
                {
                    tabMiddle.TabPages.Add(page);
                }
                panel.Control.Visible = true;
            }
            tabBottom.TabPages.Clear();
            foreach (EmbeddedTabControl panel in bottomPanels)
            {
                panel.Control.Dock = DockStyle.Fill;
                var page = new TabPage();
                page.Margin = new Padding(0);
                page.Controls.Add(panel.Control);
                page.Text = panel.Name;
                if (panel.ControllingCommand != null)
                {
                    this.AddControlledTab(tabBottom, page, panel.ControllingCommand);
                }
                else
                {
                    tabBottom.TabPages.Add(page);
                }
                panel.Control.Visible = true;
            }

            designWindow.Dock = DockStyle.Fill;
            panel1.Controls.Add(designWindow);

            // The script panel is shown only when both flags are set; otherwise Panel2 is
            // collapsed and hidden.
            if (FullEmbedding.ShowScriptEditor && FullEmbedding.ScriptEditorVisible)
                this.ShowScriptEditorPanel(true);
            else
                this.ShowScriptEditorPanel(false);

            // Any earlier status control is removed, so the Load handler finds exactly this one at
            // Controls[0].
            statusBarPanel.Controls.Clear();
            statusBarPanel.Controls.Add(statusBar);
            statusBar.Dock = DockStyle.Fill;

            // Minimal mode hides and collapses the whole sidebar, so the design area takes the
            // full width.
            if (FullEmbedding.IsMinimal)
            {
                splitContainer1.Panel1.Hide();
                splitContainer1.Panel1Collapsed = true;
            }
        }

        /// <summary>
        /// Places the editor above the console in a two-row table that splits the height 75 and 25
        /// percent and fills scriptPanel.
        /// </summary>
        internal void AddScriptEditor(Control scriptEditorControl, Control scriptConsoleControl)
        {
            if (scriptPanelInitialized)
                return;

            var tableLayoutPanel = new TableLayoutPanel { RowCount = 2, ColumnCount = 1 };
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 75));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 25));
            tableLayoutPanel.Controls.Add(scriptEditorControl, 0, 0);
            tableLayoutPanel.Controls.Add(scriptConsoleControl, 0, 1);
            tableLayoutPanel.Dock = DockStyle.Fill;
            scriptPanel.Controls.Add(tableLayoutPanel);
            scriptPanelInitialized = true;
        }

        /// <summary>
        /// Creates and stores a new controlled tab
        /// </summary>
        private void AddControlledTab(TabControl tabCtrl, TabPage tabPage, UICommand uICommand)
        {
            // The dictionary is keyed by page, so adding the same page twice makes Dictionary.Add
            // throw.
            var controlled = new ControlledTab(tabCtrl, uICommand);
            this.controlledTabs.Add(tabPage, controlled);
            // A page whose command is unchecked is recorded here but stays out of the tab control
            // until UpdateControlledTabs adds it.
            if (uICommand.Checked)
            {
                tabCtrl.TabPages.Add(tabPage);
            }
        }

        /// <summary>
        /// Hide or show the script editor panel (split container panel2)
        /// </summary>
        /// <param name="show"></param>
        public void ShowScriptEditorPanel(bool show)
        {
            // Showing runs the hide steps in reverse: the panel is shown before it is uncollapsed,
            // and collapsed before it is hidden.
            if (show)
            {
                designSplitContainer.Panel2.Show();
                designSplitContainer.Panel2Collapsed = false;
                return;
            }
            designSplitContainer.Panel2Collapsed = true;
            designSplitContainer.Panel2.Hide();
        }

        public void SetWindowControl(Control designWindow)
        {
            // Replaces whatever the design panel held. Unlike Populate, this method does not dock
            // the new control.
            designSplitContainer.Panel1.Controls.Clear();
            designSplitContainer.Panel1.Controls.Add(designWindow);
        }

        /// <summary>
        /// Lays the split container out below the ribbon's current height and sizes the ribbon
        /// panel to match. The full height is taken from the ribbon on the first call only.
        /// </summary>
        public void UpdateSize()
        {
            if (ribbon == null)
                return;

            // on the first call use the initial height passed to us
            if (!fullRibbonHeight.HasValue)
            {
                fullRibbonHeight = ribbon.Height;
            }
            // Example: the first call with a 150-pixel ribbon stores 150. If the ribbon is later
            // collapsed with a 30-pixel strip, sizeRibbon is 30, so on a control 730 high
            // splitContainer1 moves to y=30 with height 700.
            var sizeRibbon = ribbon.Expanded ? fullRibbonHeight.Value : ribbon.RibbonStrip.Height;
            splitContainer1.Location = new System.Drawing.Point(0, sizeRibbon);
            splitContainer1.Size = new System.Drawing.Size(splitContainer1.Width, Height - sizeRibbon);
            splitContainer1.SplitterDistance = splitterPos;
            ribbonPanel.Size = new System.Drawing.Size(Width, sizeRibbon);
            ribbon.RecalcLayout();
        }

        /// <summary>
        /// Hooks only the first status bar control, the one Populate placed; if Load runs before
        /// Populate, nothing is hooked.
        /// </summary>
        private void FullEmbeddedWindow_Load(object sender, EventArgs e)
        {
            // register for events to detect size changes
            if (statusBarPanel.Controls.Count > 0)
                statusBarPanel.Controls[0].SizeChanged += statusBar_SizeChanged;
        }

        /// <summary>
        /// Keeps the bottom-docked panel as tall as the status bar whenever the bar's height
        /// changes.
        /// </summary>
        private void statusBar_SizeChanged(object sender, EventArgs e)
        {
            Control ctrl = (Control)sender;
            if (ctrl.Height != statusBarPanel.Height)
                statusBarPanel.Height = ctrl.Height;
        }

        /// <summary>
        /// Each page is expected to hold its panel at Controls[0], as Populate builds them; Cancel
        /// is set to false so the switch always goes ahead.
        /// </summary>
        private void tab_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPage == null)
                return;
            // make this control visible when the tab is selected
            e.TabPage.Controls[0].Visible = true;
            e.Cancel = false;
        }

        /// <summary>
        /// Together with tab_Selecting, this leaves only the selected page's control visible; the
        /// designer wires both handlers to tabTop and tabBottom only.
        /// </summary>
        private void tab_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPage == null)
                return;
            // hide this control when the tab is deselected
            e.TabPage.Controls[0].Visible = false;
            e.Cancel = false;
        }

        /// <summary>
        /// Hides or restores a page by its text, searching tabTop before tabBottom, while tabMiddle
        /// is not searched. When several pages share a text, the first match wins. A restored page
        /// goes back near its saved index and is selected.
        /// </summary>
        internal void ShowPanel(string panelText, bool show)
        {
            if (show)
            {
                // search in hidden tabs
                TabPage tab = topHiddenTabs.FirstOrDefault(tab1 => tab1.Text == panelText);
                if (tab != null)
                {
                    // Tag holds the index the page had when it was hidden. Restoring tabs in a
                    // different order than they were hidden can shift positions, so the index is
                    // limited to the current count.
                    var tabIndex = Math.Min((int)tab.Tag, tabTop.TabPages.Count);
                    tabTop.SelectedIndex = -1; // prevent adding a hidden tab raising events
                    // Example: with A, B, C in tabTop, hiding C stores Tag 2 and hiding B stores
                    // Tag 1, leaving A. Showing C then gives min(2,1)=1, so the order becomes A,
                    // C.
                    tabTop.TabPages.Insert(tabIndex, tab);
                    tabTop.SelectedIndex = tabIndex;
                    topHiddenTabs.Remove(tab);
                    return;
                }

                // search in hidden bottom tabs
                tab = bottomHiddenTabs.FirstOrDefault(tab1 => tab1.Text == panelText);
                // A text found in neither hidden list is ignored.
                if (tab == null)
                    return;

                var tabIndex1 = Math.Min((int)tab.Tag, tabBottom.TabPages.Count);
                tabBottom.SelectedIndex = -1; // prevent adding a hidden tab raising events
                tabBottom.TabPages.Insert(tabIndex1, tab);
                tabBottom.SelectedIndex = tabIndex1;
                bottomHiddenTabs.Remove(tab);
            }
            else
            {
                // search in top first
                int idx;
                TabPage tab = FindTab(tabTop, panelText, out idx);
                if (tab != null)
                {
                    // save original tab index inside tab
                    tab.Tag = idx;

                    // remove tab from tabcontrol
                    topHiddenTabs.Add(tab);
                    // The page goes into the hidden list before it is removed. Removing a page
                    // from TabPages does not dispose it, so the same object can be inserted again
                    // later.
                    tabTop.TabPages.Remove(tab);
                    return;
                }

                // search in bottom
                tab = FindTab(tabBottom, panelText, out idx);
                // A text found in neither visible tab control leaves everything unchanged.
                if (tab == null)
                    return;

                tab.Tag = idx;
                bottomHiddenTabs.Add(tab);
                tabBottom.TabPages.Remove(tab);
            }
        }

        /// <summary>
        /// Returns the first page whose Text equals panelText under ordinal, case-sensitive string
        /// equality, together with its index; otherwise it returns null with index -1.
        /// </summary>
        private TabPage FindTab(TabControl tabControl, string panelText, out int tabIndex)
        {
            for (var i = 0; i < tabControl.TabPages.Count; i++)
            {
                if (tabControl.TabPages[i].Text == panelText)
                {
                    tabIndex = i;
                    return tabControl.TabPages[i];
                }
            }
            tabIndex = -1;
            return null;
        }

        /// <summary>
        /// Only pages whose ControlledTab holds this command are changed. A page added back goes to
        /// the end of its control rather than its earlier position, and it is selected.
        /// </summary>
        internal void UpdateControlledTabs(UICommand uiCommand)
        {
            foreach (var pair in controlledTabs.Where(pair => pair.Value.Command == uiCommand))
            {
                TabPage tab = pair.Key;
                TabControl tabCtrl = pair.Value.TabControl;

                // item is checked, but the tab is not visible, add it
                if (uiCommand.Checked && (!pair.Value.Visible))
                {
                    pair.Value.Visible = true;
                    tabCtrl.TabPages.Add(tab);
                    tabCtrl.SelectTab(tab);

                    continue;
                }

                // item is unchecked, and the tab is visible, remove it
                if (uiCommand.Checked || (!pair.Value.Visible))
                    continue;

                // Deselecting first lets tab_Deselecting, where it is wired, hide the page's
                // control before the page is removed.
                tabCtrl.DeselectTab(tab);
                pair.Value.Visible = false;
                tabCtrl.TabPages.Remove(tab);
            }
        }

        internal void DisposeHiddenTabs()
        {
            // Disposes the pages whose ControlledTab is marked not visible; their entries stay in
            // controlledTabs.
            foreach (var pair in controlledTabs.Where(pair => !pair.Value.Visible))
            {
                pair.Key.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The popup timer is disposed only on this managed path, together with components.
            if (disposing && (components != null))
            {
                if (popupTimer != null)
                    popupTimer.Dispose();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ribbonPanel = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.sidebarSplitContainer = new System.Windows.Forms.SplitContainer();
            this.tabTop = new OblaLio.Embedding.NoHeaderTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.optionsPropertiesSplitContainer = new System.Windows.Forms.SplitContainer();
            this.tabMiddle = new OblaLio.Embedding.NoHeaderTabControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.tabBottom = new OblaLio.Embedding.NoHeaderTabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.designSplitContainer = new System.Windows.Forms.SplitContainer();
            this.statusBarPanel = new System.Windows.Forms.Panel();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sidebarSplitContainer)).BeginInit();
            this.sidebarSplitContainer.Panel1.SuspendLayout();
            this.sidebarSplitContainer.Panel2.SuspendLayout();
            this.sidebarSplitContainer.SuspendLayout();
            this.tabTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionsPropertiesSplitContainer)).BeginInit();
            this.optionsPropertiesSplitContainer.Panel1.SuspendLayout();
            this.optionsPropertiesSplitContainer.Panel2.SuspendLayout();
            this.optionsPropertiesSplitContainer.SuspendLayout();
            this.tabMiddle.SuspendLayout();
            this.tabBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.designSplitContainer)).BeginInit();
            this.designSplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(25, 16);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(225, 13);
            label1.TabIndex = 0;
            label1.Text = "Status Area (placeholder label) - Panel unused";
            // 
            // ribbonPanel
            // 
            this.ribbonPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ribbonPanel.Location = new System.Drawing.Point(0, 0);
            this.ribbonPanel.Name = "ribbonPanel";
            this.ribbonPanel.Size = new System.Drawing.Size(1155, 61);
            this.ribbonPanel.TabIndex = 0;
            // 
            // splitContainer1
            //             
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 61);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.sidebarSplitContainer);
            this.splitContainer1.Panel1MinSize = 50;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.designSplitContainer);
            this.splitContainer1.Panel2MinSize = 50;
            this.splitContainer1.Size = new System.Drawing.Size(1155, 638);
            this.splitContainer1.SplitterDistance = 274;
            this.splitContainer1.TabIndex = 2;
            // 
            // sidebarSplitContainer
            // 
            this.sidebarSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sidebarSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.sidebarSplitContainer.Name = "sidebarSplitContainer";
            this.sidebarSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // sidebarSplitContainer.Panel1
            // 
            this.sidebarSplitContainer.Panel1.Controls.Add(this.tabTop);
            // 
            // sidebarSplitContainer.Panel2
            // 
            this.sidebarSplitContainer.Panel2.Controls.Add(this.optionsPropertiesSplitContainer);
            this.sidebarSplitContainer.Size = new System.Drawing.Size(274, 592);
            this.sidebarSplitContainer.SplitterDistance = 207;
            this.sidebarSplitContainer.TabIndex = 1;
            // 
            // tabTop
            // 
            this.tabTop.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabTop.Controls.Add(this.tabPage1);
            this.tabTop.Controls.Add(this.tabPage2);
            this.tabTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabTop.Location = new System.Drawing.Point(0, 0);
            this.tabTop.Margin = new System.Windows.Forms.Padding(0);
            this.tabTop.Name = "tabTop";
            this.tabTop.Padding = new System.Drawing.Point(0, 0);
            this.tabTop.SelectedIndex = 0;
            this.tabTop.Size = new System.Drawing.Size(274, 207);
            this.tabTop.TabIndex = 0;
            this.tabTop.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tab_Selecting);
            this.tabTop.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tab_Deselecting);
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(4, 4);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(266, 181);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(4, 4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(266, 181);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // optionsPropertiesSplitContainer
            // 
            this.optionsPropertiesSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionsPropertiesSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.optionsPropertiesSplitContainer.Margin = new System.Windows.Forms.Padding(0);
            this.optionsPropertiesSplitContainer.Name = "optionsPropertiesSplitContainer";
            this.optionsPropertiesSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // optionsPropertiesSplitContainer.Panel1
            // 
            this.optionsPropertiesSplitContainer.Panel1.Controls.Add(this.tabMiddle);
            this.optionsPropertiesSplitContainer.Panel1.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            // 
            // optionsPropertiesSplitContainer.Panel2
            // 
            this.optionsPropertiesSplitContainer.Panel2.Controls.Add(this.tabBottom);
            this.optionsPropertiesSplitContainer.Size = new System.Drawing.Size(274, 381);
            this.optionsPropertiesSplitContainer.SplitterDistance = 207;
            this.optionsPropertiesSplitContainer.TabIndex = 0;
            // 
            // tabMiddle
            // 
            this.tabMiddle.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabMiddle.Controls.Add(this.tabPage5);
            this.tabMiddle.Controls.Add(this.tabPage6);
            this.tabMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabMiddle.Location = new System.Drawing.Point(0, 0);
            this.tabMiddle.Name = "tabMiddle";
            this.tabMiddle.SelectedIndex = 0;
            this.tabMiddle.Size = new System.Drawing.Size(272, 207);
            this.tabMiddle.TabIndex = 0;
            // 
            // tabPage5
            // 
            this.tabPage5.Location = new System.Drawing.Point(4, 4);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.Size = new System.Drawing.Size(264, 181);
            this.tabPage5.TabIndex = 0;
            this.tabPage5.Text = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // tabPage6
            // 
            this.tabPage6.Location = new System.Drawing.Point(4, 4);
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage6.Size = new System.Drawing.Size(264, 181);
            this.tabPage6.TabIndex = 1;
            this.tabPage6.Text = "tabPage6";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // tabBottom
            // 
            this.tabBottom.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabBottom.Controls.Add(this.tabPage3);
            this.tabBottom.Controls.Add(this.tabPage4);
            this.tabBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabBottom.Location = new System.Drawing.Point(0, 0);
            this.tabBottom.Margin = new System.Windows.Forms.Padding(0);
            this.tabBottom.Name = "tabBottom";
            this.tabBottom.Padding = new System.Drawing.Point(0, 0);
            this.tabBottom.SelectedIndex = 0;
            this.tabBottom.Size = new System.Drawing.Size(274, 170);
            this.tabBottom.TabIndex = 0;
            this.tabBottom.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tab_Selecting);
            this.tabBottom.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tab_Deselecting);
            // 
            // tabPage3
            // 
            this.tabPage3.Location = new System.Drawing.Point(4, 4);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(266, 144);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Location = new System.Drawing.Point(4, 4);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(266, 144);
            this.tabPage4.TabIndex = 1;
            this.tabPage4.Text = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // designSplitContainer
            // 
            this.designSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.designSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.designSplitContainer.Name = "designSplitContainer";
            this.designSplitContainer.Size = new System.Drawing.Size(877, 638);
            this.designSplitContainer.SplitterDistance = 576;
            this.designSplitContainer.TabIndex = 0;
            // 
            // statusBarPanel
            // 
            this.statusBarPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusBarPanel.Location = new System.Drawing.Point(0, 699);
            this.statusBarPanel.Margin = new System.Windows.Forms.Padding(0);
            this.statusBarPanel.Name = "statusBarPanel";
            this.statusBarPanel.Size = new System.Drawing.Size(1155, 28);
            this.statusBarPanel.TabIndex = 1;
            // 
            // FullEmbeddedWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusBarPanel);
            this.Controls.Add(this.ribbonPanel);
            this.Name = "FullEmbeddedWindow";
            this.Size = new System.Drawing.Size(1155, 730);
            this.Load += new System.EventHandler(this.FullEmbeddedWindow_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.sidebarSplitContainer.Panel1.ResumeLayout(false);
            this.sidebarSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sidebarSplitContainer)).EndInit();
            this.sidebarSplitContainer.ResumeLayout(false);
            this.tabTop.ResumeLayout(false);
            this.optionsPropertiesSplitContainer.Panel1.ResumeLayout(false);
            this.optionsPropertiesSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.optionsPropertiesSplitContainer)).EndInit();
            this.optionsPropertiesSplitContainer.ResumeLayout(false);
            this.tabMiddle.ResumeLayout(false);
            this.tabBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.designSplitContainer)).EndInit();
            this.designSplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel ribbonPanel;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer sidebarSplitContainer;
        private System.Windows.Forms.SplitContainer optionsPropertiesSplitContainer;
        /// <summary>
        /// tabTop and tabBottom are the two tab controls that ShowPanel searches and whose
        /// selection events show and hide page content.
        /// </summary>
        private OblaLio.Embedding.NoHeaderTabControl tabTop;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private OblaLio.Embedding.NoHeaderTabControl tabBottom;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Panel statusBarPanel;
        private System.Windows.Forms.SplitContainer designSplitContainer;
        private OblaLio.Embedding.NoHeaderTabControl tabMiddle;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;
    }
}
