/*
 * Declares access to an object's unknown XML data alongside the inherited HasXmlUnknownData flag.
 */
namespace OblaLio.Xml.Serialization
{
	public interface IHasXmlUnknownData : IXmlUnknownDataEventProvider
	{
		XmlUnknownData XmlUnknownData { get; }
	}
}
