using OblaLio.Geometry;

namespace OblaLio
{
	/// <summary>
	/// A physics condition drawn and picked as a marker at one point: the scene draws its spheres
	/// at the anchor and picks it there.
	/// </summary>
	public interface IPhysicsConditionMarker : IEvaluation
	{
		Point3D Anchor { get; }
	}
}
