using System;
using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19.Unsupported
{
	/// <summary>
	/// Encapsulates the grid extension for plan, section, sketch and sheetmetal planes
	/// </summary>
	[Serializable]
	public class LayoutGridExtension
	{
		private readonly Point origin;
		private readonly Direction dirX;
		private readonly Direction dirY;
		private readonly Direction dirZ;

		private readonly string axisNameX;
		private readonly string axisNameY;
		private readonly string axisNameZ;

		/// <summary>
		/// Gets the Layout Grid extension given a LayoutGrid
		/// </summary>
		public static LayoutGridExtension GetExtension( LayoutGrid grid )
		{
			// The work is passed to LayoutGridStatic.Instance; this type holds only the values it
			// returns.
			return LayoutGridStatic.Instance.GetExtension( grid );
		}

		/// <summary>
		/// Constructs a LayoutGridExtension
		/// </summary>
		internal LayoutGridExtension( Point origin, Direction dirX, Direction dirY, Direction dirZ,
			string axisNameX, string axisNameY, string axisNameZ )
		{
			// Each direction field is set from its own parameter, so the order of assignment has
			// no effect.
			this.origin = origin;
			this.dirZ = dirZ;
			this.dirY = dirY;
			this.dirX = dirX;

			this.axisNameX = axisNameX;
			this.axisNameY = axisNameY;
			this.axisNameZ = axisNameZ;
		}

		/// <summary>
		/// the origin of the plane that contains the grid using the plane's coordinates
		/// </summary>
		public Point Origin
		{
			get { return origin; }
		}

		/// <summary>
		/// the x direction of the plane
		/// </summary>
		public Direction DirX
		{
			get { return dirX; }
		}

		/// <summary>
		/// the y direction of the plane
		/// </summary>
		public Direction DirY
		{
			get { return dirY; }
		}

		/// <summary>
		/// the Normal
		/// </summary>
		public Direction DirZ
		{
			get { return dirZ; }
		}

		/// <summary>
		/// the grid's ordinate name
		/// </summary>
		public string AxisNameX
		{
			get { return axisNameX; }
		}

		/// <summary>
		/// the grid's ordinate name
		/// </summary>
		public string AxisNameY
		{
			get { return axisNameY; }
		}

		/// <summary>
		/// the grid's ordinate name
		/// </summary>
		public string AxisNameZ
		{
			get { return axisNameZ; }
		}
	}
}
