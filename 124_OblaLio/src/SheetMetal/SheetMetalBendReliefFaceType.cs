using OblaLio.Xml;
using OblaLio.Xml.Serialization;
using OblaLioXmlSerialization =  OblaLio.Xml.Serialization;

namespace OblaLio.SheetMetal
{
	/// <summary>
	/// Options for different kinds of BendRelief
	/// </summary>
	public enum SheetMetalBendReliefFaceType
	{
		/// <summary>
		/// Numbering starts at 1, so the default value 0 is no named member.
		/// </summary>
		Width = 1,
		Depth,
		/// <summary>
		/// The relief's panel faces (the pull tool's spelling): the next value.
		/// </summary>
		Panel,
		/// <summary>
		/// The faces of a portion of the relief (the move tool walks them); the next value.
		/// </summary>
		Portion
	}
}
