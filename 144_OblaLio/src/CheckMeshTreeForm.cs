/*
 * Shows mesh-check results in a single reusable, modeless window with two trees. The left tree
 * lists one row per body, with its details as child rows, and the right tree lists the details of
 * whichever body is selected on the left. Selecting detail rows on the right replaces the active
 * interaction window's selection with the objects those details reference, and zooms to them if
 * the check box is ticked. The window's position and size live in static fields, so they carry
 * over when the form is closed and later recreated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Properties;
using DevComponents.AdvTree;
using ColumnHeader = DevComponents.AdvTree.ColumnHeader;

namespace OblaLio
{
	public partial class CheckMeshTreeForm : UIBaseForm
	{
        /// <summary>
        /// One shared instance; Show recreates it only after the previous one has been disposed.
        /// </summary>
        static CheckMeshTreeForm form;
        /// <summary>
        /// Saved by the FormClosing handler and reused the next time Show runs; null until the form
        /// has been closed once.
        /// </summary>
        static System.Drawing.Point? location;
        static System.Drawing.Size? size;

        /// <summary>
        /// Reuses the open window when there is one, so calling this again refills the same trees
        /// instead of opening a second window.
        /// </summary>
        public static void Show(IList<BodyCheckResult> results)
        {
            if (form == null || form.IsDisposed)
                form = new CheckMeshTreeForm();

            // The saved size is applied before centering, so the first centering uses the form's
            // actual size.
            if (size.HasValue)
                form.Size = size.Value;

            // Centering on the main form happens only when no position has been saved yet; after
            // that the saved position wins.
            if (!location.HasValue)
                location = FormHelper.CenterFormOnParent(ApplicationHelper.Instance.MainForm, form);
            form.Location = location.Value;

            form.Update(results);
            if (form.Visible)
                form.Activate();
            else
                form.Show(ApplicationHelper.Instance.MainForm);
        }

        CheckMeshTreeForm()
        {
            InitializeComponent();
            InitializeLeftTree();
            InitializeRightTree();
        }

        /// <summary>
        /// Rebuilds the left tree from scratch, so rows from an earlier check never remain.
        /// </summary>
        void Update(IList<BodyCheckResult> results)
        {
            leftTree.Nodes.Clear();
            foreach (BodyCheckResult result in results)
            {
                BodyNode bodyNode = new BodyNode(result);
                leftTree.Nodes.Add(bodyNode);

                foreach (BodyCheckResultDetail detail in bodyNode.Result.Details)
                {
                    bodyNode.Nodes.Add(new DetailNode(detail));
                }
            }

            // BodyNode's CompareTo ranks bodies with more errors first and breaks ties by name.
            leftTree.Nodes.Sort();
            // Selecting the first body lets the selection-change handler fill the right tree; an
            // empty result list leaves both trees empty.
            if (leftTree.Nodes.Count > 0)
                leftTree.SelectedIndex = 0;
        }

        /// <summary>
        /// The two calls differ only in their second flag, which follows the check box state.
        /// </summary>
        void zoomToFitCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (zoomToFitCheckBox.Checked)
                ZoomExtents.Execute(InteractionWindow.ActiveWindow, false, true, true);
            else
                ZoomExtents.Execute(InteractionWindow.ActiveWindow, false, false, true);
        }

        void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Saving here is what lets the static position and size outlive the disposed form.
        /// </summary>
        void CheckMeshForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            location = Location;
            size = Size;
        }

        #region Initialize Trees
        void InitializeLeftTree()
        {
            ColumnHeader columnHeader1 = new ColumnHeader("Body");
            // The relative widths 50, 25 and 25 add up to the full tree width.
            columnHeader1.Width.Relative = 50;
            leftTree.Columns.Add(columnHeader1);

            ColumnHeader columnHeader2 = new ColumnHeader("Errors");
            columnHeader2.Width.Relative = 25;
            leftTree.Columns.Add(columnHeader2);

            ColumnHeader columnHeader3 = new ColumnHeader("Warnings");
            columnHeader3.Width.Relative = 25;
            leftTree.Columns.Add(columnHeader3);
        }

        void InitializeRightTree()
        {
            ColumnHeader columnHeader = new ColumnHeader("Message");
            columnHeader.Width.Relative = 100;
            rightTree.Columns.Add(columnHeader);
        }

        /// <summary>
        /// A child detail row selected in the left tree is not a BodyNode, so the right tree is
        /// left empty.
        /// </summary>
        void leftTree_SelectionChanged(object sender, EventArgs e)
        {
            rightTree.Nodes.Clear();
            BodyNode selection = leftTree.SelectedNode as BodyNode;
            if (selection == null)
                return;
            foreach (BodyCheckResultDetail resultDetail in selection.Result.Details)
            {
                rightTree.Nodes.Add(new DetailNode(resultDetail));
            }
        }

        /// <summary>
        /// The right tree allows multi-select, so the referenced objects of every selected detail
        /// are merged into one list.
        /// </summary>
        void rightTree_SelectionChanged(object sender, EventArgs e)
        {
            List<IEvaluation> evals = new List<IEvaluation>();
            foreach (Node selected in rightTree.SelectedNodes)
            {
                DetailNode detailNode = selected as DetailNode;
                if (detailNode != null)
                {
                    evals.AddRange(detailNode.Detail.GetReferencedObjects());
                }
            }

            IInteractionWindow active = InteractionWindow.ActiveWindow;
            // With no active window, nothing happens; with no details selected, the window's
            // selection is set to an empty list.
            if (active != null)
            {
                active.RootContext.Selection = evals;
                if (zoomToFitCheckBox.Checked)
                    ZoomExtents.Execute(InteractionWindow.ActiveWindow, false, true, true);
            }
        }

        #endregion

        private void CheckMeshForm_SizeChanged(object sender, EventArgs e)
        {
        }

        partial class BodyNode : Node, IComparable
        {
            BodyCheckResult result;
            public BodyCheckResult Result { get { return result; } }

            public BodyNode(BodyCheckResult result)
                : base(result.BodyName)
            {
                this.result = result;
            }

            /// <summary>
            /// Ordering is by descending error count, then by name; e.g. with 3 errors here and 1
            /// in the other node, this returns 1 - 3 = -2, so this body sorts first. Any
            /// non-BodyNode compares as smaller.
            /// </summary>
            int IComparable.CompareTo(object obj)
            {
                BodyNode otherNode = obj as BodyNode;
                if (otherNode == null)
                    return 1;

                if (otherNode.Result.ErrorCount != Result.ErrorCount)
                    return otherNode.Result.ErrorCount - Result.ErrorCount;

                string name = CaptionHelper.GetName(Result.Body, true);
                string otherName = CaptionHelper.GetName(otherNode.Result.Body, true);
                return name.CompareTo(otherName);
            }
        }

        partial class DetailNode : Node
        {
            public BodyCheckResultDetail Detail { get { return detail; } }
            BodyCheckResultDetail detail;

            public DetailNode(BodyCheckResultDetail detail)
                : base(detail.DisplayText)
            {
                this.detail = detail;
            }
        }

		#region Boilerplate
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
        void InitializeComponent()
        {
            this.rightTree = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector2 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.leftTree = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector3 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.closeButton = new DevComponents.DotNetBar.ButtonX();
            this.zoomToFitCheckBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.rightTree)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leftTree)).BeginInit();
            this.SuspendLayout();
            // 
            // rightTree
            // 
            this.rightTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.rightTree.AllowDrop = true;
            this.rightTree.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.rightTree.BackgroundStyle.Class = "TreeBorderKey";
            this.rightTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightTree.DragDropEnabled = false;
            this.rightTree.DragDropNodeCopyEnabled = false;
            this.rightTree.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.rightTree.Location = new System.Drawing.Point(320, 3);
            this.rightTree.Margin = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.rightTree.MultiSelect = true;
            this.rightTree.Name = "rightTree";
            this.rightTree.NodesConnector = this.nodeConnector2;
            this.rightTree.NodeStyle = this.elementStyle2;
            this.rightTree.PathSeparator = ";";
            this.rightTree.Size = new System.Drawing.Size(306, 343);
            this.rightTree.Styles.Add(this.elementStyle2);
            this.rightTree.TabIndex = 0;
            this.rightTree.Text = "rightTree";
            this.rightTree.SelectionChanged += new System.EventHandler(this.rightTree_SelectionChanged);
            // 
            // nodeConnector2
            // 
            this.nodeConnector2.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle2
            // 
            this.elementStyle2.Class = OblaLio.Properties.Resources.String1;
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.leftTree, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.rightTree, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(10, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 349F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(629, 349);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // leftTree
            // 
            this.leftTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.leftTree.AllowDrop = true;
            this.leftTree.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.leftTree.BackgroundStyle.Class = "TreeBorderKey";
            this.leftTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.leftTree.DragDropEnabled = false;
            this.leftTree.DragDropNodeCopyEnabled = false;
            this.leftTree.GridRowLines = true;
            this.leftTree.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.leftTree.Location = new System.Drawing.Point(3, 3);
            this.leftTree.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
            this.leftTree.Name = "leftTree";
            this.leftTree.NodesConnector = this.nodeConnector3;
            this.leftTree.NodeStyle = this.elementStyle1;
            this.leftTree.PathSeparator = ";";
            this.leftTree.Size = new System.Drawing.Size(305, 343);
            this.leftTree.Styles.Add(this.elementStyle1);
            this.leftTree.TabIndex = 1;
            this.leftTree.Text = "leftTree";
            this.leftTree.SelectionChanged += new System.EventHandler(this.leftTree_SelectionChanged);
            // 
            // nodeConnector3
            // 
            // 
            // elementStyle1
            // 
            this.elementStyle1.Class = OblaLio.Properties.Resources.String1;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // closeButton
            // 
            this.closeButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.closeButton.Location = new System.Drawing.Point(561, 385);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 7;
            this.closeButton.Text = "Close";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // zoomToFitCheckBox
            // 
            this.zoomToFitCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.zoomToFitCheckBox.AutoSize = true;
            this.zoomToFitCheckBox.Location = new System.Drawing.Point(13, 367);
            this.zoomToFitCheckBox.Name = "zoomToFitCheckBox";
            this.zoomToFitCheckBox.Size = new System.Drawing.Size(121, 17);
            this.zoomToFitCheckBox.TabIndex = 10;
            this.zoomToFitCheckBox.Text = "Zoom to fit selection";
            this.zoomToFitCheckBox.UseVisualStyleBackColor = true;
            this.zoomToFitCheckBox.CheckedChanged += new System.EventHandler(this.zoomToFitCheckBox_CheckedChanged);
            // 
            // CheckMeshTreeForm
            // 
            this.AcceptButton = this.closeButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(651, 420);
            this.ControlBox = false;
            this.Controls.Add(this.zoomToFitCheckBox);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "CheckMeshTreeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Check Mesh";
            this.SizeChanged += new System.EventHandler(this.CheckMeshForm_SizeChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CheckMeshForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.rightTree)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.leftTree)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private DevComponents.AdvTree.AdvTree rightTree;
        private DevComponents.AdvTree.NodeConnector nodeConnector2;
        private DevComponents.DotNetBar.ElementStyle elementStyle2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevComponents.DotNetBar.ButtonX closeButton;
        private DevComponents.AdvTree.AdvTree leftTree;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private System.Windows.Forms.CheckBox zoomToFitCheckBox;
        private DevComponents.AdvTree.NodeConnector nodeConnector3;

		#endregion
        
    }
}
