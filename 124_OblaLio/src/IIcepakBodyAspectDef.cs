/*
 * The definition side of the body aspect. It keeps the same settings against an INominalBodyDef
 * parent and yields the evaluation for a given context.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
	public interface IIcepakBodyAspectDef : IDefinition, ICloneable
	{
		IIcepakBodyAspect GetEvaluation(IEvalContext context);

		INominalBodyDef Parent { get; set; }

		IcepakGeometryType GeometryType { get; set; }

		IcepakObjectType ObjectType { get; set; }

		double FreeAreaRatio { get; set; }
	}
}
