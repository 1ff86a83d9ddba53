/*
 * A snap result with no category and an empty name that carries only a 3D point and can draw a
 * crosshair there. Conversions to context or window coordinates build new instances from the
 * transformed point and keep the crosshair flag.
 */
using OblaLio.Geometry;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
	internal class Snap3DInstance : SnapInstance
	{
		private readonly bool displayCrosshair;

		public Snap3DInstance(Point3D snapPoint, bool displayCrosshair) : base(snapPoint, SnapCategory.SnapNone)
		{
			this.displayCrosshair = displayCrosshair;
		}

		public override void Render(IGraphics render, RenderMode renderMode)
		{
			if (!displayCrosshair)
			{
				return;
			}

			IPlane screenPlane = render.ScreenPlane;
			// The crosshair spans eight pixels at the current zoom, so its size on screen stays
			// constant.
			double crosshairSize = render.PixelSize * 8;
			render.DrawCursorCross(SnapPoint, crosshairSize, screenPlane);
		}

		public override SnapInstance Clone()
		{
			return new Snap3DInstance(SnapPoint, displayCrosshair);
		}

		public override SnapInstance ConvertToContext(IInteractionContext context)
		{
			return new Snap3DInstance(context.TransformToContext*SnapPoint, displayCrosshair);
		}

		public override SnapInstance ConvertToWindow(IInteractionContext context)
		{
			return new Snap3DInstance(context.TransformToWindow*SnapPoint, displayCrosshair);
		}

		public override string Name
		{
			get
			{
				return string.Empty;
			}
		}
	}
}
