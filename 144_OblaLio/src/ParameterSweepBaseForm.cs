namespace OblaLio
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Base form that can be dragged by its body and resized
	/// through a grip drawn in its lower right corner
	/// </summary>
	public class ParameterSweepBaseForm : Form
	{
		private const int WM_NCLBUTTONDOWN = 161;    // 0xA1;
		private const int HT_CAPTION = 2;

		[DllImport("user32.dll")]
		private static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
		[DllImport("user32.dll")]
		private static extern bool ReleaseCapture();

		private Point? mouseDownPoint;
		private Size? origSize;
		private bool resizeAreaHit;

		/// <summary>
		/// Constructor to set properties on the form
		/// </summary>
		protected ParameterSweepBaseForm()
		{
			this.InitializeComponent();

			this.BackColor = SpecialResultsStyledControlColors.FormBackColor;
		}

		/// <summary>
		/// Override the OnPaint method to draw the resize grip
		/// </summary>
		/// <param name="e">The arguments</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			var thickness = 2;
			// Size, not ClientSize, places the grip 2 px inside the outer edge, which matches the
			// client area only once the border is removed.
			var right = this.Size.Width - thickness;
			var bottom = this.Size.Height - thickness;
			var grip = 12;

			// Draw
			using (var b = new SolidBrush(this.resizeAreaHit ? Color.FromArgb(255, 147, 30) : Color.FromArgb(100, 100, 100)))
			{
				e.Graphics.FillPolygon(b, new Point[]
				{
					new Point(right, bottom),
					new Point(right, bottom - grip),
					new Point(right - grip, bottom)
				});
			}
		}

		/// <summary>
		/// Invalidate whole form after size has changed
		/// because of mouse resize
		/// </summary>
		/// <param name="e">The args</param>
		protected override void OnSizeChanged(EventArgs e)
		{
			// Children are included so that every part repaints and the grip drawn at the old
			// corner is cleared.
			this.Invalidate(true);

			base.OnSizeChanged(e);
		}

		/// <summary>
		/// Is the cursor on the draggable resize area of the form?
		/// </summary>
		/// <param name="cursorPoint">The point of the cursor</param>
		/// <param name="screenPoint">The screen point</param>
		/// <returns>True, if cursor is on the draggable area</returns>
		private bool IsInResizeHitArea(Point cursorPoint, out Point screenPoint)
		{
			var size = 25;
			// The hit square is 25 px, wider than the 12 px drawn grip. Right and Bottom are
			// screen coordinates for a top-level form, e.g. Right 900 and Bottom 600 cover x
			// 875–899 and y 575–599.
			var r = new Rectangle(this.Right - size, this.Bottom - size, size, size);

			screenPoint = this.PointToScreen(cursorPoint);

			var val = r.Contains(screenPoint);
			// Repaint only when the hover state flips, not on every mouse move.
			if (this.resizeAreaHit != val)
			{
				this.resizeAreaHit = val;

				this.Invalidate();
			}

			return this.resizeAreaHit;
		}

		/// <summary>
		/// OnMouseDown
		/// </summary>
		/// <param name="e">the args</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				Point screenPoint;

				if (this.IsInResizeHitArea(e.Location, out screenPoint))
				{
					this.mouseDownPoint = screenPoint;
					this.origSize = this.Size;
				}
				else
				{
					// A body press starts a move, so any stale resize state is cleared to keep
					// OnMouseMove from resizing.
					this.mouseDownPoint = null;
					this.origSize = null;

					this.Drag();
				}
			}

			base.OnMouseDown(e);
		}

		/// <summary>
		/// OnMouseUp event
		/// </summary>
		/// <param name="e">the args</param>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			this.mouseDownPoint = null;
			this.origSize = null;

			base.OnMouseUp(e);
		}

		/// <summary>
		/// OnMouseMove event
		/// </summary>
		/// <param name="e">the args</param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			Point screenPoint;

			this.Cursor = this.IsInResizeHitArea(e.Location, out screenPoint) ? Cursors.SizeNWSE : this.DefaultCursor;

			if (this.mouseDownPoint != null && this.origSize != null && e.Button == MouseButtons.Left)
			{
				// Deltas are taken from screen points so the result holds while the form grows.
				// Example: pressed at (900,600), now at (930,590), 800x450 becomes 830x440.
				var width = screenPoint.X - this.mouseDownPoint.Value.X;
				var height = screenPoint.Y - this.mouseDownPoint.Value.Y;

				this.Size = new Size(this.origSize.Value.Width + width, this.origSize.Value.Height + height);
			}

			base.OnMouseMove(e);
		}

		/// <summary>
		/// OnMouseLeave event
		/// </summary>
		/// <param name="e">the args</param>
		protected override void OnMouseLeave(EventArgs e)
		{
			this.Cursor = this.DefaultCursor;
			// After the cursor leaves, no further move event will clear the highlight.
			this.resizeAreaHit = false;

			base.OnMouseLeave(e);

			this.Invalidate();
		}

		/// <summary>
		/// Remove the title bar from the form
		/// </summary>
		internal void RemoveTileBar()
		{
			if (this.DesignMode == true)
			{
				// Returns, for visual studio DesignMode
				return;
			}

			this.ControlBox = false;
			this.Text = string.Empty;

			this.FormBorderStyle = FormBorderStyle.None;
		}

		internal void Drag()
		{
			// Mouse capture taken on the button press is released first so that Windows can start
			// its own move loop for the fake caption click that follows.
			ReleaseCapture();
			// Posting a non-client left press with HT_CAPTION makes Windows treat the click as a
			// title bar press, so the system moves the borderless window.
			SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
		}

		#region IDisposable implementation

		/// <summary>
		/// Dispose method for the form
		/// </summary>
		/// <param name="disposing">Whether to dispose the resources</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(800, 450);
			this.Text = "TitlelessForm";
		}

		#endregion
	}
}
