/*
 * Dialog for assigning a keyboard shortcut or mnemonic to one command. The caller sets CommandName
 * and CustomShortcuts before showing it, and reads Mnemonic, Shortcut and the Has flags from the
 * embedded key control after it closes. On load the form rebuilds the shortcut dictionaries with
 * the custom entries, shows the command's current key, and keeps OK enabled only while a key is
 * entered. If the chosen key already belongs to another command, OK asks for confirmation before
 * the dialog closes.
 */
using System;
using System.Windows.Forms;

namespace OblaLio
{
    public class EditShortcutForm : UIBaseForm
    {
        public string CommandName { get; set; }

        public char Mnemonic { get { return shortcutKeyControl.Mnemonic; } }
        public Keys Shortcut { get { return shortcutKeyControl.Shortcut; } }

        public bool HasMnemonic { get { return shortcutKeyControl.HasMnemonic; } }
        public bool HasShortcut { get { return shortcutKeyControl.HasShortcut; } }

        public UICommands.ShortcutList CustomShortcuts { get; set; }

        private readonly KeysConverter keysConverter = new KeysConverter();

        public EditShortcutForm()
        {
            InitializeComponent();
        }

        private void EditShortcutForm_Load(object sender, EventArgs e)
        {
            // The dictionaries are reset before the custom shortcuts are added, so entries from an
            // earlier dialog do not build up.
            UICommands.ShortcutHelper.InitializeCommandDictionaries();
            UICommands.ShortcutHelper.AddCustomShortcutsToCommandDictionaries(CustomShortcuts);

            var command = new UICommands.CommandItem(null, null, UICommands.UICommandManager.Instance.GetUICommand(CommandName), null);

            lblCommand.Text = command.Name;
            // A mnemonic takes priority over a shortcut; the shortcut is turned into text by
            // KeysConverter.
            lblCurrent.Text = command.HasMnemonic ? command.Mnemonic.ToString() : keysConverter.ConvertToString(command.Shortcut);

            // The starting state is set before subscribing, because the handler only reacts to
            // later changes.
            btnOK.Enabled = shortcutKeyControl.HasMnemonic || shortcutKeyControl.HasShortcut;

            shortcutKeyControl.ShortcutKeysChanged += shortcutKeyControl_ShortcutKeysChanged;
        }

        private void shortcutKeyControl_ShortcutKeysChanged(object sender, EventArgs e)
        {
            btnOK.Enabled = shortcutKeyControl.HasMnemonic || shortcutKeyControl.HasShortcut;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(shortcutKeyControl.UsedByCommandName))
            {
                var msg = string.Format(Properties.Resources.CustomShortcutsOverwriteShortcutWarning, shortcutKeyControl.UsedByCommandName, lblCommand.Text);
                // The default button is No. Answering No clears DialogResult, which keeps the
                // dialog open after the OK button's own OK result has been set.
                if (MessageBox.Show(this, msg, Application.Name, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    DialogResult = DialogResult.None;
                }
            }
        }

        #region Localization
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditShortcutForm));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblCurrent = new System.Windows.Forms.Label();
            this.lblCommand = new System.Windows.Forms.Label();
            this.shortcutKeyControl = new OblaLio.ShortcutKeyControl();
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label1;
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblCurrent
            // 
            resources.ApplyResources(this.lblCurrent, "lblCurrent");
            this.lblCurrent.Name = "lblCurrent";
            // 
            // lblCommand
            // 
            resources.ApplyResources(this.lblCommand, "lblCommand");
            this.lblCommand.AutoEllipsis = true;
            this.lblCommand.Name = "lblCommand";
            // 
            // shortcutKeyControl
            // 
            resources.ApplyResources(this.shortcutKeyControl, "shortcutKeyControl");
            this.shortcutKeyControl.Name = "shortcutKeyControl";
            // 
            // EditShortcutForm
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.shortcutKeyControl);
            this.Controls.Add(this.lblCommand);
            this.Controls.Add(this.lblCurrent);
            this.Controls.Add(label2);
            this.Controls.Add(label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.DoubleBuffered = true;
            this.Name = "EditShortcutForm";
            this.Load += new System.EventHandler(this.EditShortcutForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion

        private System.ComponentModel.IContainer components;
        private Button btnOK;
        private Button btnCancel;
        private Label lblCurrent;
        private Label lblCommand;
        private ShortcutKeyControl shortcutKeyControl;
    }
}
