/*
 * Shared helpers for drawing coordinate systems and axes. GetParameters combines the occurrence
 * and frame transforms, scales the on-screen pixel size by GetPixelSizeAdjust, and bundles the
 * result for draw code, which can then place axis tips with GetAxisEndPoint.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
	public class CoordinateSystemAndAxisDrawMethods
	{
		protected class CoordinateSystemDrawMethodsParams
		{
			internal Matrix transformation;

			internal GraphicsScene scene;

			internal SelectionStyle selectionStyle;

			internal double pixelSize;

			internal double pixelSizeDiv;
		}

		protected static int axisAlpha = 80;

		protected static int axisoffsetfactor = 20;

		protected Point3D Origin => Point3D.Origin;

		/// <summary>
		/// Axis length is counted in pixels: for example, factors 20 and 5 with pixelSize 0.1 put
		/// the end 2.5 units from the origin.
		/// </summary>
		protected static Point3D GetAxisEndPoint(double pixelSize, int cylinderFactor, int coneFactor, Point3D origin, Direction inputDirection)
		{
			return origin + (cylinderFactor + coneFactor) * pixelSize * inputDirection;
		}

		/// <summary>
		/// Only a default system can be hidden: it is hidden when the window hides the origin, or
		/// when it does not belong to the root part.
		/// </summary>
		public static bool IsInvisibleWorldOrigin(ICoordinateSystem csys, IHostWindow hostWindow)
		{
			if (!csys.IsDefault)
			{
				return false;
			}
			if (!hostWindow.ShowOrigin)
			{
				return true;
			}
			return CurrentPartHelper.GetRootPart(hostWindow) != csys.GetParent<IPart>();
		}

		/// <summary>
		/// Returns a factor in (0, 1] that shrinks the glyph at high zoom: perspective zoom 4 gives
		/// 0.5, fly-through depth 20 gives 0.25, and default-system orthographic zoom 100 gives
		/// 1/log10(100) = 0.5.
		/// </summary>
		public static double GetPixelSizeAdjust(GraphicsScene scene, bool isDefault)
		{
			double adjust = 1.0;
			if (scene.IsPerspectiveView)
			{
				if (scene.FlyThrough)
				{
					double depth = scene.farPlane - scene.nearPlane;
					if (depth > 5.0)
					{
						adjust = 5.0 / depth;
					}
				}
				else if (scene.Zoom > 2.0)
				{
					adjust = 2.0 / scene.Zoom;
				}
			}
			else if (isDefault)
			{
				if (scene.Zoom > 10.0)
				{
					adjust = 1.0 / System.Math.Log(scene.Zoom, 10.0);
				}
			}
			else if (scene.Zoom > 5.0)
			{
				adjust = 5.0 / scene.Zoom;
			}
			return adjust;
		}

		protected static CoordinateSystemDrawMethodsParams GetParameters(DrawMethodsParams data)
		{
			IEvaluation master = data.Master;
			GraphicsScene scene = data.Scene;
			IEvaluation occurrence = data.Occurrence;
			SelectionStyle selectionStyle = data.SelectionStyle;
			Matrix matrix = data.Transform;
			// An explicit transform in the data takes precedence over the occurrence's transform
			// from master.
			if (matrix == null && occurrence != null && occurrence is ITransformOcc transformOcc)
			{
				matrix = transformOcc.TransformFromMaster;
			}
			// Master must be a coordinate system or one of its axes; for an axis, the owning
			// system supplies the frame.
			ICoordinateSystem coordinateSystem = master as ICoordinateSystem ?? (master as ICoordinateSystemAxis).CoordinateSystem;
			Matrix frameTransform = Matrix.CreateTransformToFrame(coordinateSystem.Frame);
			Matrix transformation = frameTransform;
			if (matrix != null)
			{
				// The frame transform applies first, then the occurrence or explicit transform.
				transformation = matrix * transformation;
			}
			double pixelSizeAdjust = GetPixelSizeAdjust(scene, coordinateSystem.IsDefault);
			double pixelSize;
			// The pixel size is measured at the placed origin, with or without selection
			// highlighting.
			if (selectionStyle == SelectionStyle.None)
			{
				pixelSize = pixelSizeAdjust * scene.GetPixelSize(transformation * Point3D.Origin);
			}
			else
			{
				Matrix m = transformation;
				pixelSize = pixelSizeAdjust * scene.GetPixelSize(m * Point3D.Origin);
			}
			return new CoordinateSystemDrawMethodsParams
			{
				transformation = transformation,
				scene = scene,
				selectionStyle = selectionStyle,
				pixelSize = pixelSize,
				pixelSizeDiv = pixelSizeAdjust
			};
		}
	}
}
