/*
 * Generic proxy for objects whose parameters are keyed by an extensible enum of TEnum. It reads
 * the map of parameter values and passes it to an existing ObjectWithFlexibleParametersDef<TEnum>.
 */
#pragma warning disable 1591
#pragma warning disable 1574
using System.Collections.Generic;

using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
internal class ObjectWithFlexibleParametersDef_v1<TEnum> : DeserializationProxy where TEnum : struct
{
	internal KeyValuePair<ExtensibleEnum<TEnum>,IFlexibleParameterValue>[] objectParameterMap;

	public override void Deserialize( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
	{
		GetValue( info, "objectParameterMap", out this.objectParameterMap );
	}

	public override void SetObjectData( object obj )
	{
		( (ObjectWithFlexibleParametersDef<TEnum>) obj ).SetObjectData( this );
	}
	
	/// <summary>
	/// This proxy cannot build an object of its own. Calling this always throws, so it can only
	/// fill an object that already exists.
	/// </summary>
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
