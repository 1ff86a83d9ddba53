/*
 * Reads a face group's face monikers and name from serialized data. GetRealObject always throws,
 * so the data is applied only by handing an existing FaceGroupDef to SetObjectData, which casts it
 * and gives it this proxy.
 */
using OblaLio;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class FaceGroupDef_v1 : DeserializationProxy, OblaLio.Serialization.IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider
  {
    internal IMoniker<OblaLio.INominalFace>[] faces;
    internal string name;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      DeserializationProxy.GetValue<IMoniker<OblaLio.INominalFace>[]>(info, "faces", out this.faces);
      DeserializationProxy.GetValue<string>(info, "name", out this.name);
    }

    public void SetObjectData(object obj) => ((OblaLio.FaceGroupDef) obj).SetObjectData(this);

    /// <summary>
    /// Throws InvalidOperationException on every call.
    /// </summary>
    public object GetRealObject() => throw new InvalidOperationException();
  }
}
