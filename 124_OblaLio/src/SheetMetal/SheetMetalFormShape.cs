using OblaLio.Xml;
using OblaLio.Xml.Serialization;
using OblaLioXmlSerialization =  OblaLio.Xml.Serialization;

namespace OblaLio.SheetMetal
{
	/// <summary>
	/// Shape of a sheet metal form
	/// </summary>
	public enum SheetMetalFormShape
	{
		/// <summary>
		/// Values are persisted; add new shapes only at the end.
		/// </summary>
		Circle = 0,
		Square,
		Rectangle,
		DoubleRectangle,
		Oblong,
		UserDefined,
		/// <summary>
		/// FlatLength, R and BendAllowance in SheetMetalFormParameterType describe this shape.
		/// </summary>
		FormedBend,
		Trapezoid,
		ThreadPunch,
		/// <summary>
		/// The shapes of API V19's rounded louver (lanced), dimple (louver dimple) and bridge (regular).
		/// </summary>
		Lanced,
		LouverDimple,
		Regular,
		Custom = UserDefined,
		/// <summary>
		/// API V19's spellings. Circular is the circle. A profile of none of the standard shapes is
		/// given by its outline (V19 FormHelper.GetInternalType gives From2dString for it), and the
		/// V19 forms test that one shape under the names of their outline paths: GenericPerimeter
		/// (extrusion), PatternTemplate (cup, knockout) and Punch (cutout) are it too.
		/// </summary>
		Circular = Circle,
		From2dString = UserDefined,
		GenericPerimeter = UserDefined,
		PatternTemplate = UserDefined,
		Punch = UserDefined
	}
}
