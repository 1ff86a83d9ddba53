/*
 * Draws a thumbnail of the print preview with a red rectangle marking the part currently visible
 * in the preview control, and lets the user pan the preview by clicking or dragging on that
 * thumbnail. Paint, InternalMouseDown and Drag each work out the rectangle from the preview's
 * offset, client size and content extent maxx/maxy, scaled to navigationWidth by navigationHeight.
 * A press either re-centres the view on the click or records where the rectangle was grabbed.
 * Later moves and the release call Drag with that grab offset removed, and each pan goes through
 * preview.Pan followed by Invalidate.
 */
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;

namespace OblaLio.UserInterface
{
	public class PrintPreviewNavigator : BaseItem
	{
		/// <summary>
		/// Preview whose thumbnail, offset, extents and centring flags are read by Paint,
		/// InternalMouseDown and Drag, and which is moved through Pan.
		/// </summary>
		PrintPreviewControlEx preview;
		/// <summary>
		/// Invoked on every mouse release, whatever the button, after drag has been cleared; left
		/// null it is skipped.
		/// </summary>
		internal OnMouseUpDelegate OnMouseUp;

		/// <summary>
		/// True only between a left-button press and the next release or Reset; moves are ignored
		/// while it is false.
		/// </summary>
		bool drag = false;
		int mouseDownX;
		int mouseDownY;
		/// <summary>
		/// Offset of the press from the rectangle centre in thumbnail pixels, subtracted from later
		/// pointer positions so the rectangle keeps its grab point; zero when the press re-centred
		/// the view.
		/// </summary>
		int deltaX;
		int deltaY;

		public PrintPreviewNavigator(PrintPreviewControlEx ctrl)
		{
			// Keeps a click on the item from auto-collapsing it and keeps it out of customization,
			// since clicks here are used for panning.
			this.AutoCollapseOnClick = false;
			this.CanCustomize = false;
			this.preview = ctrl;
		}

		public override BaseItem Copy()
		{
			// The copy shares the same preview and takes only Bounds; drag state and the OnMouseUp
			// callback are not carried over.
			PrintPreviewNavigator nav = new PrintPreviewNavigator(this.preview);
			nav.Bounds = this.Bounds;
			return nav;
		}

		internal void Reset()
		{
			this.drag = false;
			// Runs UpdateNavigation only when the preview has set its flag, clearing the flag
			// first so repeated Resets do not repeat the work.
			if (this.preview.updateNavigation)
			{
				this.preview.updateNavigation = false;
				this.preview.UpdateNavigation();
			}
			this.Size = new Size(this.preview.navigationWidth, this.preview.navigationHeight);
		}

