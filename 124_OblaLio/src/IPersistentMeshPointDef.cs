using OblaLio.Geometry;

namespace OblaLio
{
	/// <summary>
	/// Stored form of a persistent mesh point: the hit data of the mesh point it was made from.
	/// </summary>
	public interface IPersistentMeshPointDef : IDefinition
	{
		ITrimmedCurve HitPointCurve { get; }

		IPersistentMeshPoint GetEvaluation(IEvalContext context);
	}
}
