/*
 * Proxy that reads only the style's ObjectId and turns it into a CustomLineStyleId. The id is
 * created from the proxy on the first GetRealObject call and reused afterwards, so every caller
 * gets the same instance from one proxy.
 */
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
  internal class CustomLineStyleId_v1: DeserializationProxy, IDeserializationProxy
  {
            OblaLio.CustomLineStyleId styleId;
   internal ObjectId id;
            override public void Deserialize(SerializationInfo info, StreamingContext context) 
    {
     GetValue(info, "id", out id);
    }
   public override void SetObjectData(object obj)
   {
    ((CustomLineStyleId)obj).SetObjectData(this);
   }
   public override object GetRealObject()
   {
    if (object.ReferenceEquals(styleId, null))
    {
     styleId = new CustomLineStyleId(this);
    }
    return styleId;
   }
  }
}
