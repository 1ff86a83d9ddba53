/*
 * Lets the user choose which ribbon tabs are shown, listing them as checkboxes. OnLoad fills the
 * list from the ribbon's ungrouped tab items, filtered by enabled state, license and KeyShot
 * install state, and checks each one that is currently visible. SaveChanges builds a fresh
 * SettingsDictionary that maps each listed command name to "True" or "False". It stores this as
 * UserSettings.Default.CustomizedRibbonTabs and applies visibility at once through RibbonManager.
 * The reset button clears the setting, reads the defaults back and re-checks the list from them.
 * Only one of the two KeyShot tabs can be offered at a time; when one is saved, the other is saved
 * as hidden.
 */
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.Properties;
using OblaLio.Ribbon;
using OblaLio.UICommands;

namespace OblaLio
{
    internal class CustomizeRibbonTabsOptionsControl : BaseOptionsPanelControl
    {
        public CustomizeRibbonTabsOptionsControl()
        {
            InitializeComponent();

            // With CheckOnClick a single click toggles an item. DisplayMember makes the list show
            // each UICommand's Text property.
            ribbonTabsCheckedListBox.CheckOnClick = true;
            ribbonTabsCheckedListBox.DisplayMember = "Text";
        }

        #region Public Methods
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            if (DesignMode)
                return;

            // The list is rebuilt on every load, so it reflects the ribbon's current tabs and
            // visibility.
            PopulateCheckList();

            DisableControlsIfNecessary();
        }

        public override bool SaveChanges()
        {
            // Records whether the tab active before saving gets hidden, so that a visible tab can
            // be selected afterwards.
            var currentSelectedTabHidden = false;
            UICommand currentSelectedTab = RibbonManager.Instance.GetActiveRibbonTab();

            SettingsDictionary customizedRibbonTabs = new SettingsDictionary();
            // At least one tab must stay checked. The method returns false before any visibility
            // or setting is changed, so a rejected save leaves the ribbon as it was.
            if (ribbonTabsCheckedListBox.CheckedItems.Count == 0)
            {
                MessageBox.Show(Resources.CustomizeRibbonMinTabCountError);
                return false;
            }
            foreach (object item in ribbonTabsCheckedListBox.Items)
            {
                UICommand ribbonTabCommand = item as UICommand;
                if (ribbonTabCommand != null)
                {
                    // Removing before adding replaces any earlier entry with the same command name
                    // instead of adding a second one.
                    if (customizedRibbonTabs.ContainsKey(ribbonTabCommand.CommandName))
                        customizedRibbonTabs.Remove(ribbonTabCommand.CommandName);

                    bool checkedValue = ribbonTabsCheckedListBox.CheckedItems.Contains(item);
                    customizedRibbonTabs.Add(ribbonTabCommand.CommandName, checkedValue.ToString());

                    // HasKeyShot3Tab and HasGetKeyShotTab cannot both be true, so at most one of
                    // these two branches can apply. For example, if KeyShot is installed and
                    // included, KeyShotRibbonTab is listed and GetKeyShotRibbonTab is stored as
                    // "False".
                    if (ribbonTabCommand.CommandName == "KeyShotRibbonTab" && HasKeyShot3Tab())
                    {
                        const string key = "GetKeyShotRibbonTab";
                        if (customizedRibbonTabs.ContainsKey(key))
                            customizedRibbonTabs.Remove(key);
                        customizedRibbonTabs.Add(key, false.ToString());
                    }

                    if (ribbonTabCommand.CommandName == "GetKeyShotRibbonTab" && HasGetKeyShotTab())
                    {
                        const string key = "KeyShotRibbonTab";
                        if (customizedRibbonTabs.ContainsKey(key))
                            customizedRibbonTabs.Remove(key);
                        customizedRibbonTabs.Add(key, false.ToString());
                    }

                    // Visibility is applied per item as the loop goes, before the whole dictionary
                    // is stored below.
                    RibbonManager.Instance.SetRibbonTabVisibility(ribbonTabCommand, checkedValue, false);

                    // Reference comparison with the command that was active when the save started.
                    if (currentSelectedTab == ribbonTabCommand && !checkedValue)
                        currentSelectedTabHidden = true;
                }
            }

            // Replaces the whole setting, so tabs that are filtered out of the list get no entry,
            // except the KeyShot counterpart written above.
            UserSettings.Default.CustomizedRibbonTabs = customizedRibbonTabs;

            if (currentSelectedTabHidden)
            {
                // Moves the selection off the tab that was just hidden. Raising Idle makes
                // idle-time handlers run now rather than at the next idle.
                RibbonManager.Instance.RibbonControl.SelectFirstVisibleRibbonTab();
                System.Windows.Forms.Application.RaiseIdle(ForcedIdleEventArgs.Empty);
            }

            if (ApplicationHelper.Instance.IsEmbedded)
                RibbonManager.Instance.RibbonControl.Refresh();

            // The result of the base save becomes this method's result once the checked-count
            // check has passed.
            return base.SaveChanges();
        }

