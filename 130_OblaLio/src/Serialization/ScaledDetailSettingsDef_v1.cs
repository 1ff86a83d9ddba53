/*
 * Proxy that reads a detail view's scale and scale format and builds one ScaledDetailSettingsDef
 * from itself on the first GetRealObject call, caching it for later calls.
 */
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
  internal class ScaledDetailSettingsDef_v1: DeserializationProxy, IDeserializationProxy
  {
            OblaLio.ScaledDetailSettingsDef def;
   internal OblaLio.Annotations.IScaleFormat scaleFormat;
   /// <summary>
   /// The default of 1 lasts only until Deserialize runs, because GetValue always assigns its out
   /// argument unless it throws.
   /// </summary>
   internal double scale = 1;
            override public void Deserialize(SerializationInfo info, StreamingContext context) 
    {
     GetValue(info, "scale", out scale);
     GetValue(info, "scaleFormat", out scaleFormat);
    }
   public override void SetObjectData(object obj)
   {
    ((ScaledDetailSettingsDef)obj).SetObjectData(this);
   }
   public override object GetRealObject()
   {
    if (object.ReferenceEquals(def, null))
    {
     def = new ScaledDetailSettingsDef(this);
    }
    return def;
   }
  }
}
