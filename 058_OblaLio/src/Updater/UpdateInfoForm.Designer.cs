namespace OblaLio.Updater
{
	partial class UpdateInfoForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( UpdateInfoForm ) );
            this.closeButton = new System.Windows.Forms.Button();
            this.itemPanel1 = new DevComponents.DotNetBar.ItemPanel();
            this.infoLabel = new DevComponents.DotNetBar.LabelX();
            this.itemPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // closeButton
            // 
            resources.ApplyResources( this.closeButton, "closeButton" );
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.closeButton.Name = "closeButton";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // itemPanel1
            // 
            resources.ApplyResources( this.itemPanel1, "itemPanel1" );
            this.itemPanel1.BackgroundStyle.BackColor = System.Drawing.Color.White;
            this.itemPanel1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel1.BackgroundStyle.BorderBottomWidth = 1;
            this.itemPanel1.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 127 ) ) ) ), ( (int)( ( (byte)( 157 ) ) ) ), ( (int)( ( (byte)( 185 ) ) ) ) );
            this.itemPanel1.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel1.BackgroundStyle.BorderLeftWidth = 1;
            this.itemPanel1.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel1.BackgroundStyle.BorderRightWidth = 1;
            this.itemPanel1.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.itemPanel1.BackgroundStyle.BorderTopWidth = 1;
            this.itemPanel1.BackgroundStyle.PaddingBottom = 1;
            this.itemPanel1.BackgroundStyle.PaddingLeft = 1;
            this.itemPanel1.BackgroundStyle.PaddingRight = 1;
            this.itemPanel1.BackgroundStyle.PaddingTop = 1;
            this.itemPanel1.Controls.Add( this.infoLabel );
            this.itemPanel1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanel1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.itemPanel1.Name = "itemPanel1";
            this.itemPanel1.ResizeItemsToFit = false;
            this.itemPanel1.TabStop = false;
            // 
            // infoLabel
            // 
            resources.ApplyResources( this.infoLabel, "infoLabel" );
            this.infoLabel.BackColor = System.Drawing.SystemColors.Window;
            this.infoLabel.ForeColor = System.Drawing.Color.Black;
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.PaddingLeft = 10;
            this.infoLabel.PaddingRight = 10;
            this.infoLabel.PaddingTop = 15;
            // 
            // UpdateInfoForm
            // 
            this.AcceptButton = this.closeButton;
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.itemPanel1 );
            this.Controls.Add( this.closeButton );
            this.DoubleBuffered = true;
            this.Name = "UpdateInfoForm";
            this.ShowIcon = true;
            this.itemPanel1.ResumeLayout( false );
            this.itemPanel1.PerformLayout();
            this.ResumeLayout( false );

		}

		#endregion

		// ReSharper disable ConvertToConstant.Local
		private System.Windows.Forms.Button closeButton;
		private DevComponents.DotNetBar.ItemPanel itemPanel1;
		private DevComponents.DotNetBar.LabelX infoLabel;
		// ReSharper restore ConvertToConstant.Local
	}
}
