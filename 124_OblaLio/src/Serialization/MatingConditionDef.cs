/*
 * Reads a stored mating condition into a proxy, which is then used to build a MatingConditionDef
 * or to fill an existing one. The stored values are the condition type, the two components, the
 * two geometries (both held as monikers), an offset, the reversal and enabled flags, and the
 * mating geometry from the last evaluation. GetRealObject creates the real object the first time
 * it is called and caches it.
 */
#pragma warning disable 1591
#pragma warning disable 1574
using OblaLio.Xml.Serialization;

using OblaLio.Serialization;
using OblaLio.Geometry;

namespace OblaLio.Serialization
{
internal class MatingConditionDef_v1 : DeserializationProxy, IDeserializationProxy
{
	private MatingConditionDef realObject;
	internal ExtensibleEnum<MatingConditionType> type;
	internal IMoniker<IComponent> component;
	internal IMoniker<IComponent> componentB;
	internal IMoniker<IGeometric> geomA;
	internal IMoniker<IGeometric> geomB;
	internal double offset;
	internal bool isRotationDirectionReversed;
	internal bool isReversed;
	internal bool isEnabled;
	/// <summary>
	/// These are stored as MatingGeometry values rather than monikers, so they are read directly
	/// and not resolved through a reference.
	/// </summary>
	internal MatingGeometry lastEvaluatedGeomA;
	internal MatingGeometry lastEvaluatedGeomB;

	public override void Deserialize( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
	{
		GetValue( info, "component", out this.component );
		GetValue( info, "componentB", out this.componentB );
		GetValue( info, "type", out this.type );
		GetValue( info, "geomA", out this.geomA );
		GetValue( info, "geomB", out this.geomB );
		GetValue( info, "offset", out this.offset );
		GetValue( info, "isReversed", out this.isReversed );
		GetValue( info, "isRotationDirectionReversed", out this.isRotationDirectionReversed );
		GetValue( info, "isEnabled", out this.isEnabled );
		GetValue( info, "lastEvaluatedGeomA", out this.lastEvaluatedGeomA );
		GetValue( info, "lastEvaluatedGeomB", out this.lastEvaluatedGeomB );
	}
	
	public override void SetObjectData( object obj )
	{
		( (MatingConditionDef)( obj ) ).SetObjectData( this );
	}
	
	public override object GetRealObject()
	{
		// The same instance is returned on every later call, so all references to this proxy
		// resolve to one object.
		if( null == this.realObject )
			this.realObject = new MatingConditionDef(this);

		return this.realObject;
	}
}
}
namespace OblaLio
{
}
#pragma warning restore 1591
#pragma warning restore 1574
