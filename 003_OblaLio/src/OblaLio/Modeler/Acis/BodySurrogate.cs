using System;
using System.Runtime.Serialization;
namespace OblaLio.Modeler;
// Declared inside the entry class Acis, as Body is (see Body.cs).
public static partial class Acis
{
/// <summary>
/// The type the XML serializer describes an ACIS Body as ([XmlSurrogate] on Body): the body's saved form, the
/// kernel's SAT data, which Body.GetObjectData writes. With the kernel a stand-in there is no SAT data: nothing
/// is saved, and nothing is read back.
/// </summary>
[Serializable]
internal class BodySurrogate : ISerializable
{
    public BodySurrogate()
    {
    }

    protected BodySurrogate(SerializationInfo info, StreamingContext context)
    {
    }

    public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
    }
}
}
