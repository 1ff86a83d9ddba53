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
		/// Reliefs shown whatever the laser and punch flags say (088 SheetMetalManager.IsCornerReliefShown):
		/// a center punch, a relief one material thickness wide, and a user-defined shape.
		/// </summary>
		CenterPunch,
		OneMaterialThickness,
		Custom,
		/// <summary>
		/// Punch reliefs, hidden when punch reliefs are not shown (088 SheetMetalManager.IsCornerReliefShown).
		/// </summary>
		ReliefHole,
		RoundedReliefHole,
		Cornet,
		Jog,
		Notch,
		NotchAndSweep,
		ReliefWithChamfer,
		/// <summary>
		/// Laser reliefs, hidden when laser reliefs are not shown (088 SheetMetalManager.IsCornerReliefShown).
		/// </summary>
		Round,
		Truncate,
		/// <summary>
		/// API V19's spellings: Simple is its square relief (one width), Remainder its diagonal relief.
		/// </summary>
		Simple = Square,
		Remainder = Diagonal,
		/// <summary>
		/// The corner relief ribbon's spellings, each the relief its command names: Linear the
		/// square relief, Arc the rectangular, Straight the oblong, LaserSymmetricEdge the laser
		/// symmetric, Rectangle the punch. A triangular relief whose last edge runs along the corner
		/// is a new kind, appended (the ribbon shows it as triangular).
		/// </summary>
		Linear = Square,
		Arc = Rectangular,
		Straight = Oblong,
		LaserSymmetricEdge = LaserSymmetric,
		Rectangle = Punch,
		TriangularWithFinalEdgeAlongCorner = 26,
		/// <summary>
		/// The corner relief tool's cutting relief is the default relief (it tries the default one first);
		/// a slip joint (the edge pull's corner, flanges meeting with a gap) is a kind of its own.
		/// </summary>
		SheetMetalCuttingCornerRelief = Default,
		SlipJoint = 27

	}
}
