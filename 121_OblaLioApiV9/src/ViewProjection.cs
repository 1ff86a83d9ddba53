/*
 * Supplies fixed view projection matrices. Each is built from two world-space directions that
 * become the view frame's X and Y axes, with the frame placed at the origin.
 */
namespace OblaLio.Api.V9
{
	public static class ViewProjection
	{
		private static Geometry.Matrix CreateProjection(Geometry.Direction dirX, Geometry.Direction dirY)
		{
			// The inverse of the frame's mapping takes world coordinates into view-frame
			// coordinates. For Front, world Z lands on the view's Y axis.
			return Geometry.Matrix.CreateMapping(Geometry.Frame.Create(Geometry.Point.Origin, dirX, dirY)).Inverse;
		}

		public static readonly Geometry.Matrix Top = CreateProjection(Geometry.Direction.DirX, Geometry.Direction.DirY);
		public static readonly Geometry.Matrix Bottom = CreateProjection(Geometry.Direction.DirX, -Geometry.Direction.DirY);
		public static readonly Geometry.Matrix Front = CreateProjection(Geometry.Direction.DirX, Geometry.Direction.DirZ);
		public static readonly Geometry.Matrix Back = CreateProjection(-Geometry.Direction.DirX, Geometry.Direction.DirZ);
		public static readonly Geometry.Matrix Left = CreateProjection(-Geometry.Direction.DirY, Geometry.Direction.DirZ);
		public static readonly Geometry.Matrix Right = CreateProjection(Geometry.Direction.DirY, Geometry.Direction.DirZ);

		private const double root2 = 1.4142135623730950488016887242097;
		private const double root3 = 1.7320508075688772935274463415059;
		private const double root6 = 2.4494897427831780981972840747059;
		/// <summary>
		/// Both directions have unit length (3/4 + 1/16 + 3/16 = 1 and 1/4 + 3/16 + 9/16 = 1) and a
		/// zero dot product (√3/4 − √3/16 − 3√3/16 = 0), so they form an orthonormal frame.
		/// </summary>
		public static readonly Geometry.Matrix Trimetric = CreateProjection(
			Geometry.Direction.Create(1/2.0 * root3, -1/4.0, 1/4.0 * root3),
			Geometry.Direction.Create(1/2.0, 1/4.0 * root3, -3/4.0));
		/// <summary>
		/// Both directions are perpendicular to the (1,-1,1) diagonal, so each axis is
		/// foreshortened equally; the vectors have length 1/2 + 1/2 = 1 and 1/6 + 1/6 + 4/6 = 1.
		/// </summary>
		public static readonly Geometry.Matrix Isometric = CreateProjection(
			Geometry.Direction.Create(1/root2, 1/root2, 0),
			Geometry.Direction.Create(-1/root6, 1/root6, 2/root6));
	}
}
