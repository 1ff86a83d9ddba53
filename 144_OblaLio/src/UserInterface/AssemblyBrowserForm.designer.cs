namespace OblaLio.UserInterface
{
    partial class AssemblyBrowserForm
    {
        #region Windows Form Designer generated code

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.AssemblyTree = new DevComponents.AdvTree.AdvTree();
            this.node1 = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            ((System.ComponentModel.ISupportInitialize)(this.AssemblyTree)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Enabled = false;
            this.okButton.Location = new System.Drawing.Point(329, 344);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "Open";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(410, 344);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 0;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // AssemblyTree
            // 
            this.AssemblyTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.AssemblyTree.AllowDrop = true;
            this.AssemblyTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AssemblyTree.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.AssemblyTree.BackgroundStyle.Class = "TreeBorderKey";
            this.AssemblyTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.AssemblyTree.LicenseKey = "LICENSE-KEY-PLACEHOLDER";
            this.AssemblyTree.Location = new System.Drawing.Point(0, 0);
            this.AssemblyTree.MultiSelect = true;
            this.AssemblyTree.MultiSelectRule = DevComponents.AdvTree.eMultiSelectRule.AnyNode;
            this.AssemblyTree.Name = "AssemblyTree";
            this.AssemblyTree.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1});
            this.AssemblyTree.NodesConnector = this.nodeConnector1;
            this.AssemblyTree.NodeStyle = this.elementStyle1;
            this.AssemblyTree.PathSeparator = ";";
            this.AssemblyTree.Size = new System.Drawing.Size(497, 336);
            this.AssemblyTree.Styles.Add(this.elementStyle1);
            this.AssemblyTree.TabIndex = 2;
            this.AssemblyTree.Text = "advTree1";
            this.AssemblyTree.SelectionChanged += new System.EventHandler(this.advTree1_SelectionChanged);
            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.Name = "node1";
            this.node1.Text = "node1";
            this.node1.NodeDoubleClick += new System.EventHandler(this.node1_NodeDoubleClick);
            //
            // nodeConnector1
            //
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // AssemblyBrowserForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(497, 377);
            this.Controls.Add(this.AssemblyTree);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.DoubleBuffered = true;
            this.Name = "AssemblyBrowserForm";
            this.Text = "Assembly Browser";
            this.Load += new System.EventHandler(this.AssemblyBrowserForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.AssemblyTree)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private DevComponents.AdvTree.AdvTree AssemblyTree;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.AdvTree.Node node1;
        private System.ComponentModel.IContainer components = null;

    }
}
