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
		Custom = UserDefined
	}
}
