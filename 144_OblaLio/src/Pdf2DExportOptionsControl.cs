using OblaLio.UserInterface;

namespace OblaLio
{
	[System.ComponentModel.ToolboxItem(false)]
	public class Pdf2DExportOptionsControl : BaseFileDialogPanelControl
	{
		public Pdf2DExportOptionsControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// standard dpi values.
		/// </summary>
		private static int[] dpi = new int[] { 96, 100, 110, 200, 300, 400, 500, 600 };

		private SaveFileDialogEx ParentDialog;
		private bool ignoreSelectedIndexChanged;
		private bool ignoreOverlayVectorEdgesChanged;

		/// <summary>
		/// Map from index in the combo box to the dpi value
		/// </summary>
		private System.Collections.Generic.Dictionary<int, int> indexToDpi = new
		System.Collections.Generic.Dictionary<int, int>();

		/// <summary>
		/// Index of "Custom"
		/// </summary>
		private int customIndex;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label dpiLabel;
		private System.Windows.Forms.ComboBox dpiComboBox;
		private System.Windows.Forms.CheckBox saveAllDrawingsCheckBox;
		private System.Windows.Forms.Button optionsButton;
		private System.Windows.Forms.CheckBox overlayVectorEdgesCheckBox;

		private void saveAllDrawingsCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Flips the stored value instead of reading Checked, so it assumes the setting and the
			// box start out matching. Each CheckedChanged toggles it once.
			UserSettings.Default.Pdf2DSaveAllSheets = !UserSettings.Default.Pdf2DSaveAllSheets;
		}

		private void overlayVectorEdgesCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// SettingsChanged sets this flag so that copying the stored value into the box does
			// not toggle the setting back.
			if (!ignoreOverlayVectorEdgesChanged)
				UserSettings.Default.OverlayVectorEdges = !UserSettings.Default.OverlayVectorEdges;
		}

		/// <summary>
		/// Fills the dpi combo box and selects the value stored in user settings
		/// </summary>
		private void UpdateDpiCombo()
		{
			dpiComboBox.Items.Clear();
			indexToDpi.Clear();
			// Stays true while the stored dpi is not one of the standard values, until it has been
			// placed in the list.
			bool addCurrentAfterLoop = true;
			int current = UserSettings.Default.Pdf2DShadedQuality;
			// Check to see whether the current dpi already shows in the combobox as a standard value.
			foreach (int dpiValue in dpi)
			{
				if (dpiValue == current)
				{
					addCurrentAfterLoop = false;
					break;
				}
			}

			foreach (int dpiValue in dpi)
			{
				int selectIndex;

				// Add non standard value of dpi to the right position.
				if ((current < dpiValue) && addCurrentAfterLoop)
				{
					selectIndex = dpiComboBox.Items.Add(string.Format("{0}", current));
					indexToDpi[selectIndex] = current;
					addCurrentAfterLoop = false;
				}

				// Add standard values of dpi.
				selectIndex = dpiComboBox.Items.Add(string.Format("{0}", dpiValue));
				indexToDpi[selectIndex] = dpiValue;
			}

			// Only reached when the value is above every standard entry. For example, 700 goes
			// after 600 and before "Custom".
			if (addCurrentAfterLoop)
			{
				// Add non standard value of dpi at the end.
				int selectIndex = dpiComboBox.Items.Add(string.Format("{0}", current));
				indexToDpi[selectIndex] = current;
			}

			// Add a non-numeric choice that opens options.
			customIndex = dpiComboBox.Items.Add(OblaLio.Properties.Resources.Pdf2DShadedQualityCustom);

			// Stops the handler from writing the setting back or opening the options while the
			// list is rebuilt.
			ignoreSelectedIndexChanged = true;
			// The match is on text, so this format must stay the same as the one used for the
			// items.
			dpiComboBox.SelectedItem = string.Format("{0}", current);
			ignoreSelectedIndexChanged = false;
		}

		void SettingsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Keeps overlayVectorEdgesCheckBox_CheckedChanged from toggling the setting while it
			// is only being synced.
			ignoreOverlayVectorEdgesChanged = true;
			this.overlayVectorEdgesCheckBox.Checked = UserSettings.Default.OverlayVectorEdges;
			ignoreOverlayVectorEdgesChanged = false;
		}

		#region Events
		private void dpiComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (ignoreSelectedIndexChanged)
			{
				return;
			}
			bool updated = false;
			if (dpiComboBox.SelectedIndex == customIndex)
			{
				OblaLio.UICommands.UICommandManager.Instance.ExecuteUICommand("ShowFileOptions");
				// The options may have changed the dpi, so the list is rebuilt before the selected
				// index is read below.
				UpdateDpiCombo();
				updated = true;
			}
			int quality;
			indexToDpi.TryGetValue(dpiComboBox.SelectedIndex, out quality);
			UserSettings.Default.Pdf2DShadedQuality = quality;

			if (updated)
			{
				//HACK: Need to refresh now, because the change doesn't happen until after the combobox has dropped down
				this.ParentDialog.TryUpdateComboBox(this.dpiComboBox);
			}
		}
		#endregion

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Pdf2DExportOptionsControl));
			this.dpiLabel = new System.Windows.Forms.Label();
			this.dpiComboBox = new System.Windows.Forms.ComboBox();
			this.saveAllDrawingsCheckBox = new System.Windows.Forms.CheckBox();
			this.optionsButton = new System.Windows.Forms.Button();
			this.overlayVectorEdgesCheckBox = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// dpiLabel
			// 
			resources.ApplyResources(this.dpiLabel, "dpiLabel");
			this.dpiLabel.Name = "dpiLabel";
			// 
			// dpiComboBox
			// 
			this.dpiComboBox.FormattingEnabled = true;
			resources.ApplyResources(this.dpiComboBox, "dpiComboBox");
			this.dpiComboBox.Name = "dpiComboBox";
			this.dpiComboBox.SelectedIndexChanged += new System.EventHandler(this.dpiComboBox_SelectedIndexChanged);
			// 
			// saveAllDrawingsCheckBox
			// 
			resources.ApplyResources(this.saveAllDrawingsCheckBox, "saveAllDrawingsCheckBox");
			this.saveAllDrawingsCheckBox.Name = "saveAllDrawingsCheckBox";
			this.saveAllDrawingsCheckBox.UseVisualStyleBackColor = true;
			// 
			// optionsButton
			// 
			resources.ApplyResources(this.optionsButton, "optionsButton");
			this.optionsButton.Name = "optionsButton";
			this.optionsButton.Tag = "shorttext";
			this.optionsButton.UseVisualStyleBackColor = true;
			// 
			// overlayVectorEdgesCheckBox
			// 
			resources.ApplyResources(this.overlayVectorEdgesCheckBox, "overlayVectorEdgesCheckBox");
			this.overlayVectorEdgesCheckBox.Name = "overlayVectorEdgesCheckBox";
			this.overlayVectorEdgesCheckBox.UseVisualStyleBackColor = true;
			// 
			// Pdf2DExportOptionsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.saveAllDrawingsCheckBox);
			this.Controls.Add(this.overlayVectorEdgesCheckBox);
			this.Controls.Add(this.dpiComboBox);
			this.Controls.Add(this.dpiLabel);
			this.Controls.Add(this.optionsButton);
			this.Name = "Pdf2DExportOptionsControl";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
