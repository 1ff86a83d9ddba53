/*
 * Proxy that reads a caption's name, description and type, then builds one CaptionDef from itself
 * on the first GetRealObject call and returns that cached instance afterwards.
 */
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
  internal class CaptionDef_v1: DeserializationProxy, IDeserializationProxy
  {
            OblaLio.CaptionDef def;
   internal string name;
   internal string description;
   /// <summary>
   /// The attribute marks type as introduced in Release180Dev of the XML format.
   /// </summary>
   [OblaLio.Xml.Serialization.XmlIntroducedIn(OblaLio.BuildVersion.MajorReleaseVersions.Release180Dev)]
   internal OblaLio.ExtensibleEnum<CaptionType> type;
            public void Deserialize(SerializationInfo info, StreamingContext context) 
    {
     GetValue(info, "name", out name);
     GetValue(info, "description", out description);
     GetValue(info, "type", out type);
    }
   public void SetObjectData(object obj)
   {
    ((CaptionDef)obj).SetObjectData(this);
   }
   public object GetRealObject()
   {
    if (object.ReferenceEquals(def, null))
    {
     def = new CaptionDef(this);
    }
    return def;
   }
  }
}
