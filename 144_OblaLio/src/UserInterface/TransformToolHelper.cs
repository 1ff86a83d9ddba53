using System;
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Numeric;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Class encapsulating commonly used methods and constants for the transform tool
	/// </summary>
	internal class TransformToolHelper
	{
		// Minimum on-screen length of handle in pixels
		public const double MinHandlePixelSize = 90;

		// The fraction of the SceneView in either dimension the handle is allowed to take up
		public const double MaxHandleFractionOfScenePixelSize = .2;

		// Ratio between handle and handle angle to handle ball radius
		public const double RotateToolHandleBallRadiusRatio = .024;

		// Ratio between the length of rotational handle and additional ball radius
        public const double RotateToolHandleAdditionalRenderOnlyBallRadiusRatio = .8;
        /// <summary>
        /// Ball radius ratio used in place of the one above while the handle is highlighted.
        /// </summary>
        public const double RotateToolHandleAdditionalRenderOnlyBallRadiusRatioHighlighted = 1.0;
        
        // An additional angle to show the handle ball(s) sticking out from the torus
		public const double RotateToolHandleBallAngleOffset = .1745;

		// Angle of rotate handle span
		public const double RotateHandleSpan = Math.PI / 2;

		// Ratio between minor radius of rotate handle and rotate handle length
		public const double RotateHandleMinorRadiusRatio = 0.045;
		
        // Ratio between minor radius of rotate handle and rotate handle length when highlighted or dragged
		public const double RotateHandleMinorRadiusRationHighlighted = 0.057;

		// Ratio of major radius to rotate handle length
		public const double CircleRadiusRatio = .55;

		// Ratio of ball radius to the rotate handle distance + radius
		public const double MoveToolHandleRadiusRatio = .05;
		/// <summary>
		/// Scale factor applied to the translate handle length.
		/// </summary>
		public const float TranslateHandleLengthRatio = 1.85f;

        /// <summary>
        /// Cycles X to Y to Z and back to X; any other axis value restarts the cycle at X.
        /// </summary>
        public static HandleAxis NextHandleAxis(HandleAxis axis)
        {
            switch (axis)
            {
                case HandleAxis.X:
                    return HandleAxis.Y;
                case HandleAxis.Y:
                    return HandleAxis.Z;
                case HandleAxis.Z:
                    return HandleAxis.X;
                default:
                    return HandleAxis.X;
            }
        }

        /// <summary>
        /// Clamps a handle length to screen-relative bounds; pixelSize converts pixels to model
        /// units, so a pixelSize of 0.01 gives a minimum length of 0.9.
        /// </summary>
        public static double GetMaxLength(IGraphics view, double pixelSize, double value)
		{
			// Under legacy behaviour the length is clamped locally; otherwise the gizmo length
			// comes from the scene context and value is not used.
			if (LegacyBehavior.IsLegacy(1.236))
			{
				double result = value;
				if (result < MinHandlePixelSize * pixelSize)
				{
					result = MinHandlePixelSize * pixelSize;
				}
				else
				{
					// Upper bound is 20 percent of the smaller view side, so a 1000 by 600 view
					// allows 120 pixels.
					double maxLength = MaxHandleFractionOfScenePixelSize * Math.Min(view.Width, view.Height);
					// Secondary views cap the handle at the minimum pixel size, so the handle is
					// always exactly 90 pixels there.
					if (!view.IsPrimaryView)
					{
						maxLength = TransformToolHelper.MinHandlePixelSize;
					}
					if (result > maxLength * pixelSize)
					{
						result = maxLength * pixelSize;
					}
				}
				return result;
			}
			return GraphicsSceneContext.GetGizmoMaxLength(view, pixelSize);
		}

		public static Color GetColor(HandleAxis axis, bool dragging, bool highlight, bool enabled, bool locked)
		{
			// A locked handle ignores axis, drag and highlight state and always takes the locked
			// colour.
			if (locked)
			{
				return PullToolHelper.GetLockedHandleColor();
			}
			// Cyan applies only when the axis is not X, Y or Z.
			Color color = Color.Cyan;
			switch (axis)
			{
				case HandleAxis.X:
					color = Color.Red;
					break;
				case HandleAxis.Y:
					color = Color.Green;
					break;
				case HandleAxis.Z:
					color = Color.Blue;
					break;
			}
			return ToolHelper.GetHandleColor(color, dragging, highlight, enabled);
		}

		public static Color GetDisableColor()
        {
			Color c = Color.LightGray;
			// Alpha 100 of 255 makes the disabled colour partly transparent.
			return Color.FromArgb(100, c);
        }

		public static Color GetGhostColor(Color color)
		{
			// Keeps the colour's RGB and replaces its alpha with 200.
			return Color.FromArgb(200, color);
		}

	}
}
