/*
 * Reads a stored sheet-metal form's type, shape, frame, face monikers and parameter list, and
 * yields the SheetMetalFormDef built from them. GetRealObject creates that object from this proxy
 * on its first call and returns the cached one afterwards. SetObjectData gives the proxy to a
 * given SheetMetalFormDef.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
  internal class SheetMetalFormDef_v1 : DeserializationProxy, IDeserializationProxy, IHasXmlUnknownData, IXmlUnknownDataEventProvider
  {
    internal ExtensibleEnum<SheetMetalFormType> type;
    internal ExtensibleEnum<SheetMetalFormShape> shape;
    internal IFrame frame;
    /// <summary>
    /// Parameters are kept as an array of key-value pairs rather than a dictionary. The stored
    /// order is therefore kept, and nothing here rejects two entries with the same parameter type.
    /// </summary>
    internal KeyValuePair<ExtensibleEnum<SheetMetalFormParameterType>, ISheetMetalFormParameterValue>[] parameterMap;
    internal IMoniker<INominalFace>[] faces;

    public void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      GetValue<ExtensibleEnum<SheetMetalFormType>>(info, "type", out this.type);
      GetValue<ExtensibleEnum<SheetMetalFormShape>>(info, "shape", out this.shape);
      GetValue<IFrame>(info, "frame", out this.frame);
      GetValue<IMoniker<INominalFace>[]>(info, "faces", out this.faces);
      GetValue<KeyValuePair<ExtensibleEnum<SheetMetalFormParameterType>, ISheetMetalFormParameterValue>[]>(info, "parameterMap", out this.parameterMap);
    }

    public void SetObjectData(object obj)
    {
      ((SheetMetalFormDef)obj).SetObjectData(this);
    }

    public object GetRealObject()
    {
      if (this.def == null)
        this.def = new SheetMetalFormDef((IDeserializationProxy) this);
      return this.def;
    }

    private SheetMetalFormDef def;

    public SheetMetalFormDef_v1()
    {
    }
  }
}
