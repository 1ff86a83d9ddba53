namespace OblaLio.SheetMetal
{
	/// <summary>
	/// Options for different kinds of corner relief
	/// </summary>
	public enum SheetMetalCornerReliefType
	{
		/// <summary>
		/// Kernel default corner reliefs.
		/// </summary>
		Default = 0,
		/// <summary>
		/// Triangular auto-relief with tangential extension.
		/// </summary>
		Filled,
		/// <summary>
		/// Offset triangular smooth reliefs.
		/// </summary>
		Smooth,
		/// <summary>
		/// Square reliefs at tangential extensions.
		/// </summary>
		Square,
		/// <summary>
		/// Circular reliefs at tangential extensions.
		/// </summary>
		Circular,
		/// <summary>
		/// Triangular reliefs at tangential extensions.
		/// </summary>
		Triangular,
		/// <summary>
		/// Rectangular reliefs at tangential extensions.
		/// </summary>
		Rectangular,
		/// <summary>
		/// Oblong reliefs at tangential extensions.
		/// </summary>
		Oblong,
		/// <summary>
		/// Diagonal reliefs at tangential extensions.
		/// </summary>
		Diagonal,
		/// <summary>
		/// LaserEdge.
		/// </summary>
		LaserEdge,
		/// <summary>
		/// LaserSymmetric.
		/// </summary>
		LaserSymmetric,
		/// <summary>
		/// Punch.
		/// </summary>
		Punch,
		/// <summary>
		/// Watertight.
		/// </summary>
		Watertight,
		/// <summary>
		/// No relief shape: the corner is kept without one (API V19 sets it for a null relief).
		/// </summary>
		None,
		/// <summary>
		/// API V19's spellings: Simple is its square relief (one width), Remainder its diagonal relief.
		/// </summary>
		Simple = Square,
		Remainder = Diagonal

	}
}
