/*
 * Holds a layout grid's origin, three axis directions and three axis names as serializable values
 * that are set once. GetExtension returns the instance that LayoutGridStatic.Instance gives for a
 * grid.
 */
using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9.Unsupported
{
	[System.Serializable]
	public class LayoutGridExtension
	{
		private readonly Point origin;
		private readonly Direction dirX;
		private readonly Direction dirY;
		private readonly Direction dirZ;
		private readonly string axisNameX;
		private readonly string axisNameY;
		private readonly string axisNameZ;

		public static LayoutGridExtension GetExtension(LayoutGrid grid)
		{
			return LayoutGridStatic.Instance.GetExtension(grid);
		}

		/// <summary>
		/// Internal, so outside callers get instances through GetExtension; each field is assigned
		/// once here and exposed only through getters.
		/// </summary>
		internal LayoutGridExtension(Point origin,
			Direction dirX,
			Direction dirY,
			Direction dirZ,
			string axisNameX,
			string axisNameY,
			string axisNameZ)
		{
			this.origin = origin;
			this.dirZ = dirZ;
			this.dirY = dirY;
			this.dirX = dirX;
			this.axisNameX = axisNameX;
			this.axisNameY = axisNameY;
			this.axisNameZ = axisNameZ;
		}

		public Point Origin
		{
			get { return origin; }
		}

		public Direction DirX
		{
			get { return dirX; }
		}

		public Direction DirY
		{
			get { return dirY; }
		}

		public Direction DirZ
		{
			get { return dirZ; }
		}

		public string AxisNameX
		{
			get { return axisNameX; }
		}

		public string AxisNameY
		{
			get { return axisNameY; }
		}

		public string AxisNameZ
		{
			get { return axisNameZ; }
		}
	}
}
