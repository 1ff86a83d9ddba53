/*
 * Declares a consumer told of unknown data in itself or its children, which answers whether it
 * consumed or ignored the event.
 */
namespace OblaLio.Xml.Serialization
{
	public interface IXmlUnknownDataEventConsumer
	{
		XmlUnknownDataEventStatus OnUnknownDataInSelfOrChildren(XmlUnknownDataEventType eventType);
	}
}
