/*
 * Holds the scaling option and bend monikers shared by sheet metal reliefs, generic over the
 * relief's enum type. It cannot create an object itself, so its data reaches a
 * SheetMetalReliefDef<TEnum> only through SetObjectData.
 */
using OblaLio;
using OblaLio.Serialization;
using OblaLio.SheetMetal;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class SheetMetalReliefDef_v1<TEnum> : DeserializationProxy, OblaLio.Serialization.IDeserializationProxy, OblaLio.Xml.Serialization.IHasXmlUnknownData, OblaLio.Xml.Serialization.IXmlUnknownDataEventProvider where TEnum : struct
  {
    internal ExtensibleEnum<OblaLio.SheetMetal.SheetMetalScalingOptions> scaling;
    internal IMoniker<OblaLio.SheetMetal.ISheetMetalBend>[] bends;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      DeserializationProxy.GetValue<ExtensibleEnum<OblaLio.SheetMetal.SheetMetalScalingOptions>>(info, "scaling", out this.scaling);
      DeserializationProxy.GetValue<IMoniker<OblaLio.SheetMetal.ISheetMetalBend>[]>(info, "bends", out this.bends);
    }

    /// <summary>
    /// TEnum is used only in this cast, so obj must be a SheetMetalReliefDef (or a type derived
    /// from it) with the same type argument, or the cast throws InvalidCastException.
    /// </summary>
    public void SetObjectData(object obj) => ((OblaLio.SheetMetal.SheetMetalReliefDef<TEnum>) obj).SetObjectData(this);

    public object GetRealObject() => throw Error.AbstractMemberException((object) this);
  }
}
