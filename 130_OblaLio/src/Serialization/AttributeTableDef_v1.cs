/*
 * Proxy for a version-1 attribute table. Deserialize fills ten named fields from the
 * SerializationInfo, and GetRealObject passes the proxy itself to the AttributeTableDef
 * constructor, which reads those fields. The built table is cached in def, so repeated
 * GetRealObject calls return the same instance, and Deserialize must finish before the first call.
 */
using System.Runtime.Serialization;
using OblaLio.Collections;

namespace OblaLio.Serialization
{
  internal class AttributeTableDef_v1: DeserializationProxy, IDeserializationProxy
  {
            OblaLio.AttributeTableDef def;
   internal IMoniker<IInstance>[][] paths;
   internal ObjectId[] masterIds;
   internal object[][] attributes;
   internal Pair<string, int>[] layerNames;
   internal IAttribute[][] layerAttributes;
   internal IAttribute[] attributeIndex;
   internal int[][] keys;
   internal int[] versionNumbers;
   internal int[][] idRanges;
   /// <summary>
   /// The zero initializer lasts only until Deserialize runs, because GetValue always assigns its
   /// out argument unless it throws.
   /// </summary>
   internal int createdInVersion = 0;
            override public void Deserialize(SerializationInfo info, StreamingContext context) 
    {
     GetValue(info, "paths", out paths);
     GetValue(info, "masterIds", out masterIds);
     GetValue(info, "attributes", out attributes);
     GetValue(info, "layerNames", out layerNames);
     GetValue(info, "layerAttributes", out layerAttributes);
     GetValue(info, "createdInVersion", out createdInVersion);
     GetValue(info, "attributeIndex", out attributeIndex);
     GetValue(info, "keys", out keys);
     GetValue(info, "versionNumbers", out versionNumbers);
     GetValue(info, "idRanges", out idRanges);
    }
   public override void SetObjectData(object obj)
   {
    ((AttributeTableDef)obj).SetObjectData(this);
   }
   public override object GetRealObject()
   {
    if (object.ReferenceEquals(def, null))
    {
     def = new AttributeTableDef(this);
    }
    return def;
   }
  }
}
