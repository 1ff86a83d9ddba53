using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace ZaltaVex.Licensing.v4 {
	/// <summary>
	/// Custom skinned panel control for simple functions
	/// </summary>
	[Serializable()]
	internal sealed class SkinnedPanel : BufferedPanel {
		#region Constructor
		/// <summary>
		/// Initializes the skinned panel
		/// </summary>
		public SkinnedPanel() {
			// Edges are placed relative to the client size, so the whole control must repaint on
			// resize, not just the newly exposed area.
			this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
		}
		#endregion

		#region Properties
		private bool _paintFakeBackground;

		/// <summary>
		/// Whether the panel paints, under its skin, the background of the page (SuperFormPanel) it stands on, so that
		/// the skin's rounded corners show the page and not the panel's back colour.
		/// </summary>
		public bool PaintFakeBackground {
			get { return _paintFakeBackground; }
			set {
				_paintFakeBackground = value;
				Invalidate();
			}
		}
		#endregion

		#region Overrides
		protected override void OnPaintBackground(PaintEventArgs e) {
			SuperFormPanel page = null;
			if (_paintFakeBackground) {
				for (Control parent = Parent; parent != null && page == null; parent = parent.Parent)
					page = parent as SuperFormPanel;
			}
			if (page == null) {
				base.OnPaintBackground(e);
				return;
			}
			// The page paints its background in its own coordinates, moved to where the panel stands on it.
			Point offset = page.PointToClient(PointToScreen(Point.Empty));
			System.Drawing.Drawing2D.GraphicsState state = e.Graphics.Save();
			e.Graphics.TranslateTransform(-offset.X, -offset.Y);
			page.PaintPanelBackground(new PaintEventArgs(e.Graphics, new Rectangle(offset, ClientSize)));
			e.Graphics.Restore(state);
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);

			Graphics g = e.Graphics;

			// With the right image changes can be fairly simple
			int nEdgeLeftWidth = 14;
			int nEdgeRightWidth = 14;
			int nEdgeTopHeight = 8;
			int nEdgeBottomHeight = 14;

			Bitmap skin = _skin;
			// Corners are copied unscaled, and the strips between them are stretched. For a
			// 200×100 client area the top strip is 172×8 at x=14, and the center is 172×78 at
			// (14,8). Source strips are taken one pixel short: for a 100-px wide image the middle
			// is 71 px from x=14.
			Rectangle controlRect = this.ClientRectangle;

			// Every edge size must stay at least 1 if the constants above change.
			if (nEdgeLeftWidth < 1) nEdgeLeftWidth = 1;
			if (nEdgeRightWidth < 1) nEdgeRightWidth = 1;
			if (nEdgeTopHeight < 1) nEdgeTopHeight = 1;
			if (nEdgeBottomHeight < 1) nEdgeBottomHeight = 1;

			// Too small for both borders means only the base background is painted. With 14 and 14
			// a width of 27 draws nothing.
			if (controlRect.Width < nEdgeLeftWidth + nEdgeRightWidth) return;
			if (controlRect.Height < nEdgeTopHeight + nEdgeBottomHeight) return;

			// Top Left Corner
			using (Image ic = ImageEffects.Clone(skin, new Rectangle(0, 0, nEdgeLeftWidth, nEdgeTopHeight), PixelFormat.Format32bppArgb)) {
				g.DrawImage(ic, 0, 0);
			}

			// Top Right Corner
			using (Image imgEdge = ImageEffects.Clone(skin, new Rectangle(skin.Width - nEdgeRightWidth, 0, nEdgeRightWidth, nEdgeTopHeight), PixelFormat.Format32bppArgb)) {
				g.DrawImage(imgEdge, controlRect.Right - nEdgeRightWidth, 0);
			}

			// Bottom Right Corner
			using (Image imgEdge = ImageEffects.Clone(skin, new Rectangle(skin.Width - nEdgeRightWidth, skin.Height - nEdgeBottomHeight, nEdgeRightWidth, nEdgeBottomHeight), PixelFormat.Format32bppArgb)) {
				g.DrawImage(imgEdge, controlRect.Right - nEdgeRightWidth, controlRect.Bottom - nEdgeBottomHeight);
			}

			// Bottom Left Corner
			using (Image imgEdge = ImageEffects.Clone(skin, new Rectangle(0, skin.Height - nEdgeBottomHeight, nEdgeLeftWidth, nEdgeBottomHeight), PixelFormat.Format32bppArgb)) {
				g.DrawImage(imgEdge, 0, controlRect.Bottom - nEdgeBottomHeight);
			}

			// Center Top
			g.DrawImage(skin, new RectangleF(nEdgeLeftWidth, 0, controlRect.Width - nEdgeLeftWidth - nEdgeRightWidth, nEdgeTopHeight),
				new RectangleF(nEdgeLeftWidth, 0, skin.Width - nEdgeLeftWidth - nEdgeRightWidth - 1, nEdgeTopHeight),
				GraphicsUnit.Pixel);

			// Center bottom
			g.DrawImage(skin, new RectangleF(nEdgeLeftWidth, controlRect.Bottom - nEdgeBottomHeight, controlRect.Width - nEdgeLeftWidth - nEdgeRightWidth, nEdgeBottomHeight),
				new RectangleF(nEdgeLeftWidth, skin.Height - nEdgeBottomHeight, skin.Width - nEdgeLeftWidth - nEdgeRightWidth - 1, nEdgeBottomHeight),
				GraphicsUnit.Pixel);

			// Left Edge
			g.DrawImage(skin, new RectangleF(0, nEdgeTopHeight, nEdgeLeftWidth, controlRect.Height - nEdgeTopHeight - nEdgeBottomHeight),
				new RectangleF(0, nEdgeTopHeight, nEdgeLeftWidth, skin.Height - nEdgeTopHeight - nEdgeBottomHeight - 1),
				GraphicsUnit.Pixel);

			// Right Edge
			g.DrawImage(skin, new RectangleF(controlRect.Right - nEdgeRightWidth, nEdgeTopHeight, nEdgeRightWidth, controlRect.Height - nEdgeTopHeight - nEdgeBottomHeight),
				new RectangleF(skin.Width - nEdgeRightWidth, nEdgeTopHeight, nEdgeRightWidth, skin.Height - nEdgeTopHeight - nEdgeBottomHeight - 1),
				GraphicsUnit.Pixel);

			// Center
			g.DrawImage(skin, new RectangleF(nEdgeLeftWidth, nEdgeTopHeight, controlRect.Right - nEdgeRightWidth - nEdgeLeftWidth, controlRect.Height - nEdgeTopHeight - nEdgeBottomHeight),
				new RectangleF(nEdgeLeftWidth, nEdgeTopHeight, skin.Width - nEdgeRightWidth - nEdgeLeftWidth - 1, skin.Height - nEdgeTopHeight - nEdgeBottomHeight - 1),
				GraphicsUnit.Pixel);
		}
		#endregion

		#region Implementation Fields

		/// <summary>
		/// One bitmap, loaded once and shared by every panel.
		/// </summary>
		private static Bitmap _skin;
		#endregion

		#region Static fields

		/// <summary>
		/// Static constructor to initialize certain values
		/// </summary>
		static SkinnedPanel() {
			// Static initialization
			_skin = Images.PanelBack_png as Bitmap;
		}
		#endregion
	}
}
