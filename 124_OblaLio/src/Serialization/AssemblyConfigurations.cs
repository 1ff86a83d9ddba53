/*
 * Reads the stored set of assembly configurations into a proxy: the name of the active
 * configuration, a name-keyed array of configurations and a second plain array of them.
 * GetRealObject builds the AssemblyConfigurations once from these fields, and SetObjectData passes
 * them to an object that already exists.
 */
#pragma warning disable 1591
#pragma warning disable 1574
using System.Collections.Generic;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
internal class AssemblyConfigurations_v1 : DeserializationProxy, IDeserializationProxy
{
	private AssemblyConfigurations realObject;
	internal string activeConfiguration;
	internal KeyValuePair<string,IAssemblyConfiguration>[] configurations;
	internal IAssemblyConfiguration[] configurations_v2;

	public override void Deserialize( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
	{
		GetValue( info, "activeConfiguration", out this.activeConfiguration );
		GetValue( info, "configurations", out this.configurations );
		// Both configuration arrays are read here and neither is chosen over the other, so any
		// choice between them is left to AssemblyConfigurations.
		GetValue( info, "configurations_v2", out this.configurations_v2 );
	}
	
	public override void SetObjectData( object obj )
	{
		( (AssemblyConfigurations) obj ).SetObjectData( this );
	}
	
	public override object GetRealObject()
	{
		if( this.realObject == null )
			this.realObject = new AssemblyConfigurations( this );
		return this.realObject;
	}
}
}
namespace OblaLio
{
}
#pragma warning restore 1591
#pragma warning restore 1574
