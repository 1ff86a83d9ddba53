/*
 * Shows the user's custom keyboard shortcuts in a grid and lets the user add, edit or delete them.
 * On load it fetches the shortcut set from ShortcutHelper and binds its ShortcutList to the grid.
 * Add and Edit first remove any other entry that clashes on keys or mnemonic; add, edit and delete
 * then report the change to ShortcutHelper and save the whole set. Mouse handlers remember the
 * last hovered cell, so a command's hint tooltip appears once on entering a column-1 cell and
 * hides when the pointer moves elsewhere. Edit and Delete are enabled only while a row is
 * selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using OblaLio.UICommands;
using Shortcut = OblaLio.UICommands.Shortcut;

namespace OblaLio
{
    internal class ShortcutOptionsControl : BaseOptionsPanelControl
    {
        /// <summary>
        /// The loaded set shared by every handler; its ShortcutList is both the grid's data source
        /// and the list the buttons change.
        /// </summary>
        private Shortcuts shortcuts;
        /// <summary>
        /// Shown by CellFormatting in place of a null thumbnail.
        /// </summary>
        private Image emptyImage;
        /// <summary>
        /// Last hovered row and column; the leave handler resets both to int.MinValue, so the next
        /// move counts as a new cell, even the same one.
        /// </summary>
        private int lastMouseRow;
        private int lastMouseCol;
        /// <summary>
        /// True while the hint tooltip is up, so it is hidden only once the pointer changes cell.
        /// </summary>
        private bool tipDisplayed;
        private IContainer components;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.Controls.DataGridViewX dgShortcuts;
        private DevComponents.DotNetBar.ButtonX btnAdd;
        private DevComponents.DotNetBar.ButtonX btnEdit;
        private DevComponents.DotNetBar.ButtonX btnDelete;
        private ToolTip tooltipControl;

        public ShortcutOptionsControl()
        {
            InitializeComponent();
        }

        private void ShortcutOptionsControl_Load(object sender, EventArgs e)
        {
            shortcuts = ShortcutHelper.LoadShortcuts();
            dgShortcuts.DataSource = shortcuts.ShortcutList;
            // These names match columns generated from the properties of the bound items; renaming
            // those properties makes the lookup return null and these lines fail.
            dgShortcuts.Columns["ThumbImage"].Width = 20;
            dgShortcuts.Columns["ThumbImage"].HeaderText = "";
            dgShortcuts.Columns["ThumbImage"].Resizable = DataGridViewTriState.False;
            dgShortcuts.Columns["CommandText"].HeaderText = Properties.Resources.CustomShortcutsCommandColumnHeader;
            dgShortcuts.Columns["KeysDisplay"].HeaderText = Properties.Resources.CustomShortcutsShortcutColumnHeader;
            DisableControlsIfNecessary();
            // Nothing is selected, and the selection handler is called directly, so Edit and
            // Delete start disabled; that handler ignores its arguments, so null is accepted.
            dgShortcuts.ClearSelection();
            dgShortcuts.CurrentCell = null;
            dgShortcuts_SelectionChanged(this, null);
            dgShortcuts.Focus();
        }

        /// <summary>
        /// Fires on every pixel of movement, so the tooltip work is done only when the cell differs
        /// from the last one; moving from row 2 to row 3 of column 1 hides row 2's hint and shows
        /// row 3's.
        /// </summary>
        private void dgShortcuts_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (tipDisplayed)
            {
                if (e.RowIndex != lastMouseRow || e.ColumnIndex != lastMouseCol)
                {
                    tooltipControl.Hide(dgShortcuts);
                    tipDisplayed = false;
                }
            }
            if (e.RowIndex != lastMouseRow || e.ColumnIndex != lastMouseCol)
            {
                if (e.RowIndex >= 0 && e.ColumnIndex == 1)
                {
                    Rectangle r = dgShortcuts.GetCellDisplayRectangle(1, e.RowIndex, true);
                    // X follows the pointer; Y is half a row below the cell, e.g. bottom 60 and
                    // height 20 give 70, so the tip does not cover the row.
                    Point p = new Point(dgShortcuts.PointToClient(MousePosition).X, r.Bottom + r.Height / 2);
                    tooltipControl.ToolTipTitle = shortcuts.ShortcutList[e.RowIndex].CommandTitle;
                    tooltipControl.Show(shortcuts.ShortcutList[e.RowIndex].Hint, dgShortcuts, p);
                    tipDisplayed = true;
                }
            }
            lastMouseCol = e.ColumnIndex;
            lastMouseRow = e.RowIndex;
        }

        /// <summary>
        /// Hides the tip only if the pointer is really outside the column-1 cell of the row being
        /// left.
        /// </summary>
        private void dgShortcuts_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            Point p = dgShortcuts.PointToClient(MousePosition);
            if (!dgShortcuts.GetCellDisplayRectangle(1, e.RowIndex, true).Contains(p))
            {
                tooltipControl.Hide(dgShortcuts);
                lastMouseCol = int.MinValue;
                lastMouseRow = int.MinValue;
                tipDisplayed = false;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            NewShortcutForm form = new NewShortcutForm();
            form.CustomShortcuts = shortcuts.ShortcutList;
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // create the shortcut
                Shortcut s = new Shortcut();
                s.CommandName = form.CommandName;
                // Keys and mnemonic are each copied only if the dialog reports them, so either or
                // both may be specified.
                if (form.HasShortcut)
                {
                    s.Keys = form.Shortcut;
                    s.KeysSpecified = true;
                }
                if (form.HasMnemonic)
                {
                    s.Mnemonic = form.Mnemonic.ToString();
                    s.MnemonicSpecified = true;
                }

                //If there is already an existing definition based on the new Shortcut, delete it.
                // Walk the list backwards so every clashing entry can be removed safely.
                for (int i = shortcuts.ShortcutList.Count - 1; i >= 0; i--)
                {
                    Shortcut existing = shortcuts.ShortcutList[i];
                    // A clash needs both entries to specify the same kind and match on it; a new
                    // Ctrl+K removes an existing Ctrl+K even for another command.
                    if ((existing.KeysSpecified && s.KeysSpecified && existing.Keys == s.Keys)
                        || (existing.MnemonicSpecified && s.MnemonicSpecified && existing.Mnemonic == s.Mnemonic))
                    {
                        shortcuts.ShortcutList.RemoveAt(i);
                        ShortcutHelper.DeleteShortcut(existing);
                    }
                }

                // Added only after the clash scan, so the new entry is never matched against
                // itself.
                shortcuts.ShortcutList.Add(s);
                ShortcutHelper.UpdateShortcut(s, true);
                ShortcutHelper.SaveShortcuts(shortcuts);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (dgShortcuts.SelectedRows.Count == 0)
            {
                btnEdit.Enabled = false;
                btnDelete.Enabled = false;
                return;
            }
            int index = dgShortcuts.SelectedRows[0].Index;
            EditShortcutForm form = new EditShortcutForm();
            form.CustomShortcuts = shortcuts.ShortcutList;
            Shortcut editShortcut = shortcuts.ShortcutList[index];
            form.CommandName = editShortcut.CommandName;

            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // Keys.None means no key was chosen, so the entry switches to a mnemonic; choosing
                // keys clears the mnemonic, leaving one kind specified.
                if (form.Shortcut != Keys.None)
                {
                    editShortcut.Keys = form.Shortcut;
                    editShortcut.KeysSpecified = true;

                    editShortcut.MnemonicChar = '\0';
                    editShortcut.MnemonicSpecified = false;
                }
                else
                {
                    editShortcut.KeysSpecified = false;
                    editShortcut.MnemonicChar = form.Mnemonic;
                    editShortcut.MnemonicSpecified = true;
                }

                //If there is already an existing definition based on the edited shortcut, delete it.
                foreach (Shortcut existing in shortcuts.ShortcutList)
                {
                    // Reference comparison skips the entry being edited.
                    if (existing != editShortcut)
                    {
                        if ((existing.KeysSpecified && editShortcut.KeysSpecified && existing.Keys == editShortcut.Keys)
                            || (existing.MnemonicSpecified && editShortcut.MnemonicSpecified && existing.Mnemonic == editShortcut.Mnemonic))
                        {
                            shortcuts.ShortcutList.Remove(existing);
                            ShortcutHelper.DeleteShortcut(existing);
                            // Leaving right after Remove stops enumerating a list that just
                            // changed, so only the first clash is removed.
                            break;
                        }
                    }
                }

                // Repaints the grid so the edited entry's new values appear.
                dgShortcuts.Refresh();

                ShortcutHelper.UpdateShortcut(editShortcut, true);
                ShortcutHelper.SaveShortcuts(shortcuts);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (dgShortcuts.SelectedRows.Count == 0)
            {
                btnEdit.Enabled = false;
                btnDelete.Enabled = false;
                return;
            }
            int index = dgShortcuts.SelectedRows[0].Index;
            // Built only to get the command's display name for the prompt.
            CommandItem command = new CommandItem(null, shortcuts.ShortcutList[index].CommandName);
            string prompt = String.Format(OblaLio.Properties.Resources.CustomShortcutsDeleteShortcutPrompt, shortcuts.ShortcutList[index].KeysDisplay, command.Name);
            if (System.Windows.Forms.MessageBox.Show(this.FindForm(), prompt, Application.Name, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.None, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
            {
                // Deleted through the helper before RemoveAt, while the index still points at this
                // entry.
                ShortcutHelper.DeleteShortcut(shortcuts.ShortcutList[index]);
                shortcuts.ShortcutList.RemoveAt(index);
                ShortcutHelper.SaveShortcuts(shortcuts);
            }
        }

        private void dgShortcuts_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Null thumbnails get emptyImage; FormattingApplied tells the grid the value needs no
            // further formatting.
            if (e.RowIndex >= 0 && e.ColumnIndex == dgShortcuts.Columns["ThumbImage"].Index && e.Value == null)
            {
                e.FormattingApplied = true;
                e.Value = emptyImage;
            }
        }

        private void dgShortcuts_SelectionChanged(object sender, EventArgs e)
        {
            // MultiSelect is off and whole rows are selected, so at most one row can be selected.
            if (dgShortcuts.SelectedRows.Count == 0)
            {
                btnEdit.Enabled = false;
                btnDelete.Enabled = false;
                return;
            }
            btnEdit.Enabled = true;
            btnDelete.Enabled = true;

            // Runs after the buttons are enabled, so any state it sets takes precedence.
            DisableControlsIfNecessary();
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the tooltip, so disposing it releases the tooltip as well.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls and hooks the grid events, Load and the button handlers
        /// above; text, sizes and positions come from the resource file through ApplyResources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ShortcutOptionsControl));
            Label label1;
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeaderStyle = new DataGridViewCellStyle();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.dgShortcuts = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.btnAdd = new DevComponents.DotNetBar.ButtonX();
            this.btnEdit = new DevComponents.DotNetBar.ButtonX();
            this.btnDelete = new DevComponents.DotNetBar.ButtonX();
            this.tooltipControl = new ToolTip(this.components);
            label1 = new Label();
            ((ISupportInitialize)this.dgShortcuts).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.Color = Color.FromArgb(227, 239, 255);
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // dgShortcuts
            // 
            this.dgShortcuts.AllowUserToAddRows = false;
            this.dgShortcuts.AllowUserToDeleteRows = false;
            this.dgShortcuts.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgShortcuts, "dgShortcuts");
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            columnHeaderStyle.BackColor = SystemColors.Control;
            columnHeaderStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            columnHeaderStyle.ForeColor = SystemColors.WindowText;
            columnHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeaderStyle.SelectionForeColor = SystemColors.WindowText;
            columnHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.dgShortcuts.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.dgShortcuts.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = SystemColors.Window;
            cellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            cellStyle.ForeColor = SystemColors.WindowText;
            cellStyle.SelectionBackColor = SystemColors.Highlight;
            cellStyle.SelectionForeColor = SystemColors.WindowText;
            cellStyle.WrapMode = DataGridViewTriState.False;
            this.dgShortcuts.DefaultCellStyle = cellStyle;
            this.dgShortcuts.EnableHeadersVisualStyles = false;
            this.dgShortcuts.GridColor = Color.FromArgb(208, 215, 229);
            this.dgShortcuts.MultiSelect = false;
            this.dgShortcuts.Name = "dgShortcuts";
            this.dgShortcuts.ReadOnly = true;
            rowHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = SystemColors.Control;
            rowHeaderStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rowHeaderStyle.ForeColor = SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = SystemColors.WindowText;
            rowHeaderStyle.WrapMode = DataGridViewTriState.True;
            this.dgShortcuts.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.dgShortcuts.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgShortcuts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgShortcuts.ShowCellToolTips = false;
            this.dgShortcuts.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgShortcuts_CellFormatting);
            this.dgShortcuts.CellMouseLeave += new DataGridViewCellEventHandler(this.dgShortcuts_CellMouseLeave);
            this.dgShortcuts.CellMouseMove += new DataGridViewCellMouseEventHandler(this.dgShortcuts_CellMouseMove);
            this.dgShortcuts.SelectionChanged += new EventHandler(this.dgShortcuts_SelectionChanged);
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // tooltipControl
            // 
            this.tooltipControl.ShowAlways = true;
            // 
            // ShortcutOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(label1);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.dgShortcuts);
            this.Controls.Add(this.panelEx1);
            this.Name = "ShortcutOptionsControl";
            this.Load += new EventHandler(this.ShortcutOptionsControl_Load);
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.Controls.SetChildIndex(this.dgShortcuts, 0);
            this.Controls.SetChildIndex(this.btnAdd, 0);
            this.Controls.SetChildIndex(this.btnEdit, 0);
            this.Controls.SetChildIndex(this.btnDelete, 0);
            this.Controls.SetChildIndex(label1, 0);
            ((ISupportInitialize)this.dgShortcuts).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
