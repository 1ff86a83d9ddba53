using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  /// <summary>
  /// Proxy for the layer of an abstract definition; the derived proxies build the real object.
  /// </summary>
  class LayeredDefinition_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    internal ObjectId layerId;

    /// <summary>
    /// Deserializes this object.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    public void Deserialize(SerializationInfo info, StreamingContext context)
    {
      GetValue(info, "layerId", out this.layerId);
    }

    /// <summary>
    /// Sets this object.
    /// </summary>
    /// <param name="obj"></param>
    public void SetObjectData(object obj)
    {
      ((LayeredDefinition)obj).SetObjectData(this);
    }

    /// <summary>
    /// An abstract definition has no real object of its own, so this call always throws.
    /// </summary>
    public object GetRealObject()
    {
      throw Error.AbstractMemberException(this);
    }
  }

  /// <summary>
  /// Proxy for the layer of a usage-counted abstract definition; it has the same layout as
  /// LayeredDefinition_v1.
  /// </summary>
  class LayeredUsageCountedDefinition_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    internal ObjectId layerId;

    /// <summary>
    /// Deserializes this object.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    public void Deserialize(SerializationInfo info, StreamingContext context)
    {
      GetValue(info, "layerId", out this.layerId);
    }

    /// <summary>
    /// Sets this object.
    /// </summary>
    /// <param name="obj"></param>
    public void SetObjectData(object obj)
    {
      ((LayeredUsageCountedDefinition)obj).SetObjectData(this);
    }

    /// <summary>
    /// Always throws, because only the derived types can produce a real object.
    /// </summary>
    public object GetRealObject()
    {
      throw Error.AbstractMemberException(this);
    }
  }

  /// <summary>
  /// Proxy with no saved fields; it only passes through to SetObjectData.
  /// </summary>
  class LayeredDefinitionWithUpdate_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    /// <summary>
    /// Deserializes this object.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    public void Deserialize(SerializationInfo info, StreamingContext context)
    {
    }

    /// <summary>
    /// Sets this object.
    /// </summary>
    /// <param name="obj"></param>
    public void SetObjectData(object obj)
    {
      ((LayeredDefinitionWithUpdate)obj).SetObjectData(this);
    }

    /// <summary>
    /// Always throws; the object is only ever filled in through SetObjectData.
    /// </summary>
    public object GetRealObject()
    {
      throw new InvalidOperationException();
    }
  }
}
