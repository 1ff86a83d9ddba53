/*
 * Deserialization proxy for WrapperDef. It reads subjectId from the stream, and SetObjectData
 * copies it into the WrapperDef being rebuilt.
 */
using System;
using System.Runtime.Serialization;

namespace OblaLio.Serialization
{
  internal class WrapperDef_v1 : DeserializationProxy, IDeserializationProxy
  {
    internal ObjectId subjectId;

    public void Deserialize ( SerializationInfo info, StreamingContext context )
    {
      GetValue ( info, "subjectId", out subjectId );
    }

    public void SetObjectData ( object obj )
    {
      (( WrapperDef ) obj).SetObjectData ( this );
    }

    public object GetRealObject ( )
    {
      // Throws, so the proxy never stands in for the real object.
      throw new InvalidOperationException();
    }
  }
}
