/*
 * Borderless blue popup shaped as a rectangle, optionally with a small triangular pointer on its
 * top edge, holding a close button and a do-not-show-again check box. Callers construct it and
 * call Initialize before touching the child controls, then hook the close handler and place the
 * form with SetPopupLocation. OnLoad positions the children from the final size. OnPaint both
 * clips the window to the outline through Region and draws a one-pixel grey border just inside it.
 * Dispose removes the close handler it was given.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using OblaLio.Properties;

namespace OblaLio
{
    /// <summary>
    /// A helper class for creating a popup window that has a pointer on the top
    /// </summary>
    internal class AimPopupForm : Form
    {
        /// <summary>
        /// Control whose client coordinates SetPopupLocation converts to screen coordinates.
        /// </summary>
        readonly Control container;
        Button closeButton;
        CheckBox doNotShowCheckBox;
        /// <summary>
        /// Kept so Dispose can remove the same delegate from the Click event.
        /// </summary>
        EventHandler closeButtonEventHandler;
        /// <summary>
        /// Chooses between the pointer outline and the plain rectangle in OnPaint.
        /// </summary>
        private bool drawPointer;

        public AimPopupForm(Control container, bool drawPointer = true)
        {
            this.container = container;
            this.drawPointer = drawPointer;
        }

        public void Initialize()
        {
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            FormBorderStyle = FormBorderStyle.None;
            ShowIcon = false;
            ShowInTaskbar = false;
            // Manual, so the Location set by SetPopupLocation is used as given.
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.FromArgb(0, 121, 193);

            closeButton = new Button();
            closeButton.TabStop = false;
            closeButton.FlatStyle = FlatStyle.Flat;
            closeButton.FlatAppearance.BorderSize = 0;
            closeButton.Image = ImageResources.aimClose;
            closeButton.Size = new Size(24, 24);
            Controls.Add(closeButton);

            doNotShowCheckBox = new CheckBox();
            doNotShowCheckBox.Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel, ((Byte)(0)));
            doNotShowCheckBox.AutoSize = true;
            doNotShowCheckBox.ForeColor = Color.White;
            doNotShowCheckBox.Text = Resources.ReturnToAimPopupDoNotShowCheckBoxLabel;
            Controls.Add(doNotShowCheckBox);
        }

        public void SetCloseButtonHandler(EventHandler handler)
        {
            closeButtonEventHandler = handler;
            // Needs Initialize to have run, because closeButton is created there; only the latest
            // handler is kept for removal in Dispose.
            closeButton.Click += closeButtonEventHandler;
        }

        public bool DoNotShowAgain
        {
            get
            {
                return doNotShowCheckBox.Checked;
            }
        }

        public void SetPopupLocation(int width, int yOffset)
        {
            // The point is in container client coordinates; for example, width 200 and yOffset 30
            // put the popup's top-left corner 200 pixels right of and 30 below the container's
            // client origin.
            System.Drawing.Point pointFromContainer = new System.Drawing.Point(width, yOffset);
            System.Drawing.Point point = container.PointToScreen(pointFromContainer);
            Location = new Point(point.X, point.Y);
        }

        protected override void OnLoad(EventArgs e)
        {
            // Placed from the loaded size: with Width 300 the 24-pixel button sits at x 271, and y
            // 14 keeps it below the 11-pixel pointer band.
            closeButton.Location = new Point(Width - closeButton.Width - 5, 14);
            doNotShowCheckBox.Location = new Point(10, Height - doNotShowCheckBox.Height - 5);
            base.OnLoad(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (closeButtonEventHandler != null)
            {
                closeButton.Click -= closeButtonEventHandler;
            }
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The body starts at y 11; with the pointer, the top edge rises from (11,11) to the
            // apex (22,0) and falls back at (33,11).
            var bgBoundingPoints = drawPointer ? new System.Drawing.Point[] {
                new System.Drawing.Point(0, 11), // loPoint,
                new System.Drawing.Point(11, 11),
                new System.Drawing.Point(22, 0),
                new System.Drawing.Point(33, 11), // hiPoint
                new System.Drawing.Point(Width, 11),
                new System.Drawing.Point(Width, Height),
                new System.Drawing.Point(0, Height),
                new System.Drawing.Point(0, 11)
            } : new System.Drawing.Point[] {
                new System.Drawing.Point(0, 11), // loPoint,
                new System.Drawing.Point(Width, 11), // hiPoint
                new System.Drawing.Point(Width, Height),
                new System.Drawing.Point(0, Height),
                new System.Drawing.Point(0, 11)
            };
            var bgPath = new GraphicsPath();
            bgPath.AddPolygon(bgBoundingPoints);
            // The window shape is replaced by this polygon on each paint, so the area above y 11
            // outside the pointer is not part of the window.
            Region = new System.Drawing.Region(bgPath);

            // One pixel inside the region: the right and bottom edges use Width - 1 and Height - 1
            // and the apex becomes (21,1)-(22,1), so the line stays within the clipped area; with
            // Width 300 the right edge is drawn at x 299.
            var borderBoundingPoints = drawPointer ? new System.Drawing.Point[] {
                new System.Drawing.Point(0,11), // loPoint,
                new System.Drawing.Point(11,11),
                new System.Drawing.Point(21,1),
                new System.Drawing.Point(22,1),
                new System.Drawing.Point(32,11), // hiPoint
                new System.Drawing.Point(Width - 1, 11),
                new System.Drawing.Point(Width - 1, Height - 1),
                new System.Drawing.Point(0, Height - 1),
                new System.Drawing.Point(0,11)
            } : new System.Drawing.Point[] {
                new System.Drawing.Point(0, 11), // loPoint,
                new System.Drawing.Point(Width - 1, 11), // hiPoint
                new System.Drawing.Point(Width - 1, Height - 1),
                new System.Drawing.Point(0, Height - 1),
                new System.Drawing.Point(0, 11)
            };
            var borderPath = new GraphicsPath();
            borderPath.AddPolygon(borderBoundingPoints);
            DrawBorder(e.Graphics, borderPath);
        }

        void DrawBorder(Graphics graphics, GraphicsPath path)
        {
            Color borderColor = Color.FromArgb(190, 190, 190); ;
            // No anti-aliasing, so the one-pixel border lands on whole pixels.
            graphics.SmoothingMode = SmoothingMode.None;
            using (Pen pen = new Pen(borderColor, 1.0F))
            {
                pen.Alignment = PenAlignment.Inset;
                graphics.DrawPath(pen, path);
            }
        }
    }
}
