/*
 * Builds an options page that lists resource commands. Each command gets a title label, a command
 * button, a separator line and a read-only description, stacked into a TableLayoutPanel when the
 * control loads. OnLoad first rewrites the About command's hint texts according to the active
 * license, once per command object. It then picks the visible entries and calls AddRow with a
 * running entry index. Every AddRow call appends table rows at the shared tableRowCount and
 * advances it, so entries must be added in display order and the closing filler row relies on the
 * final count.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio
{
    internal class ResourcesOptionsControl : BaseOptionsPanelControl
    {
        /// <summary>
        /// Both fonts are created here so that every AddRow call can reuse them; the control owns
        /// them and releases them in Dispose.
        /// </summary>
        public ResourcesOptionsControl()
        {
            titleFont = ApplicationHelper.Instance.GetDpiScaledNormalBoldFont(14);
            descriptionFont = new Font(ApplicationHelper.Instance.NormalFont, FontStyle.Regular);
            InitializeComponent();
        }

        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // At design time this stops the singleton lookups and the row building, so the
            // designer shows only the empty table.
            if (DesignMode)
            {
                return;
            }

            var aboutCommand = OblaLio.UICommands.UICommandManager.Instance.GetUICommand("ResourcesAbout");
            var contactCommand = OblaLio.UICommands.UICommandManager.Instance.GetUICommand("ResourcesContactUs");

            // The Tag marks a command whose hints were already rewritten. The command object comes
            // from the shared manager, so without this check every load of the page would append
            // the version text again.
            if (aboutCommand.Tag == null)
            {
                if (License.Instance.IsGALVONIX)
                {
                    aboutCommand.Hint = aboutCommand.Hint + " (" + ApplicationHelper.DecodeVersionNumber(Application.FileVersion) + ")";
                }
                else if (License.Instance.IsTRUMPF)
                {
                    aboutCommand.Hint = string.Empty;
                    aboutCommand.DisabledHint = aboutCommand.DisabledHint.Replace("OblaLio", "TruTops Boost - Design / Bend");
                    aboutCommand.DisabledHint = OEMConfig.Instance.AdjustProductName(aboutCommand.DisabledHint, true, true);
                }
                else if (License.Instance.IsELLEVIA)
                {
                    aboutCommand.Hint = Properties.Resources.ELLEVIAAboutString + " (" + ApplicationHelper.DecodeVersionNumber(Application.FileVersion) + ")";
                    aboutCommand.DisabledHint = Properties.Resources.ELLEVIAAboutTitle;
                    contactCommand.Hint = Properties.Resources.ELLEVIAContactUs;
                }
                else
                {
                    // Default branch: appends the decoded file version and the formatted license
                    // ID to the existing hint.
                    aboutCommand.Hint = aboutCommand.Hint + " (" + ApplicationHelper.DecodeVersionNumber(Application.FileVersion) + ") (" + string.Format(Properties.Resources.AboutLicenseId, License.Instance.LicenseID) + ")";
                }

                // This runs after every branch. In the branch that already called
                // AdjustProductName with (true, true), the title is therefore adjusted a second
                // time with (true, false).
                aboutCommand.DisabledHint = OEMConfig.Instance.AdjustProductName(aboutCommand.DisabledHint, true, false);

                aboutCommand.Tag = true;
            }

            // j is the entry index, not the table row. It goes into the control names and the
            // initial locations, while tableRowCount tracks the real table rows.
            int j = 0;

            // The materials and updates entries appear only when none of these license flags is
            // set and special results mode is off.
            if (!(License.Instance.IsOblaVel || License.Instance.IsTRUMPF || License.Instance.IsELLEVIA || License.Instance.IsVallalia || License.Instance.IsReducedELMEVIK || UserInterface.GraphicsSceneContext.SpecialResultsActive))
            {
                if (!License.Instance.IsTorbeFen)
                {
                    AddRow(j++, "ResourcesGetMaterials", 1);
                }

                if (OEMConfig.Instance.AdjustUpdateCheck(License.Instance.CheckUpdates))
                {
                    // This entry asks for admin rights, and it is shown disabled when CheckUpdates
                    // is false even though the OEM adjustment allowed it to appear.
                    AddRow(j++, "ResourcesGetUpdates", true, !License.Instance.CheckUpdates, 1);
                }
            }

            if (!License.Instance.IsTRUMPF)
            {
                AddRow(j++, "ResourcesContactUs", 1);
            }

            // About is added last with two description lines, unless the OEM configuration
            // disables it. j is not incremented because no entry follows.
            AddRow(j, "ResourcesAbout", 2);

            // After the last entry, tableRowCount points past every added row, so the 30-pixel row
            // with an empty label lands at the bottom.
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30));
            tableLayoutPanel1.Controls.Add(new Label(), 0, tableRowCount);

            DisableControlsIfNecessary();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // Minimal colors are reapplied each time the control becomes visible, but only in
            // minimal mode without special results.
            if (Visible && MinimalHelper.Instance.IsMinimalSr && !UserInterface.GraphicsSceneContext.SpecialResultsActive)
            {
                MinimalHelper.Instance.SetMinimalControlColors(this, false, false);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Entries that the OEM configuration disables are dropped here. The updates entry calls
        /// the five-argument overload directly, so it never passes through this check.
        /// </summary>
        private void AddRow(int row, string commandName, int descriptionRowCount)
        {
            if (OEMConfig.Instance.OEMIsResourceDisabled(commandName))
            {
                return;
            }

            AddRow(row, commandName, false, false, descriptionRowCount);
        }

        private void AddRow(int row, string commandName, bool needAdminRights, bool disable, int descriptionRowCount)
        {
            // For example, entry 2 gives top 160. The table places its children by cell, so this
            // only sets the initial Location.
            int top = row * 80;
            var rowStr = row.ToString();
            var command = OblaLio.UICommands.UICommandManager.Instance.GetUICommand(commandName);

            #region Create and setup controls
            // The command's DisabledHint is shown as the title and its Hint as the description
            // below.
            var titleLabel = new Label()
            {
                Name = "titleLabel_" + rowStr,
                Text = command.DisabledHint,
                Location = new Point(0, top),
                Size = new Size(140, 30),
                AutoSize = true,
                Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left),
                TextAlign = ContentAlignment.MiddleLeft,
                Font = titleFont
            };

            var button = new Button()
            {
                Name = "button_" + rowStr,
                Location = new Point(tableLayoutPanel1.Right - 35, top),
                Size = new Size(1, 1),
                Dock = DockStyle.Fill,
                UseVisualStyleBackColor = true
            };

            // Disabling the command as well as the button keeps the command state consistent with
            // the greyed-out button.
            if (disable)
            {
                button.Enabled = false;
                command.Enabled = false;
            }

            int imageSize = 0;

            // This uses the non-short-circuit & on two bools, which gives the same result as &&.
            // The 16 pixels reserve room for the shield image in the width calculation.
            if (!ApplicationHelper.IsAdmin & needAdminRights)
            {
                ApplicationHelper.SetShieldIcon(button, true);
                imageSize = 16;
            }

            OblaLio.UICommands.UICommandManager.Instance.SetUICommand(button, command);

            // Column 1 grows to the widest button measured so far and never shrinks.
            int buttonWidth = GetButtonWidth(button) + imageSize;

            if (buttonWidth > tableLayoutPanel1.ColumnStyles[1].Width)
            {
                tableLayoutPanel1.ColumnStyles[1].Width = buttonWidth;
            }

            var separatorLabel = new Label()
            {
                Name = "separator_" + rowStr,
                Location = new Point(0, top + 15),
                Size = new Size(600, 1),
                BorderStyle = BorderStyle.None,
                BackColor = Color.CornflowerBlue,
                AutoSize = true,
                Dock = DockStyle.Fill
            };

            var descriptionTextBox = new TextBox()
            {
                Name = "description_" + rowStr,
                Text = command.Hint,
                AutoSize = true,
                Location = new Point(0, top + 20),
                Size = new Size(600, 20),
                Dock = DockStyle.Left,
                Font = descriptionFont,
                BorderStyle = BorderStyle.None,
                ReadOnly = true,
                BackColor = BackColor
            };

			// The net margin ends up as left 6, top 4, right 3, bottom 3.
			descriptionTextBox.Margin = new Padding(6, 3, 3, 3);
			var margin = descriptionTextBox.Margin;
            descriptionTextBox.Margin = new Padding(margin.Left, 4, margin.Right, margin.Bottom);

            #endregion

            // Each entry adds four table rows: title and button, a 1-pixel separator, the
            // description, and a 10-pixel spacer. For example, three entries use rows 0 to 11 and
            // put the filler at 12.
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, ApplicationHelper.Instance.ScaleDpiValue(28)));
            tableLayoutPanel1.Controls.Add(titleLabel, 0, tableRowCount);
            tableLayoutPanel1.Controls.Add(button, 1, tableRowCount);
            
            // The post-increment sets the height of the row just added and moves the counter to
            // the next free row.
            tableLayoutPanel1.RowStyles[tableRowCount++].Height = ApplicationHelper.Instance.ScaleDpiValue(28);

            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 1));
            tableLayoutPanel1.Controls.Add(separatorLabel, 0, tableRowCount);
            tableLayoutPanel1.RowStyles[tableRowCount++].Height = 1;
            tableLayoutPanel1.SetColumnSpan(separatorLabel, 2);

            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20));
            tableLayoutPanel1.Controls.Add(descriptionTextBox, 0, tableRowCount);
            // The description height is 20 pixels per line, so About with 2 lines gets 40.
            tableLayoutPanel1.RowStyles[tableRowCount++].Height = 20*descriptionRowCount;
            tableLayoutPanel1.SetColumnSpan(descriptionTextBox, 2);

            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10));
            // The spacer row holds no control; it only adds vertical gap before the next entry.
            tableLayoutPanel1.RowStyles[tableRowCount++].Height = 10;

        }

        /// <summary>
        /// Measures the button's required width from its text with the helper's extra argument of
        /// 10; the using block disposes the temporary Graphics.
        /// </summary>
        private int GetButtonWidth(Button button)
        {
            using (var graphics = CreateGraphics())
            {
                int minWidth = FormHelper.CalculateControlWidthFromText(graphics, button, 10);
                return minWidth;
            }
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Managed resources, including the two owned fonts, are released only on an explicit
        /// dispose, not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                titleFont.Dispose();
                descriptionFont.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the table takes its settings from resources and keeps a minimum width
        /// of 343 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ResourcesOptionsControl));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.MinimumSize = new System.Drawing.Size(343, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// ResourcesOptionsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "ResourcesOptionsControl";
			this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
			this.ResumeLayout(false);
        }

        #endregion



        /// <summary>
        /// Index of the next free table row, shared by the AddRow calls and the filler row added in
        /// OnLoad.
        /// </summary>
        private int tableRowCount;

        private readonly System.Drawing.Font titleFont;

        private readonly System.Drawing.Font descriptionFont;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
