/*
 * The definition of the mirror relationship. It holds a settable moniker to its datum and yields
 * the evaluation for a context.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;

namespace OblaLio
{
	public interface IMirrorRelationshipDef : IFaceRelationshipDef, IDefinition, ICloneable, IUsageCountUser
	{
		IMirrorRelationship GetEvaluation(IEvalContext context);

		IMoniker<IDatum> Datum { get; set; }
	}
}
