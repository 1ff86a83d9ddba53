/*
 * Proxy for a surface finish template. Deserialize reads its name and an array that pairs string
 * keys with SurfaceFinishFieldPosition values. GetRealObject builds one SurfaceFinishTemplateDef
 * from the proxy and caches it in realObject for later calls.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
  internal class SurfaceFinishTemplateDef_v1: DeserializationProxy, IDeserializationProxy
  {
            OblaLio.SurfaceFinishTemplateDef realObject;
   internal string name;
   internal KeyValuePair<string, SurfaceFinishFieldPosition>[] fields;
            override public void Deserialize(SerializationInfo info, StreamingContext context) 
    {
     GetValue(info, "name", out name);
     GetValue(info, "fields", out fields);
    }
   public override void SetObjectData(object obj)
   {
    ((SurfaceFinishTemplateDef)obj).SetObjectData(this);
   }
   public override object GetRealObject()
   {
    if (object.ReferenceEquals(realObject, null))
    {
     realObject = new SurfaceFinishTemplateDef(this);
    }
    return realObject;
   }
  }
}
