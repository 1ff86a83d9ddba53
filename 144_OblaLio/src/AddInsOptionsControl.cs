/*
 * Shows the add-ins options page. It lists every non-internal add-in with its status, shows
 * details for the selected one, and writes checkbox edits back as enable flags. OnLoad fills the
 * list from AddInManager. Each item's Tag holds its AddIn, which both the selection handler and
 * SaveChanges read back. The selection handler fills the detail labels on the right, and it
 * switches the description caption to an error display when the add-in has a LastError.
 */
using OblaLio.AddIns;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio
{
	internal class AddInsOptionsControl : BaseOptionsPanelControl
	{
		/// <summary>
		/// The designer caption of addInDescriptionLabel, kept so it can be restored after the
		/// error caption has replaced it.
		/// </summary>
		private string addInDescriptionLabelText;

		private IContainer components;

		private DevComponents.DotNetBar.PanelEx panelEx1;

		private ListView addInListView;

		private ColumnHeader nameColumnHeader;

		private ColumnHeader locationColumnHeader;

		private Label addinNameLabel;

		private Label addInPublisherLabel;

		private Label addInLocationLabel;

		private Label addInDescriptionLabel;

		private Label nameLabel;

		private Label publisherLabel;

		private Label locationLabel;

		private Label descriptionLabel;

		private Label manifestLabel;

		private Label label2;

		private ColumnHeader statusColumnHeader;

		public AddInsOptionsControl()
		{
			InitializeComponent();
			DisableControlsIfNecessary();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// In the designer, no add-ins are listed and no labels are repositioned.
			if (base.DesignMode)
			{
				return;
			}
			// Captured before the first item is selected below, because selecting raises
			// SelectedIndexChanged, which may overwrite this caption with the error text.
			addInDescriptionLabelText = addInDescriptionLabel.Text;
			foreach (AddIn addIn in AddInManager.Instance.AddIns)
			{
				if (!addIn.IsInternal)
				{
					AddToListView(addIn);
				}
			}
			if (addInListView.Items.Count > 0)
			{
				addInListView.Items[0].Selected = true;
				// Column 2 is the location column; sizing it to its content after filling keeps
				// full assembly paths visible.
				addInListView.Columns[2].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
			}
			// Each caption in the first array is paired with the value label at the same index in
			// the second, with a spacing of 20.
			FormHelper.PositionControlsToRight(new Control[]
			{
				this.addinNameLabel,
				this.addInPublisherLabel,
				this.addInLocationLabel,
				this.label2,
				this.addInDescriptionLabel
			}, new Control[]
			{
				this.nameLabel,
				this.publisherLabel,
				this.locationLabel,
				this.manifestLabel,
				this.descriptionLabel
			}, 20);
		}

		private void AddToListView(AddIn addIn)
		{
			ListViewItem listViewItem = new ListViewItem(addIn.Name);
			string status;
			// Disabled is checked first, so an add-in that is both disabled and disconnected shows
			// Disabled rather than Inactive.
			if (!addIn.IsEnabled)
			{
				status = Properties.Resources.Disabled;
			}
			else if (!addIn.IsConnected)
			{
				status = Properties.Resources.Inactive;
			}
			else
			{
				status = Properties.Resources.Active;
			}
			listViewItem.SubItems.Add(status);
			listViewItem.SubItems.Add(addIn.AssemblyPath);
			listViewItem.ToolTipText = addIn.Description;
			// Grayed whenever the add-in is not running normally, including an active add-in that
			// still carries a last error.
			if (!addIn.IsEnabled || !addIn.IsConnected || !string.IsNullOrEmpty(addIn.LastError))
			{
				listViewItem.ForeColor = Color.Gray;
			}
			listViewItem.Tag = addIn;
			// The checkbox starts at the stored enable flag; SaveChanges compares against that
			// flag to detect edits.
			listViewItem.Checked = addIn.IsEnabled;
			addInListView.Items.Add(listViewItem);
		}

		private void addInListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			AddIn addIn = null;
			// MultiSelect is off, so the count is 0 or 1; with 0 the details are cleared below.
			if (addInListView.SelectedItems.Count == 1)
			{
				addIn = (addInListView.SelectedItems[0].Tag as AddIn);
			}
			if (addIn != null)
			{
				// The version is appended only in debug mode and only for enabled add-ins.
				if (UserInterface.Session.ShowDebugOptions && addIn.IsEnabled)
				{
					this.nameLabel.Text = string.Format("{0} ({1})", addIn.Name, addIn.Version);
				}
				else
				{
					this.nameLabel.Text = addIn.Name;
				}
				SetAddInDescription(addIn);
				this.locationLabel.Text = addIn.AssemblyPath;
				this.manifestLabel.Text = addIn.ManifestFileName;
				this.publisherLabel.Text = addIn.Publisher;
				return;
			}
			// Undoes any error display left by SetAddInDescription.
			this.addInDescriptionLabel.Text = addInDescriptionLabelText;
			this.addInDescriptionLabel.ForeColor = this.descriptionLabel.ForeColor;
			this.nameLabel.Text = string.Empty;
			this.descriptionLabel.Text = string.Empty;
			this.locationLabel.Text = string.Empty;
			this.manifestLabel.Text = string.Empty;
			this.publisherLabel.Text = string.Empty;
		}

		private void SetAddInDescription(AddIn addIn)
		{
			// A non-empty LastError replaces the description: the caption reads Error in red, and
			// the value label shows the error text.
			bool hasError = !string.IsNullOrEmpty(addIn.LastError);
			addInDescriptionLabel.ForeColor = (hasError ? Color.Red : this.descriptionLabel.ForeColor);
			addInDescriptionLabel.Text = (hasError ? Properties.Resources.Error : addInDescriptionLabelText);
			descriptionLabel.Text = (hasError ? addIn.LastError : addIn.Description);
		}

		public override bool SaveChanges()
		{
			foreach (ListViewItem listViewItem in addInListView.Items)
			{
				AddIn addIn = (AddIn)listViewItem.Tag;
				// Only a real change marks a restart as needed; reopening the page and saving
				// without edits leaves RestartRequired untouched.
				if (addIn.IsEnabled != listViewItem.Checked)
				{
					addIn.IsEnabled = listViewItem.Checked;
					base.RestartRequired = true;
				}
			}
			return base.SaveChanges();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddInsOptionsControl));
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.addInListView = new System.Windows.Forms.ListView();
			this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.statusColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.locationColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.addinNameLabel = new System.Windows.Forms.Label();
			this.addInPublisherLabel = new System.Windows.Forms.Label();
			this.addInLocationLabel = new System.Windows.Forms.Label();
			this.addInDescriptionLabel = new System.Windows.Forms.Label();
			this.nameLabel = new System.Windows.Forms.Label();
			this.publisherLabel = new System.Windows.Forms.Label();
			this.locationLabel = new System.Windows.Forms.Label();
			this.descriptionLabel = new System.Windows.Forms.Label();
			this.manifestLabel = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			base.SuspendLayout();
			resources.ApplyResources(this.panelEx1, "panelEx1");
			this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(227, 239, 255);
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
			this.panelEx1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
			this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			this.addInListView.Activation = System.Windows.Forms.ItemActivation.OneClick;
			resources.ApplyResources(this.addInListView, "addInListView");
			this.addInListView.CheckBoxes = true;
			this.addInListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]
			{
				this.nameColumnHeader,
				this.statusColumnHeader,
				this.locationColumnHeader
			});
			this.addInListView.FullRowSelect = true;
			this.addInListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.addInListView.HideSelection = false;
			this.addInListView.MultiSelect = false;
			this.addInListView.Name = "addInListView";
			this.addInListView.ShowItemToolTips = true;
			this.addInListView.UseCompatibleStateImageBehavior = false;
			this.addInListView.View = System.Windows.Forms.View.Details;
			this.addInListView.SelectedIndexChanged += new System.EventHandler(this.addInListView_SelectedIndexChanged);
			resources.ApplyResources(this.nameColumnHeader, "nameColumnHeader");
			resources.ApplyResources(this.statusColumnHeader, "statusColumnHeader");
			resources.ApplyResources(this.locationColumnHeader, "locationColumnHeader");
			resources.ApplyResources(this.addinNameLabel, "addinNameLabel");
			this.addinNameLabel.Name = "addinNameLabel";
			resources.ApplyResources(this.addInPublisherLabel, "addInPublisherLabel");
			this.addInPublisherLabel.Name = "addInPublisherLabel";
			resources.ApplyResources(this.addInLocationLabel, "addInLocationLabel");
			this.addInLocationLabel.Name = "addInLocationLabel";
			resources.ApplyResources(this.addInDescriptionLabel, "addInDescriptionLabel");
			this.addInDescriptionLabel.Name = "addInDescriptionLabel";
			resources.ApplyResources(this.nameLabel, "nameLabel");
			this.nameLabel.Name = "nameLabel";
			resources.ApplyResources(this.publisherLabel, "publisherLabel");
			this.publisherLabel.Name = "publisherLabel";
			resources.ApplyResources(this.locationLabel, "locationLabel");
			this.locationLabel.AutoEllipsis = true;
			this.locationLabel.Name = "locationLabel";
			resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
			this.descriptionLabel.Name = "descriptionLabel";
			resources.ApplyResources(this.manifestLabel, "manifestLabel");
			this.manifestLabel.AutoEllipsis = true;
			this.manifestLabel.Name = "manifestLabel";
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.addInDescriptionLabel);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.addInLocationLabel);
			base.Controls.Add(this.addInPublisherLabel);
			base.Controls.Add(this.descriptionLabel);
			base.Controls.Add(this.manifestLabel);
			base.Controls.Add(this.locationLabel);
			base.Controls.Add(this.publisherLabel);
			base.Controls.Add(this.nameLabel);
			base.Controls.Add(this.addinNameLabel);
			base.Controls.Add(this.addInListView);
			base.Controls.Add(this.panelEx1);
			base.MinimumSize = new System.Drawing.Size(491, 319);
			base.Name = "AddInsOptionsControl";
			base.Controls.SetChildIndex(this.panelEx1, 0);
			base.Controls.SetChildIndex(this.addInListView, 0);
			base.Controls.SetChildIndex(this.addinNameLabel, 0);
			base.Controls.SetChildIndex(this.nameLabel, 0);
			base.Controls.SetChildIndex(this.publisherLabel, 0);
			base.Controls.SetChildIndex(this.locationLabel, 0);
			base.Controls.SetChildIndex(this.manifestLabel, 0);
			base.Controls.SetChildIndex(this.descriptionLabel, 0);
			base.Controls.SetChildIndex(this.addInPublisherLabel, 0);
			base.Controls.SetChildIndex(this.addInLocationLabel, 0);
			base.Controls.SetChildIndex(this.label2, 0);
			base.Controls.SetChildIndex(this.addInDescriptionLabel, 0);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
