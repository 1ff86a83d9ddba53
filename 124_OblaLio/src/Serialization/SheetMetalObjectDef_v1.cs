/*
 * Reads no values and never supplies a real object: GetRealObject always throws the
 * abstract-member error, while SetObjectData still passes this proxy to a given
 * SheetMetalObjectDef.
 */
using OblaLio.SheetMetal;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class SheetMetalObjectDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
    }

    public void SetObjectData(object obj)
    {
      ((SheetMetalObjectDef)obj).SetObjectData(this);
    }

    public object GetRealObject()
    {
      throw OblaLio.Error.AbstractMemberException(this);
    }

    public SheetMetalObjectDef_v1()
    {
    }
  }
}
