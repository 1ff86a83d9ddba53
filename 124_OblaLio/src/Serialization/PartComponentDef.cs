/*
 * Base proxy for part component definitions that reads no stored values. It can only forward
 * itself to an existing PartComponentBaseDef, because GetRealObject always throws.
 */
#pragma warning disable 1591
#pragma warning disable 1574

using OblaLio.Xml.Serialization;
using OblaLio.Serialization;

namespace OblaLio.Serialization
{
internal class PartComponentDefBase_v1 : DeserializationProxy
{
	/// <summary>
	/// Left empty on purpose, since this base level has no stored fields to read.
	/// </summary>
	public override void Deserialize( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
	{
	}
	
	public override void SetObjectData( object obj )
	{
		( (PartComponentBaseDef)obj ).SetObjectData( this );
	}
	
	public override object GetRealObject()
	{
		throw Error.AbstractMemberException( this ); // SkipFxCoverage
	}
}
}
namespace OblaLio
{
}
#pragma warning restore 1591
#pragma warning restore 1574
