/*
 * Builds a Windows Forms panel around one DotNetBar ExplorerBar whose groups hold tool options,
 * and keeps those groups laid out and keyboard-navigable. Groups enter through AddGroupItems,
 * InsertGroupItems or CreateGroup, and each is passed to InitializeGroup before joining the bar;
 * the ribbon colour scheme is reapplied after each batch. Loading, becoming visible, bar resizes
 * and language changes all lead to Align and ResizeExplorerBarControlsToFit, which visit only
 * DynamicToolOptionsPanelGroup groups. ProcessCmdKey handles Tab, Return and Escape on items
 * inside a group and hands focus back to the active view. ProcessEmbeddedCmdKey routes raw key
 * messages to it in embedded mode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using OblaLio.Ribbon;


namespace OblaLio.UserInterface
{
    class DynamicToolOptionsPanel : BaseToolOptionsPanel, ISupportLanguageChange, IDynamicToolOptionsPanel
    {
        #region public
        public DynamicToolOptionsPanel()
        {
            // The bar is built before InitializeExplorerBar receives it, and Resize is subscribed
            // through the ExplorerBar property only after that call.
            DevComponents.DotNetBar.ExplorerBar explorerBar = CreateExplorerBar();
            InitializeExplorerBar(explorerBar);
            ExplorerBar.Resize += new EventHandler(ExplorerBar_Resize);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A new delegate for the same method and target compares equal to the subscribed
                // one, so this removes the handler.
                ExplorerBar.Resize -= new EventHandler(ExplorerBar_Resize);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Callers outside the class reach this overload because the typed one is protected. Items
        /// go in one at a time, each with its own layout suspension and colour-scheme pass.
        /// </summary>
        public void AddGroupItems(params object[] groupItems)
        {
            foreach (var item in groupItems)
            {
                var groupForm = item as DynamicToolOptionsPanelGroup;
                AddGroupItems(groupForm);
            }           
        }

        protected void AddGroupItems(params DynamicToolOptionsPanelGroup[] groupItems)
        {
            // Layout is suspended so the batch is laid out once at ResumeLayout rather than after
            // every group.
            SuspendLayout();
            foreach (DynamicToolOptionsPanelGroup item in groupItems)
            {
                InitializeGroup(item);
            }
            ExplorerBar.Groups.AddRange(groupItems);
            // The scheme is applied after the groups join, so the new groups pick it up.
            RibbonManager.Instance.ChangeExplorerBarColorScheme(this.ExplorerBar);

            ResumeLayout(false);
        }

        public void Clear()
        {
            ExplorerBar.Groups.Clear();
        }

        protected void InsertGroupItems(int position, params DynamicToolOptionsPanelGroup[] groupItems)
        {
            // Out-of-range positions append instead of throwing. With two groups, position 0 or 1
            // inserts before that group, while 2 or -1 goes to the end; on an empty bar every
            // position appends.
            if (position < 0 || position >= ExplorerBar.Groups.Count)
            {
                AddGroupItems(groupItems);
                return;
            }

            SuspendLayout();

            foreach (DynamicToolOptionsPanelGroup item in groupItems)
                InitializeGroup(item);
            ExplorerBar.Groups.InsertRange(position, groupItems);

            RibbonManager.Instance.ChangeExplorerBarColorScheme(this.ExplorerBar);

            ResumeLayout(false);
        }

        #endregion

        #region internal
        internal bool ProcessEmbeddedCmdKey(ref Message msg)
        {
            // Outside embedded mode the message is left to normal processing. Only WParam becomes
            // the key data, and the Tab, Return and Escape handling below then applies.
            if (!ApplicationHelper.Instance.IsEmbedded)
                return false;
            Keys keyCode = (Keys)(int)msg.WParam;
            return this.ProcessCmdKey(ref msg, keyCode);
        }
        #endregion

        #region protected
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Tab on an item inside a group moves focus within that group, and the key is consumed
            // even when no parent group is found.
            if ((keyData & Keys.KeyCode) == Keys.Tab)
            {
                var item = ExplorerBar.GetFocusItem();
                if (item != null && !IsGroupItem(item))
                {
                    DynamicToolOptionsPanelGroup panel = GetParentGroupItem(item);
                    if (panel != null)
                    {
                        // Only Shift alone means backwards; Tab with no modifier, with Ctrl or
                        // with Ctrl+Shift counts as forwards.
                        bool forwards = (keyData & Keys.Modifiers) != Keys.Shift;
                        // When the group cannot advance further, focus leaves the panel for the
                        // active view.
                        if (!panel.AdvanceFocus(item, forwards))
                        {
                            var window = InteractionWindow.ActiveWindow;
                            if (window != null)
                                window.ActiveView.Focus();
                        }
                    }
                    return true;
                }
            }

            if ((keyData & Keys.KeyCode) == Keys.Return)
            {
                var item = ExplorerBar.GetFocusItem();
                if (item != null && !IsGroupItem(item))
                {
                    DynamicToolOptionsPanelGroup panel = GetParentGroupItem(item);
                    if (panel != null)
                    {
                        // A failed pre-validation keeps focus on the item and still consumes
                        // Return.
                        if (!panel.PreValidate(item))
                        return true;
                    }
                    var window = InteractionWindow.ActiveWindow;
                    if (window != null)
                        window.ActiveView.Focus();
                    return true;
                }
            }

            if ((keyData & Keys.KeyCode) == Keys.Escape)
            {
                var item = ExplorerBar.GetFocusItem();
                // Only text box items react to Escape; other items and group headers fall through
                // to the base handler.
                if (null != item && !IsGroupItem(item) && item is TextBoxItem)
                {
                    // EscapePressed is set while focus moves to the active view, for the span of
                    // the using block.
                    using (new SetFlag(InputBase.EscapePressed, true, true))
                    {
                        var window = InteractionWindow.ActiveWindow;
                        if (window != null)
                            window.ActiveView.Focus();
                        return true;
                    }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region private
        static bool IsGroupItem(BaseItem item)
        {
            return item is DynamicToolOptionsPanelGroup;
        }

        /// <summary>
        /// Walks up the Parent chain and returns the nearest enclosing group, or null when the item
        /// is not nested in one.
        /// </summary>
        static DynamicToolOptionsPanelGroup GetParentGroupItem(BaseItem item)
        {
            if (item == null)
                return null;
            for (BaseItem current = item.Parent; current != null; current = current.Parent)
            {
                DynamicToolOptionsPanelGroup panel = current as DynamicToolOptionsPanelGroup;
                if (panel != null)
                    return panel;
            }
            return null;
        }
        #endregion

        public void UpdateAlignment()
        {
            if (ExplorerBar == null)
                return;
            ExplorerBar.RecalcLayout();
            ExplorerBar.Invalidate();
            Align();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Align runs before the resize pass, and Loaded is raised only after both have
            // finished.
            Align();
            ResizeExplorerBarControlsToFit();
            if (Loaded != null)
                Loaded(this, EventArgs.Empty);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // Only becoming visible triggers a refit; hiding does nothing.
            if (this.Visible)
                ResizeExplorerBarControlsToFit();
        }

        #region private
        ExplorerBar CreateExplorerBar()
        {
            ExplorerBar bar = new DevComponents.DotNetBar.ExplorerBar();
            // BeginInit/EndInit and SuspendLayout/ResumeLayout bracket the property setup, so the
            // bar is not laid out while half configured.
            bar.BeginInit();
            this.SuspendLayout();

            bar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            bar.BackColor = System.Drawing.SystemColors.Control;
            bar.BackStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            bar.BackStyle.BackColorGradientAngle = 90;
            bar.BackStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            bar.Cursor = System.Windows.Forms.Cursors.Default;
            bar.Dock = System.Windows.Forms.DockStyle.Fill;
            bar.GroupImages = null;
            bar.Images = null;
            bar.Location = new System.Drawing.Point(0, 0);
            bar.Name = "explorerBar1";
            bar.Size = new System.Drawing.Size(225, 300);
            bar.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.PlainButtons;
            bar.TabIndex = 1;
            bar.Text = "explorerBar1";
            bar.ThemeAware = true;

            Controls.Add(bar);

            bar.EndInit();
            this.ResumeLayout(false);
            return bar;
        }

        void Align()
        {
            foreach (var item in ExplorerBar.Groups)
            {
                var group = item as DynamicToolOptionsPanelGroup;
                if (group != null)
                    group.AlignControls();
            }
        }

        void ExplorerBar_Resize(object sender, EventArgs e)
        {
            ResizeExplorerBarControlsToFit();
        }

        void ResizeExplorerBarControlsToFit()
        {
            if (ExplorerBar == null)
                return;
            // RecalcLayout runs first so groups size their controls against the bar's current
            // layout, and Invalidate then repaints.
            ExplorerBar.RecalcLayout();
            foreach (var item in ExplorerBar.Groups)
            {
                var group = item as DynamicToolOptionsPanelGroup;
                if (group != null)
                    group.ResizeControlsToFit();
            }
            ExplorerBar.Invalidate();
        }
        #endregion

        public void UpdateLanguage()
        {
            // Groups that do not support language change keep their text. Realigning and refitting
            // afterwards let the layout follow any new text widths.
            foreach (var item in ExplorerBar.Groups)
            {
                var supportLanguageChange = item as ISupportLanguageChange;
                if (supportLanguageChange != null)
                    supportLanguageChange.UpdateLanguage();
            }
            Align();
            ResizeExplorerBarControlsToFit();
        }

        public event EventHandler Loaded;

        #region IDynamicToolOptionsPanel Members
        public IDynamicToolOptionsPanelGroup CreateGroup(string header, System.Drawing.Image image, string Imagekey, int? index = 0)
        {
            DynamicToolOptionsPanelGroupForm group = new DynamicToolOptionsPanelGroupForm(header, image);
            // The default index 0 puts the group first, while null appends. Because
            // InsertGroupItems appends out-of-range positions, index 0 on an empty bar also
            // appends.
            if (index != null)
            {
                InsertGroupItems(index.Value, group);
            }
            else
            {
                AddGroupItems(group);
            }
            return group;
        }

        /// <summary>
        /// A group without a caption bar, appended after the others. The panel's groups have no
        /// hide-on-disabled state, so the flag changes nothing here.
        /// </summary>
        public IDynamicToolOptionsPanelGroup CreateGroup(bool hideOnCommandDisabled = false)
        {
            return CreateGroup(null, null, null, null);
        }

        /// <summary>
        /// Explicit implementation that forwards to the control's Visible property.
        /// </summary>
        bool IDynamicToolOptionsPanel.Visible
        {
            get
            {
                return Visible;
            }
            set
            {
                Visible = value;
            }
        }
        #endregion
    }
}
