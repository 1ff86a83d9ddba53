/*
 * Builds the form's control tree: a main zoom viewer and a small overview pane, toolbar buttons
 * for the lens, marks and the visibility and dimming of the difference, actual and expected
 * layers, then the comment, user and check-in controls, the update buttons and the Continue and
 * Stop buttons. Each button's Click is wired to a handler in the partial class, and most controls
 * are anchored to the bottom so the viewer takes the extra space on resize. The tooltip is created
 * on the components container, so Dispose releases it with that container.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio
{
	partial class PrintValidationForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// The container is disposed only on an explicit dispose and only if it was created;
		/// base.Dispose then releases the form and its child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components                = new System.ComponentModel.Container();
			this.zoomBoxCtrl               = new DxWrapper.ZoomBoxCtrl();
			this.zoomBoxViewAll            = new DxWrapper.ZoomBoxView();
			this.showLensButton            = new System.Windows.Forms.Button();
			this.markButton                = new System.Windows.Forms.Button();
			this.showMarkButton            = new System.Windows.Forms.Button();
			this.accMarkButton             = new System.Windows.Forms.Button();
			this.clearMarkButton           = new System.Windows.Forms.Button();
			this.showDifButton             = new System.Windows.Forms.Button();
			this.dimmDifButton             = new System.Windows.Forms.Button();
			this.setDimmDifButton          = new System.Windows.Forms.Button();
			this.showNewButton             = new System.Windows.Forms.Button();
			this.dimmNewButton             = new System.Windows.Forms.Button();
			this.setDimmNewButton          = new System.Windows.Forms.Button();
			this.showOldButton             = new System.Windows.Forms.Button();
			this.dimmOldButton             = new System.Windows.Forms.Button();
			this.setDimmOldButton          = new System.Windows.Forms.Button();
			this.linkVisibilityButton      = new System.Windows.Forms.Button();
			this.swapOrderButton           = new System.Windows.Forms.Button();
			this.statusStrip               = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel      = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolTip                   = new System.Windows.Forms.ToolTip(this.components);
			this.label1                    = new System.Windows.Forms.Label();
			this.label2                    = new System.Windows.Forms.Label();
			this.label3                    = new System.Windows.Forms.Label();
			this.continueButton            = new System.Windows.Forms.Button();
			this.userLabel                 = new System.Windows.Forms.Label();
			this.label4                    = new System.Windows.Forms.Label();
			this.stopButton                = new System.Windows.Forms.Button();
			this.userTextBox            = new System.Windows.Forms.TextBox();
			this.label5                    = new System.Windows.Forms.Label();
			this.label6                    = new System.Windows.Forms.Label();
			this.updateAndContinueButton   = new System.Windows.Forms.Button();
			this.updateBaseLineButton      = new System.Windows.Forms.Button();
			this.commentTextBox            = new System.Windows.Forms.TextBox();
			this.tfExeWarningLabel         = new System.Windows.Forms.Label();
			this.checkInAutomaticallyCheckBox = new System.Windows.Forms.CheckBox();
			this.statusStrip.SuspendLayout();
			this.SuspendLayout();
		
			// 
			// zoomBoxCtrl
			// 
			this.zoomBoxCtrl.AccumulateMarks = false;
			this.zoomBoxCtrl.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.zoomBoxCtrl.BackColor = System.Drawing.SystemColors.Window;
			this.zoomBoxCtrl.DimmDifImage = false;
			this.zoomBoxCtrl.DimmNewImage = false;
			this.zoomBoxCtrl.DimmOldImage = false;
			this.zoomBoxCtrl.Location  = new System.Drawing.Point(0, 0);
			this.zoomBoxCtrl.Margin    = new System.Windows.Forms.Padding(0);
			this.zoomBoxCtrl.MarkEnabled = false;
			this.zoomBoxCtrl.Name      = "zoomBoxCtrl";
			this.zoomBoxCtrl.ShowDifImage = false;
			this.zoomBoxCtrl.ShowMark    = false;
			this.zoomBoxCtrl.ShowNewImage = true;
			this.zoomBoxCtrl.ShowOldImage = false;
			this.zoomBoxCtrl.Size      = new System.Drawing.Size(913, 374);
			this.zoomBoxCtrl.TabIndex  = 0;
			
			// 
			// zoomBoxViewAll
			// 
			this.zoomBoxViewAll.Anchor           = (AnchorStyles.Bottom | AnchorStyles.Left);
			this.zoomBoxViewAll.BorderStyle      = BorderStyle.FixedSingle;
			this.zoomBoxViewAll.DimmDifImage     = false;
			this.zoomBoxViewAll.DimmDifValue     = 0.5F;
			this.zoomBoxViewAll.DimmNewImage     = false;
			this.zoomBoxViewAll.DimmNewValue     = 0.5F;
			this.zoomBoxViewAll.DimmOldImage     = false;
			this.zoomBoxViewAll.DimmOldValue     = 0.5F;
			this.zoomBoxViewAll.Location         = new Point(12, 389);
			this.zoomBoxViewAll.MarkEnabled      = false;
			this.zoomBoxViewAll.Name             = "zoomBoxViewAll";
			this.zoomBoxViewAll.ShowDifImage     = false;
			this.zoomBoxViewAll.ShowNewImage     = true;
			this.zoomBoxViewAll.ShowOldImage     = false;
			this.zoomBoxViewAll.Size             = new Size(130, 130);
			this.zoomBoxViewAll.TabIndex         = 1;

			//
			// showLensButton
			//
			this.showLensButton.Anchor               = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.showLensButton.FlatAppearance.BorderColor      = System.Drawing.SystemColors.ButtonShadow;
			this.showLensButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 128, 0);
			this.showLensButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 192, 128);
			this.showLensButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.showLensButton.Location  = new System.Drawing.Point(164, 389);
			this.showLensButton.Name      = "showLensButton";
			this.showLensButton.Size      = new System.Drawing.Size(22, 22);
			this.showLensButton.TabIndex  = 2;
			this.toolTip.SetToolTip(this.showLensButton, "Show Lens");
			this.showLensButton.UseVisualStyleBackColor = true;
			this.showLensButton.Click += new System.EventHandler(this.showLensButton_Click);
			
			//
			// markButton
			//
			this.markButton.Anchor                   = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.markButton.FlatAppearance.BorderColor          = System.Drawing.SystemColors.ButtonShadow;
			this.markButton.FlatAppearance.MouseDownBackColor   = Color.FromArgb(255, 128, 0);
			this.markButton.FlatAppearance.MouseOverBackColor   = Color.FromArgb(255, 192, 128);
			this.markButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.markButton.Location  = new System.Drawing.Point(197, 389);
			this.markButton.Name      = "markButton";
			this.markButton.Size      = new System.Drawing.Size(22, 22);
			this.markButton.TabIndex  = 3;
			this.toolTip.SetToolTip(this.markButton, "Mark inspected area");
			this.markButton.UseVisualStyleBackColor = true;
			this.markButton.Click += new System.EventHandler(this.markButton_Click);
			
			//
			// showMarkButton
			//
			this.showMarkButton.Anchor               = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.showMarkButton.FlatAppearance.BorderColor      = System.Drawing.SystemColors.ButtonShadow;
			this.showMarkButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 128, 0);
			this.showMarkButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 192, 128);
			this.showMarkButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.showMarkButton.Location  = new System.Drawing.Point(225, 389);
			this.showMarkButton.Name      = "showMarkButton";
			this.showMarkButton.Size      = new System.Drawing.Size(22, 22);
			this.showMarkButton.TabIndex  = 4;
			this.toolTip.SetToolTip(this.showMarkButton, "Show inspected area");
			this.showMarkButton.UseVisualStyleBackColor = true;
			this.showMarkButton.Click += new System.EventHandler(this.showMarkButton_Click);
			
			//
			// accMarkButton
			//
			this.accMarkButton.Anchor                = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.accMarkButton.FlatAppearance.BorderColor       = System.Drawing.SystemColors.ButtonShadow;
			this.accMarkButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 128, 0);
			this.accMarkButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 192, 128);
			this.accMarkButton.FlatStyle  = System.Windows.Forms.FlatStyle.Flat;
			this.accMarkButton.Location  = new System.Drawing.Point(253, 389);
			this.accMarkButton.Name      = "accMarkButton";
			this.accMarkButton.Size      = new System.Drawing.Size(22, 22);
			this.accMarkButton.TabIndex  = 5;
			this.toolTip.SetToolTip(this.accMarkButton, "Accumulate inspected area");
			this.accMarkButton.UseVisualStyleBackColor = true;
			this.accMarkButton.Click += new System.EventHandler(this.accMarkButton_Click);
			
			//
			// clearMarkButton
			//
			this.clearMarkButton.Anchor              = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.clearMarkButton.FlatAppearance.BorderColor     = System.Drawing.SystemColors.ButtonShadow;
			this.clearMarkButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 128, 0);
			this.clearMarkButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 192, 128);
			this.clearMarkButton.FlatStyle    = System.Windows.Forms.FlatStyle.Flat;
			this.clearMarkButton.Location    = new System.Drawing.Point(281, 389);
			this.clearMarkButton.Name        = "clearMarkButton";
			this.clearMarkButton.Size        = new System.Drawing.Size(22, 22);
			this.clearMarkButton.TabIndex    = 6;
			this.toolTip.SetToolTip(this.clearMarkButton, "Clear inspected area");
			this.clearMarkButton.UseVisualStyleBackColor = true;
			this.clearMarkButton.Click += new System.EventHandler(this.clearMarkButton_Click);
			
			//
			// showDifButton
			//
			this.showDifButton.Anchor                = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.showDifButton.FlatAppearance.BorderColor       = System.Drawing.SystemColors.ButtonShadow;
			this.showDifButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 128, 0);
			this.showDifButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 192, 128);
			this.showDifButton.FlatStyle  = System.Windows.Forms.FlatStyle.Flat;
			this.showDifButton.Location  = new System.Drawing.Point(214, 430);
			this.showDifButton.Name      = "showDifButton";
			this.showDifButton.Size      = new System.Drawing.Size(22, 22);
			this.showDifButton.TabIndex  = 7;
			this.toolTip.SetToolTip(this.showDifButton, "Show Difference");
			this.showDifButton.UseVisualStyleBackColor = true;
			this.showDifButton.Click += new System.EventHandler(this.showDifButton_Click);
			
			//
			// dimmDifButton
			//
			this.dimmDifButton.Anchor                = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.dimmDifButton.FlatAppearance.BorderColor       = System.Drawing.SystemColors.ButtonShadow;
			this.dimmDifButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 128, 0);
			this.dimmDifButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 192, 128);
			this.dimmDifButton.FlatStyle  = System.Windows.Forms.FlatStyle.Flat;
			this.dimmDifButton.Location  = new System.Drawing.Point(247, 430);
			this.dimmDifButton.Name      = "dimmDifButton";
			this.dimmDifButton.Size      = new System.Drawing.Size(22, 22);
			this.dimmDifButton.TabIndex  = 8;
			this.toolTip.SetToolTip(this.dimmDifButton, "Dimm Difference");
			this.dimmDifButton.UseVisualStyleBackColor = true;
			this.dimmDifButton.Click += new System.EventHandler(this.dimmDifButton_Click);
			
			//
			// setDimmDifButton
			//
			this.setDimmDifButton.Anchor             = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.setDimmDifButton.FlatAppearance.BorderColor    = System.Drawing.SystemColors.ButtonShadow;
			this.setDimmDifButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 128, 0);
			this.setDimmDifButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 192, 128);
			this.setDimmDifButton.FlatStyle  = System.Windows.Forms.FlatStyle.Flat;
			this.setDimmDifButton.Location  = new System.Drawing.Point(268, 430);
			this.setDimmDifButton.Name      = "setDimmDifButton";
			this.setDimmDifButton.Size      = new System.Drawing.Size(17, 22);
			this.setDimmDifButton.TabIndex  = 9;
			this.setDimmDifButton.UseVisualStyleBackColor = true;
			this.setDimmDifButton.Click += new System.EventHandler(this.setDimmDifButton_Click);
			
			//
			// showNewButton
			//
			this.showNewButton.Anchor                = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.showNewButton.FlatAppearance.BorderColor       = System.Drawing.SystemColors.ButtonShadow;
			this.showNewButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 128, 0);
			this.showNewButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 192, 128);
			this.showNewButton.FlatStyle  = System.Windows.Forms.FlatStyle.Flat;
			this.showNewButton.Location  = new System.Drawing.Point(214, 468);
			this.showNewButton.Name      = "showNewButton";
			this.showNewButton.Size      = new System.Drawing.Size(22, 22);
			this.showNewButton.TabIndex  = 12;
			this.toolTip.SetToolTip(this.showNewButton, "Show Actual");
			this.showNewButton.UseVisualStyleBackColor = true;
			this.showNewButton.Click += new System.EventHandler(this.showNewButton_Click);
			
			//
			// dimmNewButton
			//
			this.dimmNewButton.Anchor                = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.dimmNewButton.FlatAppearance.BorderColor       = System.Drawing.SystemColors.ButtonShadow;
			this.dimmNewButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 128, 0);
			this.dimmNewButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 192, 128);
			this.dimmNewButton.FlatStyle  = System.Windows.Forms.FlatStyle.Flat;
			this.dimmNewButton.Location  = new System.Drawing.Point(247, 468);
			this.dimmNewButton.Name      = "dimmNewButton";
			this.dimmNewButton.Size      = new System.Drawing.Size(22, 22);
			this.dimmNewButton.TabIndex  = 13;
			this.toolTip.SetToolTip(this.dimmNewButton, "Dimm Actual");
			this.dimmNewButton.UseVisualStyleBackColor = true;
			this.dimmNewButton.Click += new System.EventHandler(this.dimmNewButton_Click);
			
			//
			// setDimmNewButton
			//
			this.setDimmNewButton.Anchor             = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.setDimmNewButton.FlatAppearance.BorderColor    = System.Drawing.SystemColors.ButtonShadow;
			this.setDimmNewButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 128, 0);
			this.setDimmNewButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 192, 128);
			this.setDimmNewButton.FlatStyle  = System.Windows.Forms.FlatStyle.Flat;
			this.setDimmNewButton.Location  = new System.Drawing.Point(268, 468);
			this.setDimmNewButton.Name      = "setDimmNewButton";
			this.setDimmNewButton.Size      = new System.Drawing.Size(17, 22);
			this.setDimmNewButton.TabIndex  = 14;
			this.setDimmNewButton.UseVisualStyleBackColor = true;
			this.setDimmNewButton.Click += new System.EventHandler(this.setDimmNewButton_Click);
			
			//
			// showOldButton
			//
			this.showOldButton.Anchor                = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.showOldButton.FlatAppearance.BorderColor       = System.Drawing.SystemColors.ButtonShadow;
			this.showOldButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 128, 0);
			this.showOldButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 192, 128);
			this.showOldButton.FlatStyle  = System.Windows.Forms.FlatStyle.Flat;
			this.showOldButton.Location  = new System.Drawing.Point(214, 496);
			this.showOldButton.Name      = "showOldButton";
			this.showOldButton.Size      = new System.Drawing.Size(22, 22);
			this.showOldButton.TabIndex  = 15;
			this.toolTip.SetToolTip(this.showOldButton, "Show Expected");
			this.showOldButton.UseVisualStyleBackColor = true;
			this.showOldButton.Click += new System.EventHandler(this.showOldButton_Click);
			
			//
			// dimmOldButton
			//
			this.dimmOldButton.Anchor                = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.dimmOldButton.FlatAppearance.BorderColor       = System.Drawing.SystemColors.ButtonShadow;
			this.dimmOldButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 128, 0);
			this.dimmOldButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 192, 128);
			this.dimmOldButton.FlatStyle  = System.Windows.Forms.FlatStyle.Flat;
			this.dimmOldButton.Location  = new System.Drawing.Point(247, 496);
			this.dimmOldButton.Name      = "dimmOldButton";
			this.dimmOldButton.Size      = new System.Drawing.Size(22, 22);
			this.dimmOldButton.TabIndex  = 16;	
			this.toolTip.SetToolTip(this.dimmOldButton, "Dimm Expected");
			this.dimmOldButton.UseVisualStyleBackColor = true;
			this.dimmOldButton.Click += new System.EventHandler(this.dimmOldButton_Click);

			//
			// setDimmOldButton
			//
			this.setDimmOldButton.Anchor             = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.setDimmOldButton.FlatAppearance.BorderColor    = System.Drawing.SystemColors.ButtonShadow;
			this.setDimmOldButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 128, 0);
			this.setDimmOldButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 192, 128);
			this.setDimmOldButton.FlatStyle  = System.Windows.Forms.FlatStyle.Flat;
			this.setDimmOldButton.Location  = new System.Drawing.Point(268, 496);
			this.setDimmOldButton.Name      = "setDimmOldButton";
			this.setDimmOldButton.Size      = new System.Drawing.Size(17, 22);
			this.setDimmOldButton.TabIndex  = 17;
			this.setDimmOldButton.UseVisualStyleBackColor = true;
			this.setDimmOldButton.Click += new System.EventHandler(this.setDimmOldButton_Click);

			//
			// linkVisibilityButton
			//
			this.linkVisibilityButton.Anchor                 = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.linkVisibilityButton.FlatAppearance.BorderColor        = System.Drawing.SystemColors.ButtonShadow;
			this.linkVisibilityButton.FlatAppearance.MouseDownBackColor  = Color.FromArgb(255, 128, 0);
			this.linkVisibilityButton.FlatAppearance.MouseOverBackColor  = Color.FromArgb(255, 192, 128);
			this.linkVisibilityButton.FlatStyle  = System.Windows.Forms.FlatStyle.Flat;
			this.linkVisibilityButton.Location  = new System.Drawing.Point(186, 468);
			this.linkVisibilityButton.Name      = "linkVisibilityButton";
			this.linkVisibilityButton.Size      = new System.Drawing.Size(22, 50);
			this.linkVisibilityButton.TabIndex  = 11;
			this.toolTip.SetToolTip(this.linkVisibilityButton, "Link Actual & Expected visibility");
			this.linkVisibilityButton.UseVisualStyleBackColor = true;
			this.linkVisibilityButton.Click += new System.EventHandler(this.linkVisibilityButton_Click);
			
			//
			// swapOrderButton
			//
			this.swapOrderButton.Anchor              = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.swapOrderButton.FlatAppearance.BorderColor     = System.Drawing.SystemColors.ButtonShadow;
			this.swapOrderButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 128, 0);
			this.swapOrderButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(255, 192, 128);
			this.swapOrderButton.FlatStyle  = System.Windows.Forms.FlatStyle.Flat;
			this.swapOrderButton.Location  = new System.Drawing.Point(158, 468);
			this.swapOrderButton.Name      = "swapOrderButton";
			this.swapOrderButton.Size      = new System.Drawing.Size(22, 50);
			this.swapOrderButton.TabIndex  = 10;
			this.toolTip.SetToolTip(this.swapOrderButton, "Swap Actual & Expected order");
			this.swapOrderButton.UseVisualStyleBackColor = true;
			this.swapOrderButton.Click += new System.EventHandler(this.swapOrderButton_Click);

			//
			// statusStrip
			//
			this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripStatusLabel });
			this.statusStrip.Location  = new System.Drawing.Point(0, 539);
			this.statusStrip.Name      = "statusStrip";
			this.statusStrip.Size      = new System.Drawing.Size(913, 22);
			this.statusStrip.TabIndex  = 18;
			this.statusStrip.Text        = "statusStrip1";
			
			//
			// toolStripStatusLabel
			//
			this.toolStripStatusLabel.ForeColor = System.Drawing.Color.Red;
			this.toolStripStatusLabel.Name      = "toolStripStatusLabel";
			this.toolStripStatusLabel.Size      = new System.Drawing.Size(16, 17);
			this.toolStripStatusLabel.Text        = "...";
			
			//
			// label1
			//
			this.label1.Anchor      = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.label1.AutoSize    = true;
			this.label1.Location   = new System.Drawing.Point(291, 435);
			this.label1.Name       = "label1";
			this.label1.Size       = new System.Drawing.Size(56, 13);
			this.label1.TabIndex   = 19;
			this.label1.Text         = "Difference";
			
			//
			// label2
			//
			this.label2.Anchor      = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.label2.AutoSize    = true;
			this.label2.Location   = new System.Drawing.Point(291, 473);
			this.label2.Name       = "label2";
			this.label2.Size       = new System.Drawing.Size(37, 13);
			this.label2.TabIndex   = 19;
			this.label2.Text         = "Actual";
			
			//
			// label3
			//
			this.label3.Anchor      = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.label3.AutoSize    = true;
			this.label3.Location   = new System.Drawing.Point(291, 501);
			this.label3.Name       = "label3";
			this.label3.Size       = new System.Drawing.Size(52, 13);
			this.label3.TabIndex   = 19;
			this.label3.Text         = "Expected";
			
			//
			// continueButton
			//
			this.continueButton.Anchor       = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.continueButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.continueButton.Location    = new System.Drawing.Point(820, 481);
			this.continueButton.Name        = "continueButton";
			this.continueButton.Size        = new System.Drawing.Size(84, 23);
			this.continueButton.TabIndex    = 21;
			this.continueButton.Text          = "Continue";
			this.continueButton.UseVisualStyleBackColor = true;
			this.continueButton.Click += new System.EventHandler(this.continueButton_Click);
			
			//
			// userLabel
			//
			this.userLabel.AutoSize     = true;
			this.userLabel.Location    = new System.Drawing.Point(-29, -239);
			this.userLabel.Name        = "userLabel";
			this.userLabel.Size        = new System.Drawing.Size(32, 13);
			this.userLabel.TabIndex    = 27;
			this.userLabel.Text          = "User:";
			
			//
			// label4
			//
			this.label4.AutoSize    = true;
			this.label4.Location   = new System.Drawing.Point(-29, -265);
			this.label4.Name       = "label4";
			this.label4.Size       = new System.Drawing.Size(54, 13);
			this.label4.TabIndex   = 28;
			this.label4.Text         = "Comment:";
			
			//
			// stopButton
			//
			this.stopButton.Anchor       = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.stopButton.Location    = new System.Drawing.Point(820, 510);
			this.stopButton.Name        = "stopButton";
			this.stopButton.Size        = new System.Drawing.Size(84, 23);
			this.stopButton.TabIndex    = 20;
			this.stopButton.Text          = "Stop";
			this.stopButton.UseVisualStyleBackColor = true;
			this.stopButton.Click += new System.EventHandler(this.stopButton_Click);
			
			//
			// userTextBox
			//
			this.userTextBox.Anchor = (AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left));
			this.userTextBox.Location = new System.Drawing.Point(481, 415);
			this.userTextBox.Name = "userTextBox";
			this.userTextBox.Size = new System.Drawing.Size(75, 20);
			this.userTextBox.TabIndex = 15;
			
			//
			// label5
			//
			this.label5.Anchor = (AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left));
			this.label5.AutoSize = true;
			this.label5.Location = new Point(421, 418);
			this.label5.Name = "label5";
			this.label5.Size = new Size(32, 13);
			this.label5.TabIndex = 14;
			this.label5.Text = "User:";
			
			//
			// label6
			//
			this.label6.Anchor = (AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left));
			this.label6.AutoSize = true;
			this.label6.Location = new Point(421, 392);
			this.label6.Name = "label6";
			this.label6.Size = new Size(54, 13);
			this.label6.TabIndex = 14;
			this.label6.Text = "Comment:";
			
			//
			// updateAndContinueButton
			//
			this.updateAndContinueButton.Anchor = (AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left));
			this.updateAndContinueButton.ForeColor = Color.Red;
			this.updateAndContinueButton.Location = new Point(549, 467);
			this.updateAndContinueButton.Name = "updateAndContinueButton";
			this.updateAndContinueButton.Size = new Size(119, 23);
			this.updateAndContinueButton.TabIndex = 12;
			this.updateAndContinueButton.Text = "Update && Continue";
			this.updateAndContinueButton.UseVisualStyleBackColor = true;
			this.updateAndContinueButton.Click += new EventHandler(this.updateAndContinueButton_Click);
			
			//
			// updateBaseLineButton
			//
			this.updateBaseLineButton.Anchor = (AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left));
			this.updateBaseLineButton.Location = new Point(424, 467);
			this.updateBaseLineButton.Name = "updateBaseLineButton";
			this.updateBaseLineButton.Size = new Size(119, 23);
			this.updateBaseLineButton.TabIndex = 12;
			this.updateBaseLineButton.Text = "Update";
			this.updateBaseLineButton.UseVisualStyleBackColor = true;
			this.updateBaseLineButton.Click += new EventHandler(this.updateBaseLineButton_Click);
			
			//
			// commentTextBox
			//
			this.commentTextBox.Anchor = (AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left));
			this.commentTextBox.Location = new Point(481, 389);
			this.commentTextBox.Name = "commentTextBox";
			this.commentTextBox.Size = new Size(416, 20);
			this.commentTextBox.TabIndex = 13;
			this.commentTextBox.TextChanged += new EventHandler(this.commentTextBox_TextChanged);
			
			//
			// tfExeWarningLabel
			//
			this.tfExeWarningLabel.Anchor = (AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left));
			this.tfExeWarningLabel.ForeColor = Color.DarkRed;
			this.tfExeWarningLabel.Location = new Point(421, 499);
			this.tfExeWarningLabel.Name = "tfExeWarningLabel";
			this.tfExeWarningLabel.Size = new Size(309, 18);
			this.tfExeWarningLabel.TabIndex = 7;
			this.tfExeWarningLabel.Text = "Could not find tf.exe. Update the PATH environment variable";
			this.tfExeWarningLabel.Visible = false;
			
			//
			// checkInAutomaticallyCheckBox
			//
			this.checkInAutomaticallyCheckBox.Anchor = (AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left));
			this.checkInAutomaticallyCheckBox.AutoSize = true;
			this.checkInAutomaticallyCheckBox.Checked = true;
			this.checkInAutomaticallyCheckBox.CheckState = CheckState.Checked;
			this.checkInAutomaticallyCheckBox.Location = new Point(424, 444);
			this.checkInAutomaticallyCheckBox.Name = "checkInAutomaticallyCheckBox";
			this.checkInAutomaticallyCheckBox.Size = new Size(176, 17);
			this.checkInAutomaticallyCheckBox.TabIndex = 3;
			this.checkInAutomaticallyCheckBox.Text = "Check in changes automatically";
			this.checkInAutomaticallyCheckBox.UseVisualStyleBackColor = true;
			this.checkInAutomaticallyCheckBox.CheckedChanged += new EventHandler(this.checkInAutomaticallyCheckBox_CheckedChanged);
			
			//
			// PrintValidationForm
			//
			this.AutoScaleDimensions          = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode                = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize                   = new System.Drawing.Size(913, 561);
			this.Controls.Add(this.userTextBox);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.continueButton);
			this.Controls.Add(this.updateAndContinueButton);
			this.Controls.Add(this.userLabel);
			this.Controls.Add(this.updateBaseLineButton);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.commentTextBox);
			this.Controls.Add(this.tfExeWarningLabel);
			this.Controls.Add(this.checkInAutomaticallyCheckBox);
			this.Controls.Add(this.stopButton);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.statusStrip);
			this.Controls.Add(this.swapOrderButton);
			this.Controls.Add(this.linkVisibilityButton);
			this.Controls.Add(this.setDimmOldButton);
			this.Controls.Add(this.dimmOldButton);
			this.Controls.Add(this.showOldButton);
			this.Controls.Add(this.setDimmNewButton);
			this.Controls.Add(this.dimmNewButton);
			this.Controls.Add(this.showNewButton);
			this.Controls.Add(this.setDimmDifButton);
			this.Controls.Add(this.dimmDifButton);
			this.Controls.Add(this.showDifButton);
			this.Controls.Add(this.clearMarkButton);
			this.Controls.Add(this.accMarkButton);
			this.Controls.Add(this.showMarkButton);
			this.Controls.Add(this.markButton);
			this.Controls.Add(this.showLensButton);
			this.Controls.Add(this.zoomBoxViewAll);
			this.Controls.Add(this.zoomBoxCtrl);
			this.FormBorderStyle              = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name                         = "PrintValidationForm";
			this.StartPosition                = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text                         = "PrintValidationForm";
			
			this.statusStrip.ResumeLayout(false);
			this.statusStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Main viewer: it gets the three bitmaps in OnShown, handles arrow keys, Z shortcuts and
		/// the mouse wheel, and raises OnUpdateMark for the overview pane.
		/// </summary>
		private DxWrapper.ZoomBoxCtrl zoomBoxCtrl;
		/// <summary>
		/// Overview pane, initialized against zoomBoxCtrl in OnLoad and fitted at scale 1.
		/// </summary>
		private DxWrapper.ZoomBoxView zoomBoxViewAll;
		private System.Windows.Forms.Button showLensButton;
		private System.Windows.Forms.Button markButton;
		private System.Windows.Forms.Button showMarkButton;
		private System.Windows.Forms.Button accMarkButton;
		private System.Windows.Forms.Button clearMarkButton;
		private System.Windows.Forms.Button showDifButton;
		private System.Windows.Forms.Button dimmDifButton;
		private System.Windows.Forms.Button setDimmDifButton;
		private System.Windows.Forms.Button showNewButton;
		private System.Windows.Forms.Button dimmNewButton;
		private System.Windows.Forms.Button setDimmNewButton;
		private System.Windows.Forms.Button showOldButton;
		private System.Windows.Forms.Button dimmOldButton;
		private System.Windows.Forms.Button setDimmOldButton;
		private System.Windows.Forms.Button linkVisibilityButton;
		private System.Windows.Forms.Button swapOrderButton;
		private System.Windows.Forms.StatusStrip statusStrip;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel;
		private System.Windows.Forms.Button continueButton;
		private System.Windows.Forms.Label userLabel;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button stopButton;
		private System.Windows.Forms.TextBox userTextBox;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button updateAndContinueButton;
		private System.Windows.Forms.Button updateBaseLineButton;
		/// <summary>
		/// While this is empty, TextChanged keeps updateBaseLineButton disabled.
		/// </summary>
		private System.Windows.Forms.TextBox commentTextBox;
		/// <summary>
		/// Shown, and the update controls disabled, when TfsHelper.ProgramExists returns false at
		/// load.
		/// </summary>
		private System.Windows.Forms.Label tfExeWarningLabel;
		private System.Windows.Forms.CheckBox checkInAutomaticallyCheckBox;
	}
}
