namespace OblaLio.SheetMetal
{
	using OblaLio.Xml.Serialization;

	/// <summary>
	/// Values 0 to 3 match SheetMetalOverlapJunctionType by number, so the two lists must stay in
	/// step if either changes.
	/// </summary>
	public enum SheetMetalJunctionType
	{
		/// <summary>
		/// An unknown junction.
		/// </summary>
		Unknown = 0,
		/// <summary>
		/// No material at the junction.
		/// </summary>
		NoOverlap = 1,
		/// <summary>
		/// The junction has a small amount of material, the projection perimeter corners will not touch.
		/// </summary>
		PartialOverlap = 2,
		/// <summary>
		/// The junction has a large amount of material, the projection perimeter corners will touch.
		/// </summary>
		FullOverlap = 3,
		/// <summary>
		/// A bend.
		/// </summary>
		Bend = 4,
		/// <summary>
		/// A flange.
		/// </summary>
		Flange = 5,
		/// <summary>
		/// Deprecated as of V200. This represented all non-overlap junction types, which are now represented with SharpNoOverlap, also includes
		/// SharpBend and SharpFlange.
		/// </summary>
		[XmlFallbackEnumValue(SheetMetalJunctionType.Unknown)]
		Sharp = 6,
		/// <summary>
		/// The outer side of a sharp corner: two plane faces meet (082 SnapHelper).
		/// </summary>
		[XmlFallbackEnumValue(SheetMetalJunctionType.Unknown)]
		OuterL = 7,
		/// <summary>
		/// The outer side of a rounded corner: a plane face meets a cylinder face (082 SnapHelper).
		/// </summary>
		[XmlFallbackEnumValue(SheetMetalJunctionType.Unknown)]
		OuterR = 8,
		/// <summary>
		/// The inner side of a corner, sharp or rounded (082 SnapHelper).
		/// </summary>
		[XmlFallbackEnumValue(SheetMetalJunctionType.Unknown)]
		InnerLR = 9,
		/// <summary>
		/// A rip: the sheet cut along the edge, with no bend (API V19 SheetMetalAspect.CreateRips).
		/// </summary>
		[XmlFallbackEnumValue(SheetMetalJunctionType.Unknown)]
		Rip = 10,
		/// <summary>
		/// A rounded junction: the faces meet in a fillet (088 SheetMetalManager's default junction).
		/// </summary>
		[XmlFallbackEnumValue(SheetMetalJunctionType.Unknown)]
		Fillet = 11,
		/// <summary>
		/// Not a junction kind: the choice to remove the junction (the UI's junction "None" button).
		/// </summary>
		[XmlFallbackEnumValue(SheetMetalJunctionType.Unknown)]
		Remove = 12,
		/// <summary>
		/// A bend given by a radius (rounded), as opposed to a sharp bend.
		/// </summary>
		[XmlFallbackEnumValue(SheetMetalJunctionType.Unknown)]
		BendRadius = 13,
		/// <summary>
		/// The junction ribbon's spellings of the overlap kinds.
		/// </summary>
		OverlapNone = NoOverlap,
		OverlapPartial = PartialOverlap,
		OverlapFull = FullOverlap,
		// The pull tool's junction modes: the bend over the flange is the bend junction, a flange on both
		// sides the flange junction.
		BendOverFlange = Bend,
		BothFlange = Flange,
		/// <summary>
		/// The sheet metal tools' spellings: a continuous junction (material runs through it) is a bend, a
		/// junction with exposed end faces has no overlap, a flange junction is a flange.
		/// </summary>
		Continuous = Bend,
		ExposedEndFaces = NoOverlap,
		FlangeJunction = Flange,
		/// <summary>
		/// A joggle: the sheet offset by two opposite bends (the identify tool's joggles); after BendRadius.
		/// </summary>
		[XmlFallbackEnumValue(SheetMetalJunctionType.Unknown)]
		Joggle = 14,
	}
}
