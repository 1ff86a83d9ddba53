/*
 * A borderless status-log window: a detail-view list of messages sits above a toolbar panel. The
 * form is shown relative to a caller-supplied reference point and is owned by the main form. Hide
 * records where the form sits relative to that point, and the next Show reuses that offset. Edge
 * hit-testing in the mouse handlers lets the top, left and right edges and the two upper corners
 * resize the form. A nested message filter passes keyboard messages to the main form while the
 * popup is visible, except Up and Down.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.UserInterface;
using System.Diagnostics.Eventing.Reader;
using OblaLio.Win32;
using OblaLio.Geometry.Internal;
using OblaLio.Properties;

namespace OblaLio
{
    public class StatusPopupForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Reference point from the latest Show; Hide needs it to turn the current Location into an
        /// offset.
        /// </summary>
        private System.Drawing.Point? storedReferenceLocation = null;
        /// <summary>
        /// Form location minus reference point, taken when a visible form is hidden. While null,
        /// Show uses the default placement.
        /// </summary>
        private System.Drawing.Point? storedFormLocationOffset = null;
        /// <summary>
        /// There is no bottom mode, so the bottom edge and bottom corners never start a resize.
        /// </summary>
        private enum ResizeMode { None, Top, UpperRight, Right, UpperLeft, Left };
        private ResizeMode resizeMode = ResizeMode.None;
        /// <summary>
        /// Screen point of the press that started a resize; every move measures its delta from
        /// here.
        /// </summary>
        private System.Drawing.Point mouseDownPoint;
        /// <summary>
        /// Location and size at the press, so each move recomputes from the drag start instead of
        /// adding up per-event deltas.
        /// </summary>
        private System.Drawing.Point originalFormLocation;
        private System.Drawing.Size originalFormSize;
        /// <summary>
        /// Width in pixels of the edge band that counts as a resize zone.
        /// </summary>
        private const int threshold = 5;

        private readonly Image gripperImage;

        MessageFilter messageFilter;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private DevComponents.DotNetBar.ItemPanel itemPanel1;
        private DevComponents.DotNetBar.ButtonItem clearButtonItem;
        private DevComponents.DotNetBar.ButtonItem copyButtonItem;
        private DevComponents.DotNetBar.ButtonItem showErrorButtonItem;
        private DevComponents.DotNetBar.LabelItem spacerLabelItem;
        private DevComponents.DotNetBar.CheckBoxItem zoomToFitCheckBoxItem;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader listViewColumnIcon;
        private System.Windows.Forms.ColumnHeader listViewColumnDesc;
        private System.Windows.Forms.ColumnHeader listViewColumnObjects;

        /// <summary>
        /// Sets the form's cursor back to the arrow, replacing any edge cursor that OnMouseMove
        /// set.
        /// </summary>
        private void control_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }
        private void listView1_OnResize(object sender, System.EventArgs e)
        {
            // automatically adjust width of the 2nd column so that it always fills the available space
            int availWidth = listView1.ClientSize.Width - listView1.Columns[0].Width;
            // Splits the width left after the icon column in the designer ratio 275:125. A client
            // width of 424 leaves 404, which gives 277 and 126 after integer division.
            listView1.Columns[1].Width = availWidth * 275 / 400;
            listView1.Columns[2].Width = availWidth * 125 / 400;
        }

        public void Show(MainForm mainForm, Point referenceLocation)
        {
            Point statusPopupLocation ;

            // If there is already an offset, use that else use formatting based on the type of the window
            if ( !storedFormLocationOffset.HasValue )
            {
                // Default placement puts the form's bottom edge on the reference point. In minimal
                // mode the bottom-right corner lands there, otherwise the bottom-left corner. A
                // reference of (500, 700) with a 448x225 form gives (52, 475) or (500, 475). With
                // a stored offset, the offset is simply added to the reference.
                if ( MinimalHelper.Instance.IsMinimalSr )
                    statusPopupLocation = new Point( referenceLocation.X - this.Width, referenceLocation.Y - this.Height );
                else
                    statusPopupLocation = new Point( referenceLocation.X, referenceLocation.Y - this.Height );
            }
            else
                statusPopupLocation = new Point( referenceLocation.X + storedFormLocationOffset.Value.X, referenceLocation.Y + storedFormLocationOffset.Value.Y );

            // Kept so Hide measures the offset against the same point the form was placed from.
            storedReferenceLocation = referenceLocation;
            Location = statusPopupLocation;
            Owner = mainForm;
            // With a zero insert-after handle and NOSIZE, NOMOVE and NOACTIVATE, the window is
            // shown at the top of the z-order without moving, resizing or taking activation.
            UnsafeNativeMethods.SetWindowPos( Handle, System.IntPtr.Zero, 0, 0, 0, 0, SWP.NOSIZE | SWP.NOMOVE | SWP.NOACTIVATE | SWP.SHOWWINDOW );
            Visible = true;
        }
        /// <summary>
        /// Only a visible form updates the offset. For example, Location (80, 450) against a
        /// reference of (100, 700) stores (-20, -250). Every item's background is also reset to the
        /// list's own background colour.
        /// </summary>
        public void Hide()
        {
            if (Visible)
            {
                if (storedReferenceLocation != null)
                    storedFormLocationOffset = new Point(this.Location.X - storedReferenceLocation.Value.X, this.Location.Y - storedReferenceLocation.Value.Y);
                else
                    storedFormLocationOffset = null;
                foreach (ListViewItem item in this.listView1.Items)
                    item.BackColor = this.listView1.BackColor;                       
            }
            Visible = false;
        }
        public ListView ListView
        {
            get
            {
                return listView1;
            }
        }
        /// <summary>
        /// Draws the one-pixel frame at Width-1 and Height-1 because DrawRectangle covers its right
        /// and bottom edge pixels. The frame is left out in minimal mode. The gripper image is
        /// drawn 1 pixel from the right edge and 2 from the top.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            e.Graphics.Clear(this.BackColor);
            if (!MinimalHelper.Instance.IsMinimalSr)
            {
                using (Pen pen = new Pen(SystemColors.ControlDark))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
                }
            }
            e.Graphics.DrawImage(this.gripperImage, this.Width - this.gripperImage.Width - 1, 2);
        }
        /// <summary>
        /// Corners are tested before single edges, so a point near the top and a side gets the
        /// corner mode. On a form 448 wide, (446, 2) is UpperRight, (446, 100) is Right, (200, 2)
        /// is Top and (200, 100) is None.
        /// </summary>
        private ResizeMode GetResizeMode(System.Drawing.Point point)
        {
            bool left = point.X < threshold;
            bool right = point.X > this.Width - threshold;
            bool top = point.Y < threshold;

            if (top && right)
            {
                return ResizeMode.UpperRight;
            }
            if (top && left)
            {
                return ResizeMode.UpperLeft;
            }
            if (top)
            {
                return ResizeMode.Top;
            }
            if (right)
            {
                return ResizeMode.Right;
            }
            if (left)
            {
                return ResizeMode.Left;
            }
            return ResizeMode.None;
        }

        /// <summary>
        /// A left press inside an edge zone records location, size and the press point in screen
        /// coordinates. Screen coordinates are used because the form itself moves during the drag,
        /// which would shift client coordinates.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                resizeMode = GetResizeMode(e.Location);

                if (resizeMode != ResizeMode.None)
                {
                    this.originalFormLocation = this.Location;
                    this.originalFormSize = this.Size;
                    this.mouseDownPoint = this.PointToScreen(e.Location);
                }
            }
        }

        /// <summary>
        /// Releasing the left button ends any resize, so later moves with the button held do
        /// nothing until a new press.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                this.resizeMode = ResizeMode.None;
            }
        }

        /// <summary>
        /// During a left-button drag this resizes the form from the recorded start state; with no
        /// button held, it only updates the cursor.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                if (this.resizeMode == ResizeMode.None)
                {
                    return;
                }
                Point mousePositionAdjustment;
                Point mousePosition = this.PointToScreen(e.Location);
                // Top mode zeroes the horizontal delta, and Right and Left modes zero the vertical
                // one, so movement along the other axis is ignored.
                switch (this.resizeMode)
                {
                    case ResizeMode.UpperRight:
                        mousePositionAdjustment = new Point(mousePosition.X - this.mouseDownPoint.X,
                            mousePosition.Y - this.mouseDownPoint.Y);
                        break;
                    case ResizeMode.Right:
                        mousePositionAdjustment = new Point(mousePosition.X - this.mouseDownPoint.X,
                            0);
                        break;
                    case ResizeMode.Top:
                        mousePositionAdjustment = new Point(0,
                            mousePosition.Y - this.mouseDownPoint.Y);
                        break;
                    case ResizeMode.UpperLeft:
                        mousePositionAdjustment = new Point(mousePosition.X - this.mouseDownPoint.X,
                            mousePosition.Y - this.mouseDownPoint.Y);
                        break;
                    case ResizeMode.Left:
                        mousePositionAdjustment = new Point(mousePosition.X - this.mouseDownPoint.X,
                            0);
                        break;
                    default:
                        mousePositionAdjustment = new Point(0, 0);
                        break;
                }
                switch (this.resizeMode)
                {
                    // The left edge stays put: width grows by the horizontal delta, and the top
                    // moves with the vertical delta while height shrinks by it. Dragging the top
                    // up 30 pixels gives Y-30 and Height+30, so the bottom edge stays fixed.
                    case ResizeMode.UpperRight:
                    case ResizeMode.Right:
                    case ResizeMode.Top:
                        this.Location = new Point(this.originalFormLocation.X,
                            this.originalFormLocation.Y + mousePositionAdjustment.Y);
                        this.Size = new Size(this.originalFormSize.Width + mousePositionAdjustment.X,
                            this.originalFormSize.Height - mousePositionAdjustment.Y);
                        this.Refresh();
                        break;
                    // X moves by the horizontal delta while width shrinks by it, so the right edge
                    // stays fixed. Dragging left 20 pixels gives X-20 and Width+20.
                    case ResizeMode.UpperLeft:
                    case ResizeMode.Left:
                        this.Location = new Point(this.originalFormLocation.X + mousePositionAdjustment.X,
                            this.originalFormLocation.Y + mousePositionAdjustment.Y);
                        this.Size = new Size(this.originalFormSize.Width - mousePositionAdjustment.X,
                            this.originalFormSize.Height - mousePositionAdjustment.Y);
                        this.Refresh();
                        break;
                    default:
                        break;
                }
                return;
            }
            // With no button down, the cursor shows which resize zone is under the pointer; the
            // interior gets the default arrow.
            if (e.Button == System.Windows.Forms.MouseButtons.None)
            {
                ResizeMode hit = this.GetResizeMode(e.Location);
                switch (hit)
                {
                    default:
                         return;
                    case ResizeMode.Top:
                        this.Cursor = Cursors.SizeNS;
                        break;
                    case ResizeMode.UpperRight:
                        this.Cursor = Cursors.SizeNESW;
                        break;
                    case ResizeMode.Right:
                    case ResizeMode.Left:
                        this.Cursor = Cursors.SizeWE;
                        break;
                    case ResizeMode.UpperLeft:
                        this.Cursor = Cursors.SizeNWSE;
                        break;
                    case ResizeMode.None:
                        this.Cursor = Cursors.Default;
                        break;
                }
            }
        }

        #region Message Filter

        /// <summary>
        /// Registers an application-wide filter tied to this form. The filter checks visibility and
        /// owner on every message, so it acts only while the popup is shown with an owner.
        /// </summary>
        private void InitializeMessageFilter()
        {
            messageFilter = new MessageFilter(this);
            System.Windows.Forms.Application.AddMessageFilter(messageFilter);
        }
        public class MessageFilter : IMessageFilter
        {
            private readonly StatusPopupForm statusPopupForm;

            public MessageFilter(StatusPopupForm statusPopupForm)
            {
                this.statusPopupForm = statusPopupForm;
            }

            /// <summary>
            /// Returning false leaves the message to normal dispatch. Only the main form's
            /// PreProcessMessage result can mark a key message as handled. Non-key messages, and
            /// all messages while the popup is hidden or has no owner, pass through.
            /// </summary>
            public bool PreFilterMessage(ref Message m)
            {
                if ( statusPopupForm != null && statusPopupForm.Visible && statusPopupForm.Owner != null )
                {
                    switch ( m.Msg )
                    {
                        case 0x100:      // WM_KEYDOWN:
                        case 0x101:      // WM_KEYUP:
                        case 0x102:      // WM_CHAR:
                        case 0x104:     // WM_SYSKEYDOWN:
                        case 0x105:     // WM_SYSKEYUP:
                        {
                            // prevent up/down key from popup
                            Keys keys = (Keys)m.WParam.ToInt32();
                            // Up and Down are left to normal dispatch instead of being passed to
                            // the main form.
                            if ( keys == Keys.Down || keys == Keys.Up )
                                return false;

                            if ( InteractionWindow.ActiveWindow != null )
                            {
                                // Pass the keys to the main form.
                                return MainForm.Instance.PreProcessMessage( ref m );
                            }
                        }
                        // Reached for key messages when no interaction window is active; the
                        // method then returns false.
                        break;
                        default:
                            return false;
                    }
                }

                return false;
            }
        }

        #endregion Message Filter

        /// <summary>
        /// Designer components are disposed only on an explicit Dispose, not in the finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }    
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The list anchors to all four sides, so resizing the form resizes it. The toolbar panel
        /// anchors to the bottom, left and right, so it stays on the bottom edge. The border style
        /// None is why the custom edge resizing above exists.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.itemPanel1 = new DevComponents.DotNetBar.ItemPanel();
            this.clearButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.copyButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.showErrorButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.spacerLabelItem = new DevComponents.DotNetBar.LabelItem();
            this.zoomToFitCheckBoxItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.listView1 = new System.Windows.Forms.ListView();
            this.listViewColumnIcon = new System.Windows.Forms.ColumnHeader();
            this.listViewColumnDesc = new System.Windows.Forms.ColumnHeader();
            this.listViewColumnObjects = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // label1
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Status Log";
            // itemPanel1
            this.itemPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.itemPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.itemPanel1.BackgroundStyle.BackColor = System.Drawing.SystemColors.Control;
            this.itemPanel1.BackgroundStyle.BorderColor = System.Drawing.SystemColors.Control;
            this.itemPanel1.BackgroundStyle.Class = "ItemPanel";
            this.itemPanel1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanel1.ContainerControlProcessDialogKey = true;
            this.itemPanel1.DragDropSupport = true;
            this.itemPanel1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.clearButtonItem,
            this.copyButtonItem,
            this.showErrorButtonItem,
            this.spacerLabelItem,
            this.zoomToFitCheckBoxItem});
            this.itemPanel1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.itemPanel1.Location = new System.Drawing.Point(6, 202);
            this.itemPanel1.Name = "itemPanel1";
            this.itemPanel1.Size = new System.Drawing.Size(438, 27);
            this.itemPanel1.TabIndex = 3;
            this.itemPanel1.Text = "itemPanel1";
            // clearButtonItem
            this.clearButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.clearButtonItem.Name = "clearButtonItem";
            this.clearButtonItem.Text = "clear";
            // copyButtonItem
            this.copyButtonItem.BeginGroup = true;
            this.copyButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.copyButtonItem.Name = "copyButtonItem";
            this.copyButtonItem.Text = "copy";
            // showErrorButtonItem
            this.showErrorButtonItem.BeginGroup = true;
            this.showErrorButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.showErrorButtonItem.Name = "showErrorButtonItem";
            this.showErrorButtonItem.Text = "error";
            // spacerLabelItem
            this.spacerLabelItem.Name = "spacerLabelItem";
            this.spacerLabelItem.Width = 20;
            // zoomToFitCheckBoxItem
            this.zoomToFitCheckBoxItem.Name = "zoomToFitCheckBoxItem";
            this.zoomToFitCheckBoxItem.Text = "zoom";
            // listView1
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.AutoArrange = false;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.listViewColumnIcon,
            this.listViewColumnDesc,
            this.listViewColumnObjects});
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            listView1.Location = new System.Drawing.Point( 12, 22 );
            this.listView1.Name = "listView1";
            this.listView1.ShowItemToolTips = true;
            this.listView1.Size = new System.Drawing.Size(424, 178);
            this.listView1.TabIndex = 4;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // listViewColumnIcon
            this.listViewColumnIcon.Width = 20;
            // listViewColumnDesc
            this.listViewColumnDesc.Width = 275;
            // listViewColumnObjects
            this.listViewColumnObjects.Width = 125;
            // StatusPopupForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(448, 225);
            this.ControlBox = false;
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.itemPanel1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StatusPopupForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
