using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace ZaltaVex.Licensing.v4
{
	/// <summary>
	/// Covers its parent with a picture of it and blends from one picture to another: Fade(before, after, ms)
	/// shows before, blends it into after over the given milliseconds, then hides itself and raises Finished.
	/// Without an after picture (or with no time) it just shows before, covering the parent while it changes.
	/// </summary>
	internal class CrossFadeControl : Control
	{
		private Bitmap _before;
		private Bitmap _after;
		private float _progress;
		private int _duration;
		private DateTime _start;
		private bool _keepVisible;
		private readonly Timer _timer;

		public event EventHandler Finished;

		public CrossFadeControl()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			_timer = new Timer();
			_timer.Interval = 15;
			_timer.Tick += _timer_Tick;
			Visible = false;
		}

		/// <summary>Whether a blend is running.</summary>
		public bool IsFading
		{
			get { return _timer.Enabled; }
		}

		public void Fade(Bitmap before, Bitmap after, int milliseconds)
		{
			Fade(before, after, milliseconds, false);
		}

		/// <summary>With keepVisible set, the control stays shown with the after picture when the blend ends.</summary>
		public void Fade(Bitmap before, Bitmap after, int milliseconds, bool keepVisible)
		{
			_timer.Stop();
			_before = before;
			_after = after;
			_duration = milliseconds;
			_keepVisible = keepVisible;
			_progress = 0;
			if (Parent != null)
				Bounds = Parent.ClientRectangle;
			BringToFront();
			Visible = true;
			if (after == null || milliseconds <= 0)
			{
				if (after != null)
				{
					_progress = 1;
					End();
				}
				Invalidate();
				return;
			}
			_start = DateTime.Now;
			_timer.Start();
			Invalidate();
		}

		private void _timer_Tick(object sender, EventArgs e)
		{
			_progress = Math.Min(1f, (float)(DateTime.Now - _start).TotalMilliseconds / _duration);
			Invalidate();
			if (_progress >= 1f)
				End();
		}

		private void End()
		{
			_timer.Stop();
			if (!_keepVisible)
				Visible = false;
			EventHandler evt = Finished;
			if (evt != null)
				evt(this, EventArgs.Empty);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (_before != null && _progress < 1f)
				e.Graphics.DrawImage(_before, 0, 0, _before.Width, _before.Height);
			if (_after != null && _progress > 0f)
			{
				using (ImageAttributes attributes = new ImageAttributes())
				{
					ColorMatrix matrix = new ColorMatrix();
					matrix.Matrix33 = _progress;
					attributes.SetColorMatrix(matrix);
					e.Graphics.DrawImage(_after, new Rectangle(0, 0, _after.Width, _after.Height), 0, 0, _after.Width, _after.Height, GraphicsUnit.Pixel, attributes);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				_timer.Dispose();
			base.Dispose(disposing);
		}
	}
}
