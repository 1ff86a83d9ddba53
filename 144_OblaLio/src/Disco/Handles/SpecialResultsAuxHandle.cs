/*
 * Draws a small marker, a sphere or, on the Z axis, a cube, along the axis track at 0.6 of the
 * scaled line length from the handle location. It draws only while the group asks for hover
 * handles, and its colour takes the group's opacity. Hit-testing uses that same marker point as a
 * point curve. Hovering starts a delay timer whose tick shows Hint near the cursor, and leaving
 * the handle or dragging it hides the tip. The tooltip and timer are released in OnDisposed.
 */
using System;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System.Drawing;

namespace OblaLio.Disco.Handles
{
    internal class SpecialResultsAuxHandle : TranslateHandle, ISpecialResultsHandle, IHasHandleGroup
    {
        private double length;

		private ToolTip toolTip;
		/// <summary>
		/// Set once the tip has been shown and never cleared, so ShowToolTip will not start the
		/// timer again on later hovers.
		/// </summary>
		private bool toolTipShownOnce;
		private Timer ttDelayTimer;
		/// <summary>
		/// Places the tip 10 pixels right of and 10 pixels above the cursor in the active view's
		/// parent, then stops the timer. When the view has no parent, it returns before stopping,
		/// so the timer fires again on the next interval.
		/// </summary>
		private void ttDelayTimer_Tick(object sender, EventArgs e)
		{
			Control parent = ((IHostWindow)base.Window).ActiveView.Parent;
			if (parent == null)
			{
				return;
			}
			Point currentCursorPosition = ((IHostWindow)base.Window).ActiveView.CurrentCursorPosition;
			toolTip.Show(Hint, parent, new Point(currentCursorPosition.X + 10, currentCursorPosition.Y - 10), SpecialResultsHandleHelper.ToolTipDuration);
			toolTip.Active = true;
			toolTipShownOnce = true;
			ttDelayTimer.Stop();
		}

		private SpecialResultsHandleGroup handleGroup;

		private bool mouseInHandle = false;

		/// <summary>
		/// A translate handle on the track of its axis (as the group's translate handles are made); its
		/// tooltip shows Hint after <see cref="SpecialResultsHandleHelper.ToolTipDelay"/> milliseconds of hovering.
		/// </summary>
		public SpecialResultsAuxHandle(SpecialResultsHandleGroup handleGroup, IInteractionWindow window, IPlane snapPlane,
			Point3D center, ILine linearTrack, double length, HandleAxis handleAxis)
			: base(window, snapPlane, center, linearTrack, length, handleAxis)
		{
			this.handleGroup = handleGroup;
			this.length = length;
			toolTip = new ToolTip();
			ttDelayTimer = new Timer { Interval = SpecialResultsHandleHelper.ToolTipDelay };
			ttDelayTimer.Tick += ttDelayTimer_Tick;
		}

		public SpecialResultsHandleGroup HandleGroup => handleGroup;

		/// <summary>
		/// Only a real change acts: entering starts the delayed tooltip, and leaving hides a
		/// visible tip and stops a pending timer.
		/// </summary>
		public bool MouseInHandle
		{
			get { return mouseInHandle; }
			set
			{
				if (mouseInHandle != value)
				{
					if (value)
					{
						ShowToolTip();
					}
					else
					{
						ClearToolTip();
					}
					mouseInHandle = value;
				}
			}
		}

		public bool AllowPreselection => false;

		public string Hint { get; set; }

		private void ShowToolTip()
		{
			// Starts the delay only if no tip has been shown yet, no delay is pending and no tip
			// is active.
			if (!toolTipShownOnce && !ttDelayTimer.Enabled && !toolTip.Active)
			{
				ttDelayTimer.Start();
			}
		}

		private void ClearToolTip()
		{
			if (toolTip.Active)
			{
				toolTip.Hide(((IHostWindow)base.Window).ActiveView.Parent);
				toolTip.Active = false;
			}
			ttDelayTimer.Stop();
		}