		public override void Paint(ItemPaintArgs p)
		{
			Graphics g = p.Graphics;

			Rectangle r = new Rectangle(0, 0, this.preview.navigationWidth, this.preview.navigationHeight);
			g.DrawImage(this.preview.navigation, r);

			int w = this.preview.navigationWidth;
			int h = this.preview.navigationHeight;

			// offset is the content's shift, so its negation is the scroll position; a negative
			// scroll means a blank margin, which shrinks the visible content span unless that axis
			// is centred.
			var ps = this.preview.offset;
			double xs = -ps.X;
			double ys = -ps.Y;
			double wvs = this.preview.ClientSize.Width;
			if (xs < 0 && !this.preview.xCentered)
			{
				wvs += xs;
			}
			double hvs = this.preview.ClientSize.Height;
			if (ys < 0 && !this.preview.yCentered)
			{
				hvs += ys;
			}

			// Scale view size and position into thumbnail pixels: with w = 200, maxx = 1000, a
			// 500-wide client and offset.X = -250, ws = 100 and x = 50.
			int ws = PrintPreviewControlEx.Round(wvs / this.preview.maxx * w);
			int hs = PrintPreviewControlEx.Round(hvs / this.preview.maxy * h);

			if (xs < 0)
			{
				xs = 0;
			}
			if (ys < 0)
			{
				ys = 0;
			}

			int x = PrintPreviewControlEx.Round(xs / this.preview.maxx * w);
			int y = PrintPreviewControlEx.Round(ys / this.preview.maxy * h);
			// Keep the rectangle inside the thumbnail with a 1-pixel border, and cap its size at w
			// - 1 by h - 1.
			if (x < 1)
			{
				x = 1;
			}
			if (y < 1)
			{
				y = 1;
			}
			if (x > w - 1)
			{
				x = w - 1;
			}
			if (y > h - 1)
			{
				y = h - 1;
			}
			if (ws > w - 1)
			{
				ws = w - 1;
			}
			if (hs > h - 1)
			{
				hs = h - 1;
			}

			int wx = ws;
			int hx = hs;
			// A rectangle thinner than 3 pixels is widened to 3 and shifted back by 3, no lower
			// than 2, so it stays visible.
			if (wx < 3)
			{
				x -= 3;
				if (x < 2)
				{
					x = 2;
				}
				wx = 3;
			}
			if (hx < 3)
			{
				y -= 3;
				if (y < 2)
				{
					y = 2;
				}
				hx = 3;
			}
			using (SolidBrush brush = new SolidBrush(Color.FromArgb(20, 50, 50, 255)))
				g.FillRectangle(brush, x, y, wx, hx);

			// Above 16 pixels both ways the rectangle's interior is cut out of the clip, so only
			// its surroundings get the alpha-200 white wash; smaller rectangles are washed over
			// with alpha 230 along with everything else.
			int transp = 230;
			if (wx > 16 && hx > 16)
			{
				g.ExcludeClip(new Rectangle(x + 1, y + 1, wx - 1, hx - 1));
				transp = 200;
			}
			using (SolidBrush brush = new SolidBrush(Color.FromArgb(transp, 255, 255, 255)))
				g.FillRectangle(brush, r);
			// The clip cut starts one pixel inside, so the red outline is drawn on top of the
			// wash.
			g.DrawRectangle(Pens.Red, x, y, wx, hx);
		}

		public override void InternalMouseDown(MouseEventArgs objArg)
		{
			base.InternalMouseDown(objArg);

			if (objArg.Button == MouseButtons.Left)
			{
				drag = true;

				int w = this.preview.navigationWidth;
				int h = this.preview.navigationHeight;

				var ps = this.preview.offset;
				double xs = -ps.X;
				double ys = -ps.Y;
				double wvs = this.preview.ClientSize.Width;
				if (xs < 0 && !this.preview.xCentered)
				{
					wvs += xs;
				}
				double hvs = this.preview.ClientSize.Height;
				if (ys < 0 && !this.preview.yCentered)
				{
					hvs += ys;
				}

				int ws = PrintPreviewControlEx.Round(wvs / this.preview.maxx * w);
				int hs = PrintPreviewControlEx.Round(hvs / this.preview.maxy * h);

				if (xs < 0)
				{
					xs = 0;
				}
				if (ys < 0)
				{
					ys = 0;
				}

				int x = PrintPreviewControlEx.Round(xs / this.preview.maxx * w);
				int y = PrintPreviewControlEx.Round(ys / this.preview.maxy * h);
				if (x < 1)
				{
					x = 1;
				}
				if (y < 1)
				{
					y = 1;
				}
				if (x > w - 1)
				{
					x = w - 1;
				}
				if (y > h - 1)
				{
					y = h - 1;
				}
				if (ws > w - 1)
				{
					ws = w - 1;
				}
				if (hs > h - 1)
				{
					hs = h - 1;
				}

				int wx = ws;
				int hx = hs;
				if (wx < 3)
				{
					x -= 3;
					if (x < 2)
					{
						x = 2;
					}
					wx = 3;
				}
				if (hx < 3)
				{
					y -= 3;
					if (y < 2)
					{
						y = 2;
					}
					hx = 3;
				}
				mouseDownX = objArg.X;
				mouseDownY = objArg.Y;
				double px = mouseDownX;
				double py = mouseDownY;
				xs = ps.X;
				ys = ps.Y;
				// The hit test uses the unwidened ws and hs. Outside the rectangle, the target
				// offset puts the rectangle centre on the click: with w = 200, maxx = 1000, wx =
				// 100 and px = 150, xs = -(150 - 50) / 200 * 1000 = -500; centred axes keep their
				// offset.
				if ((px < x) || (px > (ws + x)) || (py < y) || (py > (hs + y)))
				{
					if (!this.preview.xCentered)
					{
						xs = -(px - wx / 2) / w * this.preview.maxx;
					}
					if (!this.preview.yCentered)
					{
						ys = -(py - hx / 2) / h * this.preview.maxy;
					}
					deltaX = deltaY = 0;
				}
				else
				{
					// Inside, remember where the rectangle was grabbed so the view does not jump
					// on the first move.
					deltaX = mouseDownX - (x + ws / 2);
					deltaY = mouseDownY - (y + hs / 2);
				}
				// Pan takes the change of offset, not the target, and is skipped when nothing
				// would move.
				px = xs - ps.X;
				py = ys - ps.Y;
				if ((px != 0) || (py != 0))
				{
					this.preview.Pan(px, py);
					this.Invalidate();
				}
			}
		}

