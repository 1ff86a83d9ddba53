/*
 * Reads the parameter list of a stored sheet-metal object whose parameter keys are extensible
 * enums of TEnum. SetObjectData passes this proxy to a given SheetMetalObjectWithParametersDef of
 * the same TEnum. GetRealObject never returns a value; it always throws the abstract-member error.
 */
using System.Collections.Generic;
using OblaLio.SheetMetal;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class SheetMetalObjectWithParametersDef_v1<TEnum> : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider where TEnum : struct
  {
    internal KeyValuePair<ExtensibleEnum<TEnum>, ISheetMetalObjectParameterValue>[] objectParameterMap;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      GetValue<KeyValuePair<ExtensibleEnum<TEnum>, ISheetMetalObjectParameterValue>[]>(info, "objectParameterMap", out this.objectParameterMap);
    }

    public void SetObjectData(object obj)
    {
      ((SheetMetalObjectWithParametersDef<TEnum>)obj).SetObjectData(this);
    }

    public object GetRealObject()
    {
      throw OblaLio.Error.AbstractMemberException(this);
    }

    public SheetMetalObjectWithParametersDef_v1()
    {
    }
  }
}
