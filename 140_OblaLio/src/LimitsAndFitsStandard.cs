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
		/// <summary>
		/// ISO limits and fits are metric, US ones inch (callers refuse ISO with inch units and US
		/// with metric units).
		/// </summary>
		Iso = METRIC,
		MetricLinear = METRIC,
		Us = INCH,
		InchDecimal = INCH,
	}
}