		public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
		{
			// Once a drag is under way, each move hides the tip and cancels any pending delay.
			if (base.IsDragging)
			{
				ClearToolTip();
			}
			base.OnMouseMove(eventArgs, cursorRay);
		}

		public override bool Render(IGraphics render, double pixelSize, bool highLight)
		{
            // Returning false means nothing is drawn while the group hides hover handles.
            if (!HandleGroup.RenderHoverHandles)
			{
				return false;
			}
			Matrix transformation = base.Transformation;
			Point3D point = transformation * Location;
			Direction direction = transformation * Track.ProjectPoint(Location).Tangent;
			// The pixel size is read again at the transformed location and replaces the value
			// passed in.
			pixelSize = render.GetPixelSize(point);
			bool isHandleSelected = IsHandleSelected;
			bool isHandleEnabled = IsHandleEnabled;
			// The line length from the base sizing is multiplied by OverallScale, and the marker
			// sits at 0.6 of it. For example, a length of 50 puts the marker 30 units along the
			// track tangent.
			double lineLength = TranslateHandle.GetLineLength(length, render, pixelSize, DefaultLineChainScale) * SpecialResultsHandleHelper.OverallScale;
			Point3D point2 = point + lineLength * 0.6 * direction;
			Color color = TransformToolHelper.GetColor(HandleAxis, base.IsDragging, highLight || isHandleSelected, isHandleEnabled, IsEffectivelyLocked);
			// The alpha is replaced by the group's HandleOpacity, but a disabled handle then takes
			// the disable colour instead.
			color = Color.FromArgb(HandleGroup.HandleOpacity, color);
            if (!IsEnabled)
			{
				color = TransformToolHelper.GetDisableColor();
			}
			// The radius is 4% of the line length, or 4.5% when the handle is highlighted or
			// selected and enabled. For a length of 50 that gives 2.0 or 2.25, and the Z cube's
			// side is 1.6 times the radius.
			double sphereRadius = (highLight || IsHandleSelected) && IsHandleEnabled ? (lineLength * 0.045) : (lineLength * 0.04);
			if (HandleAxis != HandleAxis.Z)
			{
				render.DrawSphere(point2, sphereRadius, color, DepthBuffer.Occlusion, true, true, true);
			}
			else
			{
				double widthAndHeight = 1.6 * sphereRadius;
				render.DrawBox(Matrix.Identity, point2, widthAndHeight, widthAndHeight, widthAndHeight, color, Color.Empty, DepthBuffer.Occlusion, true, true, true);
			}
			return true;
		}

		protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
		{
			Matrix transformation = base.Transformation;
			Point3D point = transformation * Location;
			Direction direction = transformation * Track.ProjectPoint(Location).Tangent;
			pixelSize = render.GetPixelSize(point);
			bool isHandleSelected = IsHandleSelected;
			bool isHandleEnabled = IsHandleEnabled;
			double lineLength = TranslateHandle.GetLineLength(length, render, pixelSize, DefaultLineChainScale) * SpecialResultsHandleHelper.OverallScale;
			Point3D point2 = point + lineLength * 0.6 * direction;
			// The hit radius uses the caller's scale, not DefaultLineChainScale, and is 5% of that
			// line length; a zero radius returns null instead of a chain.
			hitRadius = 0.05 * TranslateHandle.GetLineLength(length, render, pixelSize, scale) * SpecialResultsHandleHelper.OverallScale;
			if (Accuracy.EqualDoubles(hitRadius.Value, 0.0))
			{
				return null;
			}
			// The hit target is the marker point itself, at the same place Render draws it.
			return TrimmedCurve.Create(new PointGeometryCurve(point2));
		}

		protected override void OnDisposed(EventArgs e)
		{
			toolTip.Dispose();
			ttDelayTimer.Dispose();
			base.OnDisposed(e);
		}
	}
}
