/*
 * Proxy for a folder record. Deserialize reads its name and member monikers, GetRealObject builds
 * one FolderDef from the proxy and caches it, and SetObjectData passes the proxy to an existing
 * FolderDef.
 */
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
  internal class FolderDef_v1: DeserializationProxy, IDeserializationProxy
  {
            OblaLio.FolderDef def;
   internal string name;
   internal IMoniker<IEvaluation>[] members;
            override public void Deserialize(SerializationInfo info, StreamingContext context) 
    {
     GetValue(info, "name", out name);
     GetValue(info, "members", out members);
    }
   public override void SetObjectData(object obj)
   {
    ((FolderDef)obj).SetObjectData(this);
   }
   public override object GetRealObject()
   {
    if (object.ReferenceEquals(def, null))
    {
     def = new FolderDef(this);
    }
    return def;
   }
  }
}
