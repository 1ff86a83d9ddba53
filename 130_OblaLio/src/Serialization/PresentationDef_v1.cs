/*
 * Proxy that reads a presentation's next layer hue and its decoration table, then builds one
 * PresentationDef from itself on the first GetRealObject call and caches it.
 */
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
  internal class PresentationDef_v1: DeserializationProxy, IDeserializationProxy
  {
            OblaLio.PresentationDef def;
   internal int nextLayerHue;
   /// <summary>
   /// The decoration table is stored as two arrays, one of keys and one of values, read one after
   /// the other.
   /// </summary>
   internal string[] decorationTableKeys;
   internal Decoration[] decorationTableValues;
            public void Deserialize(SerializationInfo info, StreamingContext context) 
    {
     GetValue(info, "nextLayerHue", out nextLayerHue);
     GetValue(info, "decorationTableKeys", out decorationTableKeys);
     GetValue(info, "decorationTableValues", out decorationTableValues);
    }
   public void SetObjectData(object obj)
   {
    ((PresentationDef)obj).SetObjectData(this);
   }
   public object GetRealObject()
   {
    if (object.ReferenceEquals(def, null))
    {
     def = new PresentationDef(this);
    }
    return def;
   }
  }
}