        /// <summary>
        /// Assigning null and then reading back gives the dictionary the settings getter supplies,
        /// which the code below treats as the defaults. When the TorbeFen product is installed, the
        /// RS tab is forced to "True" in those defaults.
        /// </summary>
        private void resetToDefault_Click(object sender, System.EventArgs e)
        {
            UserSettings.Default.CustomizedRibbonTabs = null;
            SettingsDictionary items = UserSettings.Default.CustomizedRibbonTabs;
            if (License.Instance.IsTorbeFenInstalled)
            {
                if (UserSettings.Default.CustomizedRibbonTabs.ContainsKey(RibbonTypes.RSRibbonTab.ToString()))
                    UserSettings.Default.CustomizedRibbonTabs.Remove(RibbonTypes.RSRibbonTab.ToString());
                UserSettings.Default.CustomizedRibbonTabs.Add(RibbonTypes.RSRibbonTab.ToString(), true.ToString());
            }

            for (int index = 0; index < ribbonTabsCheckedListBox.Items.Count; index++)
            {
                object item = ribbonTabsCheckedListBox.Items[index];

                ribbonTabsCheckedListBox.SetItemChecked(index, false);

                UICommand ribbonTabCommand = item as UICommand;
                if (ribbonTabCommand != null)
                {
                    string checkValString;
                    bool checkVal;

                    // A tab with no default entry is checked. A stored "False" unchecks and hides
                    // it. bool.Parse reads back the "True"/"False" strings that SaveChanges
                    // writes.
                    if (items.TryGetValue(ribbonTabCommand.CommandName, out checkValString))
                        checkVal = bool.Parse(checkValString);
                    else
                        checkVal = true;
                    ribbonTabsCheckedListBox.SetItemChecked(index, checkVal);
                    // Visibility changes at once, before any later SaveChanges.
                    RibbonManager.Instance.SetRibbonTabVisibility(ribbonTabCommand, checkVal, false);
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Only RibbonTabItem entries whose Group is null are considered. A tab is listed if its
        /// command is enabled and it passes the license and KeyShot checks; EditSketchRibbonTab is
        /// never listed. Each item starts checked according to the command's current Visible value,
        /// not the stored setting.
        /// </summary>
        private void PopulateCheckList()
        {
            ribbonTabsCheckedListBox.Items.Clear();

            foreach (object item in RibbonManager.Instance.RibbonControl.Items)
            {
                RibbonTabItem ribbonTabItem = item as RibbonTabItem;
                if (ribbonTabItem != null)
                {
                    if (ribbonTabItem.Group == null)
                    {
                        UICommand ribbonTabCommand = UICommandManager.Instance.GetUICommand(ribbonTabItem);
                        if (ribbonTabCommand.Enabled == true &&
                            (ribbonTabCommand.CommandName != "KeyShotRibbonTab" || HasKeyShot3Tab()) &&
                            (ribbonTabCommand.CommandName != "GetKeyShotRibbonTab" || HasGetKeyShotTab()) &&
                            (ribbonTabCommand.CommandName != "AdditiveMfgRibbonTab" || License.Instance.AdditiveMfg) &&
                            ribbonTabCommand.CommandName != "EditSketchRibbonTab")
                        {
                            ribbonTabsCheckedListBox.Items.Add(ribbonTabCommand, ribbonTabCommand.Visible);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// True only when KeyShot is both installed and included in the license.
        /// </summary>
        private bool HasKeyShot3Tab()
        {
            return (MainFormHelper.IsKeyShotInstalled() && (License.Instance.IsKeyShotIncluded));
        }

        /// <summary>
        /// True only when KeyShot is included in the license but not installed. When KeyShot is not
        /// included, both helpers return false.
        /// </summary>
        private bool HasGetKeyShotTab()
        {
            return (!MainFormHelper.IsKeyShotInstalled() && (License.Instance.IsKeyShotIncluded));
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
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private System.Windows.Forms.CheckedListBox ribbonTabsCheckedListBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button resetToDefault;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizeRibbonTabsOptionsControl));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.ribbonTabsCheckedListBox = new System.Windows.Forms.CheckedListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.resetToDefault = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(227, 239, 255);
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            // 
            // ribbonTabsCheckedListBox
            // 
            this.ribbonTabsCheckedListBox.FormattingEnabled = true;
            resources.ApplyResources(this.ribbonTabsCheckedListBox, "ribbonTabsCheckedListBox");
            this.ribbonTabsCheckedListBox.Name = "ribbonTabsCheckedListBox";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // resetToDefault
            // 
            resources.ApplyResources(this.resetToDefault, "resetToDefault");
            this.resetToDefault.Name = "resetToDefault";
            this.resetToDefault.UseVisualStyleBackColor = true;
            this.resetToDefault.Click += new System.EventHandler(this.resetToDefault_Click);
            // 
            // CustomizeRibbonTabsOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.resetToDefault);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ribbonTabsCheckedListBox);
            this.Controls.Add(this.panelEx1);
            this.MinimumSize = new System.Drawing.Size(400, 0);
            this.Name = "CustomizeRibbonTabsOptionsControl";
            this.Controls.SetChildIndex(this.panelEx1, 0);
            this.Controls.SetChildIndex(this.ribbonTabsCheckedListBox, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.resetToDefault, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
