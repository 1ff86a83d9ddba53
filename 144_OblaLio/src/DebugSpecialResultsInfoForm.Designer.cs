namespace OblaLio
{
	partial class DebugSpecialResultsInfoForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
            OblaLio.UserInterface.InteractionWindow.ActiveWindowChanged -= ActiveWindowChanged;
            if (null != this.watchPreselection)
            {
                watchPreselection.Dispose();
            }
            if (null != this.watchSelection)
            {
                watchSelection.Dispose();
            }
            base.Dispose( disposing );
		}

        #region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.infoTextBox = new System.Windows.Forms.TextBox();
			this.showSolutionBodyInfoCheckBox = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// infoTextBox
			// 
			this.infoTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.infoTextBox.Location = new System.Drawing.Point(13, 13);
			this.infoTextBox.Multiline = true;
			this.infoTextBox.Name = "infoTextBox";
			this.infoTextBox.ReadOnly = true;
			this.infoTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.infoTextBox.Size = new System.Drawing.Size(478, 653);
			this.infoTextBox.TabIndex = 0;
			// 
			// showSolutionBodyInfoCheckBox
			// 
			this.showSolutionBodyInfoCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.showSolutionBodyInfoCheckBox.AutoSize = true;
			this.showSolutionBodyInfoCheckBox.Location = new System.Drawing.Point(13, 672);
			this.showSolutionBodyInfoCheckBox.Name = "showSolutionBodyInfoCheckBox";
			this.showSolutionBodyInfoCheckBox.Size = new System.Drawing.Size(142, 17);
			this.showSolutionBodyInfoCheckBox.TabIndex = 1;
			this.showSolutionBodyInfoCheckBox.Text = "Show Solution Body Info";
			this.showSolutionBodyInfoCheckBox.UseVisualStyleBackColor = true;
			// 
			// DebugSpecialResultsInfoForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(503, 701);
			this.Controls.Add(this.showSolutionBodyInfoCheckBox);
			this.Controls.Add(this.infoTextBox);
			this.Name = "DebugSpecialResultsInfoForm";
			this.Text = "DebugSpecialResultsInfoForm";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        #endregion

        private System.Windows.Forms.TextBox infoTextBox;
		private System.Windows.Forms.CheckBox showSolutionBodyInfoCheckBox;
	}
}