		public override void InternalMouseMove(MouseEventArgs objArg)
		{
			base.InternalMouseMove(objArg);

			if (drag && objArg.Button == MouseButtons.Left)
			{
				// Remove the grab offset so Drag receives the wanted rectangle centre.
				Drag(objArg.X - deltaX, objArg.Y - deltaY);
			}
		}

		public override void InternalMouseUp(MouseEventArgs objArg)
		{
			base.InternalMouseUp(objArg);

			if (drag && objArg.Button == MouseButtons.Left)
			{
				// The release applies one last Drag at its own position before the drag ends.
				Drag(objArg.X - deltaX, objArg.Y - deltaY);
			}
			drag = false;

			if (this.OnMouseUp != null)
			{
				this.OnMouseUp();
			}
		}

		public override void InternalMouseLeave()
		{
			base.InternalMouseLeave();
		}

		/// <summary>
		/// Pans so the rectangle centre lands at (px, py) in thumbnail pixels; only the rectangle
		/// size wx, hx, sized by the same rules as Paint, feeds the target offset.
		/// </summary>
		private void Drag(double px, double py)
		{
			int w = this.preview.navigationWidth;
			int h = this.preview.navigationHeight;
			var ps = this.preview.offset;
			double xs = -ps.X;
			double ys = -ps.Y;
			double wvs = this.preview.ClientSize.Width;
			if (xs < 0 && !this.preview.xCentered)
			{
				wvs += xs;
			}
			double hvs = this.preview.ClientSize.Height;
			if (ys < 0 && !this.preview.yCentered)
			{
				hvs += ys;
			}

			int ws = PrintPreviewControlEx.Round(wvs / this.preview.maxx * w);
			int hs = PrintPreviewControlEx.Round(hvs / this.preview.maxy * h);

			if (xs < 0)
			{
				xs = 0;
			}
			if (ys < 0)
			{
				ys = 0;
			}

			int x = PrintPreviewControlEx.Round(xs / this.preview.maxx * w);
			int y = PrintPreviewControlEx.Round(ys / this.preview.maxy * h);
			if (x < 1)
			{
				x = 1;
			}
			if (y < 1)
			{
				y = 1;
			}
			if (x > w - 1)
			{
				x = w - 1;
			}
			if (y > h - 1)
			{
				y = h - 1;
			}
			if (ws > w - 1)
			{
				ws = w - 1;
			}
			if (hs > h - 1)
			{
				hs = h - 1;
			}

			int wx = ws;
			int hx = hs;
			if (wx < 3)
			{
				x -= 3;
				if (x < 2)
				{
					x = 2;
				}
				wx = 3;
			}
			if (hx < 3)
			{
				y -= 3;
				if (y < 2)
				{
					y = 2;
				}
				hx = 3;
			}

			// Start from the current offset so a centred axis stays where it is.
			xs = ps.X;
			ys = ps.Y;
			if (!this.preview.xCentered)
			{
				xs = -(px - wx / 2) / w * this.preview.maxx;
			}
			if (!this.preview.yCentered)
			{
				ys = -(py - hx / 2) / h * this.preview.maxy;
			}
			px = xs - ps.X;
			py = ys - ps.Y;
			if ((px != 0) || (py != 0))
			{
				this.preview.Pan(px, py);
				this.Invalidate();
			}
		}
	}
}
