/*
 * A transformable face relationship with an indirect parent body. It exposes a datum and a plane,
 * plus a moniker and its IMirrorRelationshipDef.
 */
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
	public interface IMirrorRelationship : IFaceRelationship, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IFaceRelationship>, IHasIndirectParentBody, IHasMoniker<IMirrorRelationship>, ITransformable
	{
		IMoniker<IMirrorRelationship> Moniker { get; }

		IMoniker<IMirrorRelationship> GetTargetMoniker(IEvalContext sourceContext);

		IMirrorRelationshipDef Definition { get; }

		IDatum Datum { get; }

		IPlane Plane { get; }
	}
}
