/*
 * Declares only a flag telling whether unknown XML data is present.
 */
namespace OblaLio.Xml.Serialization
{
	public interface IXmlUnknownDataEventProvider
	{
		bool HasXmlUnknownData { get; }
	}
}
