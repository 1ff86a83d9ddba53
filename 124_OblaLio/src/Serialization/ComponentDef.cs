/*
 * Reads a stored component definition, meaning its transform, the transform last evaluated and the
 * accuracy of that evaluation, into a proxy. That proxy then either builds a ComponentDef once or
 * fills one that already exists.
 */
#pragma warning disable 1591
#pragma warning disable 1574
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.Xml.Serialization;

namespace OblaLio.Serialization
{
internal class ComponentDef_v1 : DeserializationProxy, IDeserializationProxy
{
	private ComponentDef realObject;
	internal Matrix trans;
	internal Matrix lastEvaluatedTrans;
	internal double lastAccuracy;

	public override void Deserialize( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
	{
		GetValue( info, "trans", out this.trans );
		GetValue( info, "lastEvaluatedTrans", out this.lastEvaluatedTrans );
		// If no last evaluated transform was read, it starts out equal to the current transform
		// instead of staying null.
		if(this.lastEvaluatedTrans == null)
			this.lastEvaluatedTrans = this.trans;
		GetValue( info, "lastAccuracy", out this.lastAccuracy );
	}
	
	public override void SetObjectData( object obj )
	{
		( (ComponentDef)( obj ) ).SetObjectData( this );
	}
	
	public override object GetRealObject()
	{
		if( null == this.realObject )
			this.realObject = new ComponentDef(this);
		return this.realObject;
	}
}
}
namespace OblaLio
{
}
#pragma warning restore 1591
#pragma warning restore 1574
