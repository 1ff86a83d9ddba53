using OblaLio.Xml.Serialization;

namespace OblaLio
{
	[XmlImmutableNotExtensibleEnumerationAttribute]
	public enum LimitsAndFitsStandard : byte
	{
		/// <summary>
		/// Byte-backed, and 0 means no standard has been chosen.
		/// </summary>
		Undefined = 0,
		INCH = 1,
		METRIC = 2,
		ASME = INCH,
	}
}
