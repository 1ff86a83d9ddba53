/*
 * Shows a curvature chart image inside a tool options panel. The image is fetched from the tool
 * only when painting, for the rectangle computed at the last size change. It stays cached until
 * Reset, a size change or disposal drops it. The options-panel input members are fixed answers or
 * no-ops.
 */
namespace OblaLio.UserInterface
{
	using DevComponents.DotNetBar;
	using System;
	using System.Drawing;

	internal class EdgeCurvatureChart : BaseItem, IToolOptionsPanelInput, IDisposable
	{
		private Rectangle chartRect;
		private System.Drawing.Image chartImage;
		private MeshCurvatureTool tool;

		public EdgeCurvatureChart(MeshCurvatureTool tool)
		{
			this.tool = tool;
		}

		public void Reset()
		{
			if (chartImage != null)
			{
				chartImage.Dispose();
				chartImage = null;
			}
			Invalidate();
		}

		#region IToolOptionsPanelInput Members

		public bool HasFocus
		{
			get { return false; }
		}

		public int AlignmentWidth
		{
			get { return Size.Width; }
		}

		public void Align(int width)
		{
		}

		public void UpdateLanguage()
		{
		}

		public void ResizeToFit(int containerWidth)
		{
		}

		public bool Validate()
		{
			return true;
		}
		#endregion

		public override void Paint(ItemPaintArgs p)
		{
			// If the tool returns null, only the gray frame is drawn, and the fetch is tried again
			// on the next paint.
			if (chartImage == null)
				chartImage = tool.GetChartImage(chartRect);
			if (chartImage != null)
				p.Graphics.DrawImage(chartImage, Bounds.Left + 22, Bounds.Top);
			p.Graphics.DrawRectangle(System.Drawing.Pens.Gray, Bounds.Left + 22, Bounds.Top,
				chartRect.Width, chartRect.Height);
		}

		protected override void OnExternalSizeChange()
		{
			base.OnExternalSizeChange();
			chartRect = Rectangle.Empty;
			if (chartImage != null)
			{
				chartImage.Dispose();
				chartImage = null;
			}
			// A width of 10 or less leaves chartRect empty. Example: bounds of 200×80 at (0,0)
			// give a rectangle at (22,0) sized 155×78 (200−45 by 80−2).
			if (Bounds.Width > 10)
				chartRect = new Rectangle(Bounds.Left + 22, Bounds.Top, Bounds.Width - 45, Bounds.Height - 2);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && chartImage != null)
			{
				chartImage.Dispose();
				chartImage = null;
			}
			base.Dispose(disposing);
		}
	}
}
