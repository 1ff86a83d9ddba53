/*
 * Builds a world-space pick ray through a screen cursor point and keeps hit-test measurements for
 * it. The constructor first has the scene prepare its matrices. It unprojects the cursor at depths
 * 0 and 1 for the ray's origin and direction, and one pixel to the right for the right direction.
 * It then takes pixel size and squared hit radius from the scene, and precomputes two axes
 * perpendicular to the ray with the origin's projections onto them.
 */
using DxWrapper;
using System;
using System.Drawing;
using OblaLio.Geometry;

namespace BrasaLia {
	public class CursorRay {
		public readonly Scene Scene;
		public readonly Point CursorPoint;
		public readonly Line3D Ray;
		public readonly Direction Right;
		public readonly double PixelSize;
		public readonly double HitRadius;
		public readonly double HitRadiusSquared;

		public double PixelRadius { get { return 10; } }

		public CursorRay(Scene view, Point point) {
			view.EnsureSceneBoxAndMatrices();

			this.Scene = view;

			// Compute the projection ray.
			this.CursorPoint = point;

			Point3D origin;
			Direction dir;
			UnprojectRay(point.X, point.Y, out origin, out dir, out this.Right);
			Ray = new Line3D(origin, dir);
			PixelSize = view.GetPixelSizeAtOrigin();
			HitRadiusSquared = view.GetHitRadiusSquared(Ray);
			HitRadius = Math.Sqrt(HitRadiusSquared);
			Update(Ray, out rayX, out rayY, out dirX, out dirY);
		}

		readonly double rayX, rayY;
		readonly Direction dirX, dirY;

		private static void Update(Line3D ray, out double rayX, out double rayY, out Direction dirX, out Direction dirY)
		{
			dirX = ray.Direction.ArbitraryPerpendicular;
			dirY = Vector.Cross(ray.Direction, dirX).Direction;
			rayX = ray.Origin.GetProjection(dirX);
			rayY = ray.Origin.GetProjection(dirY);
		}

		private void UnprojectRay(double x, double y, out Point3D point, out Direction dir, out Direction right) {
			point = new Point3D(x, y, 0);
			var far = new Point3D(x, y, 1);
			Scene.Unproject(ref point);
			Scene.Unproject(ref far);
			dir = (far - point).Direction;
			// When both depths unproject to the same point, the negated Z direction of the inverse
			// projection is used as the ray direction.
			if (dir.IsZero)
				dir = -Scene.Projection.Inverse.DirZ;

			var x2 = new Point3D(x + 1, y, 0);
			Scene.Unproject(ref x2);
			right = (x2 - point).Direction;
		}
	}
}
