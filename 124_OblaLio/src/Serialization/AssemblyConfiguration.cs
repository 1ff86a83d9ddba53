/*
 * Turns a stored assembly configuration (id, name, explodable flag, per-component transforms and
 * occurrence path) into a proxy, then hands that proxy to the real AssemblyConfiguration.
 * Deserialize fills the fields first; GetRealObject builds the real object from them, and
 * SetObjectData passes them to an object that already exists.
 */
#pragma warning disable 1591
#pragma warning disable 1574
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{

internal class AssemblyConfiguration_v1 : DeserializationProxy, IDeserializationProxy
{
	internal Guid id;
	internal string name;
	internal bool explodable;
	private AssemblyConfiguration realObject;
	internal KeyValuePair<IMoniker<IComponent>,Matrix>[] transforms;
	internal IOccurrenceMoniker<IComponent>[] path;

	public override void Deserialize( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
	{
		GetValue( info, "id", out this.id );
		GetValue( info, "name", out this.name );
		GetValue( info, "explodable", out this.explodable );
		GetValue( info, "transforms", out this.transforms );
		GetValue( info, "path", out this.path );
		// An empty path is replaced by an array of nulls as long as transforms, so each transform
		// still has a matching path slot at the same index.
		if(path.Length == 0)
		{
			path = new IOccurrenceMoniker<IComponent>[transforms.Length];
			for( int i =0 ; i<path.Length ; i++ )
				path[i] = null;
		}
	}

	public override void SetObjectData( object obj )
	{
		( (AssemblyConfiguration) obj ).SetObjectData( this );
	}
	
	public override object GetRealObject()
	{
		// Built only on the first call; later calls return the same cached instance.
		if( this.realObject == null )
			this.realObject = new AssemblyConfiguration( this );
		return this.realObject;
	}
}

}
namespace OblaLio
{
}
#pragma warning restore 1591
#pragma warning restore 1574
