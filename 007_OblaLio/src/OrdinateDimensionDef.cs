/*
 * Abstract ordinate-level definition that adds no state over the planar linear dimension
 * definition. Its constructors only forward to the base, and GetEvaluation narrows the base
 * evaluation to IOrdinateDimension. Serialization defers to the base and then tags the data with a
 * versioned type.
 */
using OblaLio;
using OblaLio.Serialization;
using System.Runtime.Serialization;
using System;
using System.Security.Permissions;
using System.Xml.Serialization;
using OblaLio.Geometry;
using static OblaLio.Evaluation;

namespace OblaLio
{
	[Serializable]
	public abstract class OrdinateDimensionDef : PlanarLinearDimensionDef, IOrdinateDimensionDef, IPlanarLinearDimensionDef, ILinearDimensionDef, IDimensionDef, IDefinition, ICloneable, IVersionedDefinition, ISerializable
	{
		public OrdinateDimensionDef(IDefinition parent)
			: base(parent)
		{
		}

		protected OrdinateDimensionDef(OrdinateDimensionDef other)
			: base((PlanarLinearDimensionDef)other)
		{
		}

		public new IOrdinateDimension GetEvaluation(IEvalContext context)
		{
			return (IOrdinateDimension)(object)base.GetEvaluation(context);
		}

		protected internal OrdinateDimensionDef(IDeserializationProxy proxy)
			: base(proxy)
		{
		}

		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// A derived class that calls this first and then sets its own type afterwards, as the
			// offset definition does, supplies the later tag.
			DeserializationProxy.SetType(info, typeof(OrdinateDimensionDef_v1));
		}

		internal void SetObjectData(OrdinateDimensionDef_v1 data)
		{
		}
	}
}
