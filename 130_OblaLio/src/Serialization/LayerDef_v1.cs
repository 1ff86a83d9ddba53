/*
 * Proxy for a layer record. Deserialize reads eight settings: name, visibility, lock state, color,
 * fill style, line style, line weight and invariant name. GetRealObject builds a single LayerDef
 * from the proxy on the first call and returns that cached instance afterwards.
 */
using System.Runtime.Serialization;
using System.Drawing;

namespace OblaLio.Serialization
{
  internal class LayerDef_v1: DeserializationProxy, IDeserializationProxy
  {
            OblaLio.LayerDef def;
   internal string name;
   internal bool visible;
   internal bool locked;
   internal Color color;
   internal ExtensibleEnum<FillStyle> fillStyle;
   internal LineStyleId lineStyleId;
   internal LineWeight lineWeight;
   /// <summary>
   /// invariantName is kept apart from name and read last; both reach the LayerDef constructor
   /// through the proxy.
   /// </summary>
   internal string invariantName;
            override public void Deserialize(SerializationInfo info, StreamingContext context) 
    {
     GetValue(info, "name", out name);
     GetValue(info, "visible", out visible);
     GetValue(info, "locked", out locked);
     GetValue(info, "color", out color);
     GetValue(info, "fillStyle", out fillStyle);
     GetValue(info, "lineStyleId", out lineStyleId);
     GetValue(info, "lineWeight", out lineWeight);
     GetValue(info, "invariantName", out invariantName);
    }
   public override void SetObjectData(object obj)
   {
    ((LayerDef)obj).SetObjectData(this);
   }
   public override object GetRealObject()
   {
    if (object.ReferenceEquals(def, null))
    {
     def = new LayerDef(this);
    }
    return def;
   }
  }
}
