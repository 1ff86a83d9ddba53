/*
 * Holds the createdInVersion entry for a CrossSectionDef. It cannot build a real object itself, so
 * its data reaches an existing CrossSectionDef only through SetObjectData.
 */
using OblaLio;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class CrossSectionDef_v1 : DeserializationProxy, OblaLio.Serialization.IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
  {
    internal int createdInVersion;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) => DeserializationProxy.GetValue<int>(info, "createdInVersion", out this.createdInVersion);

    public void SetObjectData(object obj) => ((OblaLio.CrossSectionDef) obj).SetObjectData(this);

    /// <summary>
    /// Throws the exception built by Error.AbstractMemberException, so no caller can obtain an
    /// object from this proxy.
    /// </summary>
    public object GetRealObject() => throw Error.AbstractMemberException((object) this);
  }
}
