/*
 * Shows the connect options panel, where the user chooses whether to override the default server
 * and, if so, enters its address. OnLoad binds the checkbox and the server text box straight to
 * UserSettings.Default, so edits are written into the settings object through data binding rather
 * than by a save method. The text box can be edited only while the checkbox is checked:
 * enableServerAddressInput applies this rule once at load and again from the CheckedChanged
 * handler wired in InitializeComponent. The designer lays out the proxy fields, but OnLoad hides
 * them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Properties;
using OblaLio.Controls;
using DevComponents.DotNetBar;

namespace OblaLio
{
    internal class ConnectOptionsControl : BaseOptionsPanelControl
    {
        public ConnectOptionsControl()
        {
            InitializeComponent();
        }
        #region Event Handler
        /// <summary>
        /// Invoked when a control is finished loading.  Override if you need to run any code that 
        /// requires all dependent controls to be initialized with their data.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Returns before binding in the designer, so design-time rendering does not touch
            // UserSettings.
            if (DesignMode)
                return;

            // DataBind all controls you wish to read and write
            overrideServerCheckBox.DataBindings.Add("Checked", UserSettings.Default, "ConnectOverrideDefaultServer");
            // The bindings are added before enableServerAddressInput runs, so the Enabled state is
            // taken from the checkbox after it holds the bound setting.
            serverTextBox.DataBindings.Add("Text", UserSettings.Default, "ConnectServerAddress");
            // Enable the text boxes if overriding
            enableServerAddressInput();

            // Hide proxy information for now
            proxyPanelEx.Visible = false;
            proxyServerAddressTextBoxLabel.Visible = false;
            proxyServerAddressTextBox.Visible = false;
            proxyPortTextBoxLabel.Visible = false;
            proxyPortTextBox.Visible = false;
            proxyUserNameTextBoxLabel.Visible = false;
            proxyUserNameTextBox.Visible = false;
            proxyUserPasswordTextBoxLabel.Visible = false;
            proxyUserPasswordTextBox.Visible = false;
            proxyOptionalDomainTextBoxLabel.Visible = false;
            proxyOptionalDomainTextBox.Visible = false;

            ResumeLayout(false);
            PerformLayout();

            // Called only after the bindings and visibility changes above are in place.
            DisableControlsIfNecessary();
        }
        /// <summary>
        /// Keeps the address text box enabled exactly while the override checkbox is checked.
        /// Unchecking greys the box but leaves its text, and so the bound setting, unchanged.
        /// </summary>
        private void enableServerAddressInput()
        {
            //
            // Enable disable server address input
            //
            serverTextBox.Enabled = overrideServerCheckBox.Checked;
        }
        /// <summary>
        /// Subscribed in InitializeComponent, so the text box follows every toggle of the checkbox
        /// after load.
        /// </summary>
        private void overrideServerCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            enableServerAddressInput();
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox serverTextBox;
        private System.Windows.Forms.Label serverLabel;
        private DevComponents.DotNetBar.PanelEx generalPanelEx;
        private OblaLio.Controls.SCCheckBox overrideServerCheckBox;
        /// <summary>
        /// The proxy controls are created and positioned here, but OnLoad hides all of them, and
        /// none is bound to a setting.
        /// </summary>
        private System.Windows.Forms.TextBox proxyServerAddressTextBox;
        private System.Windows.Forms.Label proxyServerAddressTextBoxLabel;
        private System.Windows.Forms.Label proxyPortTextBoxLabel;
        private System.Windows.Forms.TextBox proxyPortTextBox;
        private System.Windows.Forms.Label proxyUserNameTextBoxLabel;
        private System.Windows.Forms.TextBox proxyUserNameTextBox;
        private System.Windows.Forms.Label proxyUserPasswordTextBoxLabel;
        private System.Windows.Forms.TextBox proxyUserPasswordTextBox;
        private System.Windows.Forms.Label proxyOptionalDomainTextBoxLabel;
        private System.Windows.Forms.TextBox proxyOptionalDomainTextBox;
        private DevComponents.DotNetBar.PanelEx proxyPanelEx;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectOptionsControl));
            this.serverTextBox = new System.Windows.Forms.TextBox();
            this.serverLabel = new System.Windows.Forms.Label();
            this.generalPanelEx = new DevComponents.DotNetBar.PanelEx();
            this.overrideServerCheckBox = new OblaLio.Controls.SCCheckBox();
            this.proxyServerAddressTextBox = new System.Windows.Forms.TextBox();
            this.proxyServerAddressTextBoxLabel = new System.Windows.Forms.Label();
            this.proxyPortTextBoxLabel = new System.Windows.Forms.Label();
            this.proxyPortTextBox = new System.Windows.Forms.TextBox();
            this.proxyUserNameTextBoxLabel = new System.Windows.Forms.Label();
            this.proxyUserNameTextBox = new System.Windows.Forms.TextBox();
            this.proxyUserPasswordTextBoxLabel = new System.Windows.Forms.Label();
            this.proxyUserPasswordTextBox = new System.Windows.Forms.TextBox();
            this.proxyOptionalDomainTextBoxLabel = new System.Windows.Forms.Label();
            this.proxyOptionalDomainTextBox = new System.Windows.Forms.TextBox();
            this.proxyPanelEx = new DevComponents.DotNetBar.PanelEx();
            this.SuspendLayout();
            // 
            // serverTextBox
            // 
            resources.ApplyResources(this.serverTextBox, "serverTextBox");
            this.serverTextBox.Name = "serverTextBox";
            // 
            // serverLabel
            // 
            resources.ApplyResources(this.serverLabel, "serverLabel");
            this.serverLabel.Name = "serverLabel";
            // 
            // generalPanelEx
            // 
            resources.ApplyResources(this.generalPanelEx, "generalPanelEx");
            this.generalPanelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.generalPanelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.generalPanelEx.Name = "generalPanelEx";
            this.generalPanelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.generalPanelEx.Style.BackColor2.Color = System.Drawing.Color.FromArgb(227, 239, 255);
            this.generalPanelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.generalPanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.generalPanelEx.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.generalPanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.generalPanelEx.Style.GradientAngle = 90;
            // 
            // overrideServerCheckBox
            // 
            resources.ApplyResources(this.overrideServerCheckBox, "overrideServerCheckBox");
            this.overrideServerCheckBox.Name = "overrideServerCheckBox";
            this.overrideServerCheckBox.UseVisualStyleBackColor = true;
            this.overrideServerCheckBox.CheckedChanged += new System.EventHandler(this.overrideServerCheckBox_CheckedChanged);
            // 
            // proxyServerAddressTextBox
            // 
            resources.ApplyResources(this.proxyServerAddressTextBox, "proxyServerAddressTextBox");
            this.proxyServerAddressTextBox.Name = "proxyServerAddressTextBox";
            // 
            // proxyServerAddressTextBoxLabel
            // 
            resources.ApplyResources(this.proxyServerAddressTextBoxLabel, "proxyServerAddressTextBoxLabel");
            this.proxyServerAddressTextBoxLabel.Name = "proxyServerAddressTextBoxLabel";
            // 
            // proxyPortTextBoxLabel
            // 
            resources.ApplyResources(this.proxyPortTextBoxLabel, "proxyPortTextBoxLabel");
            this.proxyPortTextBoxLabel.Name = "proxyPortTextBoxLabel";
            // 
            // proxyPortTextBox
            // 
            resources.ApplyResources(this.proxyPortTextBox, "proxyPortTextBox");
            this.proxyPortTextBox.Name = "proxyPortTextBox";
            // 
            // proxyUserNameTextBoxLabel
            // 
            resources.ApplyResources(this.proxyUserNameTextBoxLabel, "proxyUserNameTextBoxLabel");
            this.proxyUserNameTextBoxLabel.Name = "proxyUserNameTextBoxLabel";
            // 
            // proxyUserNameTextBox
            // 
            resources.ApplyResources(this.proxyUserNameTextBox, "proxyUserNameTextBox");
            this.proxyUserNameTextBox.Name = "proxyUserNameTextBox";
            // 
            // proxyUserPasswordTextBoxLabel
            // 
            resources.ApplyResources(this.proxyUserPasswordTextBoxLabel, "proxyUserPasswordTextBoxLabel");
            this.proxyUserPasswordTextBoxLabel.Name = "proxyUserPasswordTextBoxLabel";
            // 
            // proxyUserPasswordTextBox
            // 
            resources.ApplyResources(this.proxyUserPasswordTextBox, "proxyUserPasswordTextBox");
            this.proxyUserPasswordTextBox.Name = "proxyUserPasswordTextBox";
            this.proxyUserPasswordTextBox.UseSystemPasswordChar = true;
            // 
            // proxyOptionalDomainTextBoxLabel
            // 
            resources.ApplyResources(this.proxyOptionalDomainTextBoxLabel, "proxyOptionalDomainTextBoxLabel");
            this.proxyOptionalDomainTextBoxLabel.Name = "proxyOptionalDomainTextBoxLabel";
            // 
            // proxyOptionalDomainTextBox
            // 
            resources.ApplyResources(this.proxyOptionalDomainTextBox, "proxyOptionalDomainTextBox");
            this.proxyOptionalDomainTextBox.Name = "proxyOptionalDomainTextBox";
            // 
            // proxyPanelEx
            // 
            resources.ApplyResources(this.proxyPanelEx, "proxyPanelEx");
            this.proxyPanelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.proxyPanelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.proxyPanelEx.Name = "proxyPanelEx";
            this.proxyPanelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.proxyPanelEx.Style.BackColor2.Color = System.Drawing.Color.FromArgb(227, 239, 255);
            this.proxyPanelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.proxyPanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.proxyPanelEx.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.proxyPanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.proxyPanelEx.Style.GradientAngle = 90;
            // 
            // ConnectOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.proxyPanelEx);
            this.Controls.Add(this.proxyOptionalDomainTextBoxLabel);
            this.Controls.Add(this.proxyOptionalDomainTextBox);
            this.Controls.Add(this.proxyUserPasswordTextBoxLabel);
            this.Controls.Add(this.proxyUserPasswordTextBox);
            this.Controls.Add(this.proxyUserNameTextBoxLabel);
            this.Controls.Add(this.proxyUserNameTextBox);
            this.Controls.Add(this.proxyPortTextBoxLabel);
            this.Controls.Add(this.proxyPortTextBox);
            this.Controls.Add(this.proxyServerAddressTextBoxLabel);
            this.Controls.Add(this.proxyServerAddressTextBox);
            this.Controls.Add(this.overrideServerCheckBox);
            this.Controls.Add(this.serverLabel);
            this.Controls.Add(this.serverTextBox);
            this.Controls.Add(this.generalPanelEx);
            this.Name = "ConnectOptionsControl";
            this.Controls.SetChildIndex(this.generalPanelEx, 0);
            this.Controls.SetChildIndex(this.serverTextBox, 0);
            this.Controls.SetChildIndex(this.serverLabel, 0);
            this.Controls.SetChildIndex(this.overrideServerCheckBox, 0);
            this.Controls.SetChildIndex(this.proxyServerAddressTextBox, 0);
            this.Controls.SetChildIndex(this.proxyServerAddressTextBoxLabel, 0);
            this.Controls.SetChildIndex(this.proxyPortTextBox, 0);
            this.Controls.SetChildIndex(this.proxyPortTextBoxLabel, 0);
            this.Controls.SetChildIndex(this.proxyUserNameTextBox, 0);
            this.Controls.SetChildIndex(this.proxyUserNameTextBoxLabel, 0);
            this.Controls.SetChildIndex(this.proxyUserPasswordTextBox, 0);
            this.Controls.SetChildIndex(this.proxyUserPasswordTextBoxLabel, 0);
            this.Controls.SetChildIndex(this.proxyOptionalDomainTextBox, 0);
            this.Controls.SetChildIndex(this.proxyOptionalDomainTextBoxLabel, 0);
            this.Controls.SetChildIndex(this.proxyPanelEx, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
