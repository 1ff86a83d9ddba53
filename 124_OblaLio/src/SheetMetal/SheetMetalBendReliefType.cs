using OblaLio.Xml;
using OblaLio.Xml.Serialization;
using OblaLioXmlSerialization =  OblaLio.Xml.Serialization;

namespace OblaLio.SheetMetal
{
	/// <summary>
	/// Options for different kinds of BendRelief
	/// </summary>
	public enum SheetMetalBendReliefType
	{
		/// <summary>
		/// Order is persisted; append new types at the end.
		/// </summary>
		None = 0,
		SquareNotch,
		RoundedNotch,
		/// <summary>
		/// Readers that do not know this value load it as SquareNotch.
		/// </summary>
		[XmlFallbackEnumValue(SheetMetalBendReliefType.SquareNotch)]
		Rip,
		[XmlFallbackEnumValue(SheetMetalBendReliefType.SquareNotch)]
		Circle,
		[XmlFallbackEnumValue(SheetMetalBendReliefType.SquareNotch)]
		Smooth,
		[XmlFallbackEnumValue(SheetMetalBendReliefType.SquareNotch)]
		Open,
		[XmlFallbackEnumValue(SheetMetalBendReliefType.SquareNotch)]
		Closed,
		[XmlFallbackEnumValue(SheetMetalBendReliefType.RoundedNotch)]
		MinimalClosed,
		/// <summary>
		/// API V19's spelling: bends made with rips only, no notch.
		/// </summary>
		RipsOnly = Rip,
		/// <summary>
		/// The bend relief ribbon's spellings, each the relief its command names: Round the rounded
		/// notch, Box the square notch, SlitBox the rip, Circular the circle.
		/// </summary>
		Round = RoundedNotch,
		Box = SquareNotch,
		SlitBox = Rip,
		Circular = Circle,
		// The pull tool's spelling of the square notch.
		SquaredNotch = SquareNotch,
		/// <summary>
		/// The split tools' spellings: Rectangle and Perpendicular are the square notch, Rounded and
		/// Radial the rounded notch.
		/// </summary>
		Rectangle = SquareNotch,
		Perpendicular = SquareNotch,
		Rounded = RoundedNotch,
		Radial = RoundedNotch
	}
}
